/*
 * Lets a GameObject carry an int tag plus an Inspector-hidden string tag and object.
 */
using UnityEngine;

public class NUIObject : MonoBehaviour {
    public int iTag;
    [HideInInspector]
    public string strTag;
    [HideInInspector]
    public object obj;
}
