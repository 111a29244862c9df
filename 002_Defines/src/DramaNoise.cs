/*
 * A film-noise overlay scene that scrolls the UVs of two strip images sideways every frame. It can
 * also sweep a black panel across the screen. PreStart registers the instance and hides it.
 * SetBlackBlur resets the panel to x = -2000, and Update then moves it right until it passes 2500.
 * SetPause freezes both motions.
 */
using UnityEngine;
using UnityEngine.UI;

public class DramaNoise : NUIBaseScene
{
    //Variable -------------------
    const float SPEED_FILM = -0.05f;

    public static DramaNoise _this;
    public RawImage _imgTop;
    public RawImage _imgBottom;
    public RectTransform _imgBlack;

    bool _bBlackBlur;
    bool _bPause;
    //----------------------------

    public override void PreStart(object[] aoParam)
    {
        _this = this;
        base.PreStart(aoParam);

        _bPause = false;
        // The overlay stays inactive until something else activates it.
        gameObject.SetActive(false);
    }

    public override void Update()
    {
        if(_bPause)
        {
            return;
        }

        // The UVs shift by -0.05 per second, so a full texture width scrolls past every 20
        // seconds.
        float fVal = SPEED_FILM * Time.deltaTime;

        Rect rect = _imgTop.uvRect;
        rect.x += fVal;
        _imgTop.uvRect = rect;

        rect = _imgBottom.uvRect;
        rect.x += fVal;
        _imgBottom.uvRect = rect;

        if( true==_bBlackBlur )
        {
            Vector3 v = _imgBlack.anchoredPosition;
            // At 4800 units per second, the panel goes from -2000 to past 2500 in about 0.94 s,
            // then stops moving.
            v.x += Time.deltaTime * 4800;
            _imgBlack.anchoredPosition = v;
            if( 2500 < v.x )
            {
                _bBlackBlur = false;
            }
        }
    }

    public void SetPause(bool bPause)
    {
        _bPause = bPause;
    }

    //-- Custom 
    public void SetBlackBlur( bool bBlackBlur )
    {
        Debug.Log( "SetBlackBlur" );
        _bBlackBlur = bBlackBlur;
        SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_windchange, false );
        AppUI.SetAnchoredPos( _imgBlack, -2000, float.NaN );
        
    }
}
