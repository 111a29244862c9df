/*
 * Wraps a UI Image with a read/write accessor, plus read-only accessors for a center position that
 * starts at zero and a base scale that starts at 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Map {
    private Image m_Texture = null;

    private Vector2 m_CenterOriginalPos = Vector2.zero;
    private float m_ScaleBase = 1.0f;


    #region Accessor
    public Image image { get { return m_Texture; } set { m_Texture = value; } }
    public Vector2 CenterOriginalPos { get { return m_CenterOriginalPos; } }
    public float ScaleBase { get { return m_ScaleBase; } }

    public void SetScaleBase(float i_Scale)
    {
    }
    #endregion

    #region Methods
    public void MoveBase(float i_MoveX, float i_MoveY)
    {
    }

    public void MoveBaseTo(float i_PosX, float i_PosY)
    {
    }
    #endregion
}
