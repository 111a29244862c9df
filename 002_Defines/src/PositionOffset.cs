/** @file PositionOffset.cs
 *  @brief 화면 좌표계에서 일정비율 위치 이동
*/
using UnityEngine;

public class PositionOffset : MonoBehaviour {
  protected float m_Scale = 1f;
  protected Vector3 m_Pos = new Vector3(0.0f, 0.0f, 0.0f);

  public float Scale {
    get { return m_Scale; }
    set { m_Scale = value; }
  }

  public Vector3 Pos {
    get { return m_Pos; }
    set { m_Pos = value; }
  }

  /// <summary>
  /// Shrinks offsets only on screens taller, relative to width, than the base size; wider screens
  /// keep scale 1.
  /// </summary>
  protected virtual void Start() {
    float scale = 1.0f;

    /*
      * cross size scale
      * use the standard screen size ratio difference adjustment
      * ratio of the standard : device = device height ratio / device width ratio
    */
    float standard = Defines.Define.BASE_SCREEN_HEIGHT / Defines.Define.BASE_SCREEN_WIDTH;
    float ratio = (float) Screen.height / (float) Screen.width;
    if(standard < ratio) {
      // Example: base 1280/720 gives 1.78, a screen 2340/1080 gives 2.17, so the scale is about
      // 0.82.
      scale = standard / ratio;
    }

    m_Scale = scale;
  }


  protected virtual void Update() {
    Vector3 poss = m_Scale * m_Pos;
    // The y offset is flipped, so a positive Pos.y moves the element down.
    poss.y *= -1;
    transform.localPosition = poss;
  }
}
