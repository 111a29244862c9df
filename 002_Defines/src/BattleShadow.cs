/*
 * Scales the attached Projector's size and clip planes by _fScale at start, and, unless
 * _bIsFieldObject is set, its local height too; for example, a scale of 2 doubles y.
 */
using UnityEngine;

public class BattleShadow : MonoBehaviour {

    public bool _bIsFieldObject = false;
    public float _fScale = 1.0f;

    void Start()
    {
       
        Projector p = GetComponent<Projector>();
        if(null != p)
        {
            p.orthographicSize *= _fScale;
            p.farClipPlane *= _fScale;
            p.nearClipPlane *= _fScale;
            
            if(false == _bIsFieldObject)
            {
                Vector3 v = gameObject.transform.localPosition;
                v.y *= _fScale;
                gameObject.transform.localPosition = v;
            }
        }
    }
}
