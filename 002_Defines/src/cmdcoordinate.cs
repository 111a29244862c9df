/*
 * Places and scales one axis strip of coordinate labels on the command map. Awake caches the
 * starting position and the first ten children. SetCmdcoordinate stretches the strip along its own
 * axis by fScale and shrinks each label by the inverse, so the labels keep their size.
 */
using UnityEngine;

//-------------
// 전술지도 좌표계 using UI
//-------------
public class cmdcoordinate : MonoBehaviour 
{
    //=======
    // define
    //=======
    public enum CoodinateType
    {
        Width = 0,
        Length = 1,
    }

	//========
	// common
	//========
    protected RectTransform[] _rtCoordText = null;

    /// <summary>
    /// Width stretches along x and clamps y; Length stretches along y and clamps x.
    /// </summary>
    public CoodinateType _coodinateType = CoodinateType.Width;

    protected Vector2 _vFirstPos;

    void Awake() 
    {
        // Stored as a Vector2, so only x and y of the start position are kept.
        _vFirstPos = this.transform.localPosition;

        _rtCoordText = new RectTransform[10];

        // The object needs at least ten children, each with a RectTransform.
        for (int i=0; i<10; ++i)
        {
            _rtCoordText[i] = transform.GetChild(i).gameObject.GetComponent<RectTransform>();
        }
	}
	
    public void SetCmdcoordinate(float fScale, Vector2 movingPos)
    {
        if (_coodinateType == CoodinateType.Width)
        {
            transform.localScale = new Vector3(fScale, 1.0f, 1.0f);
        }
        else
        {
            transform.localScale = new Vector3(1.0f, fScale, 1.0f);
        }
		
		// Example for Width: a start of (0,300), fScale 2 and movingPos (10,0) give (10,600), then
		// y is clamped to 270; z of the result is 0.
		Vector3 pos = movingPos + _vFirstPos * fScale;
		if( _coodinateType == CoodinateType.Width )
		{
			pos.y = Mathf.Min( 270, pos.y );
		}
		else
		{
			pos.x = Mathf.Max( -360, pos.x );
		}
        transform.localPosition = pos;

        // Labels scaled by 1/fScale on the same axis end up with a net scale of 1; fScale 2 gives
        // each label 0.5.
        float fRevScale = 1.0f / fScale;

        for (int i=0; i<10; ++i)
        {
            if (_coodinateType == CoodinateType.Width)
            {
                _rtCoordText[i].transform.localScale = new Vector3(fRevScale, 1.0f, 1.0f);
            }
            else
            {
                _rtCoordText[i].transform.localScale = new Vector3(1.0f, fRevScale, 1.0f);
            }
        }
    }
}
