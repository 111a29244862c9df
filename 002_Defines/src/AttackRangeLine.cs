/*
 * Draws a tank's attack-range path into an offscreen render texture and hands the result to a UI
 * image's material as its "_AlphaTex" texture. Awake builds the line material, the render texture
 * and a readable Texture2D of the same size, and fits the attached camera's viewport to a fixed
 * aspect. Each UpdateAttackRangeLine call first sets _fLineWidth from the tank's maximum range. It
 * then clears the render texture, draws band quads between consecutive points and square caps on
 * each point, and copies the pixels into the Texture2D.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Attack range of tank Drawing
/// </summary>
[RequireComponent(typeof(Camera))]
public class AttackRangeLine : MonoBehaviour
{
    public Material     _capMaterial;
    public Image        _imgAlpha;

    protected Material  _lineMaterial;
    protected Camera    _lineCam;

    /// <summary>
    /// Full width of the drawn band. It is recomputed at the start of each UpdateAttackRangeLine
    /// and read by both render methods, so they must only run after it is set.
    /// </summary>
    protected float _fLineWidth = 1f;
    protected int _iRenderCamWidth = 1136;
    protected int _iRenderCamHeight = 640;
    /// <summary>
    /// Divisor for the size of both textures; at 1 they are 1136x640, at 2 they would be 568x320.
    /// </summary>
    protected int _iTextureSize = 1;

    protected RenderTexture _renderTexture = null;
    protected Texture2D _imgTexture = null;

    void Awake()
    {
        Shader shader = Shader.Find("Hidden/Internal-Colored");
        _lineMaterial = new Material(shader);
        _lineMaterial.hideFlags = HideFlags.HideAndDontSave;
        _lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;

        _lineCam = GetComponent<Camera>();

        int iCreateWidth = _iRenderCamWidth / _iTextureSize;
        int iCreateHeigth = _iRenderCamHeight / _iTextureSize;
        _renderTexture = new RenderTexture(iCreateWidth, iCreateHeigth, 16);
        _renderTexture.Create();

        _imgTexture = new Texture2D(iCreateWidth, iCreateHeigth, TextureFormat.ARGB32, false);

        _imgAlpha.material.SetTexture("_AlphaTex", _imgAlpha.material.mainTexture);

        //현재 유니티에서 사용가능한 모든 비율중에 Aspect Ratio가 커버하는 구간을 설정해본다. ( 20141120 )
        float fTempRadio = 1.775f;
        //장치의 해상도.
        float fTempScreenRatio = (float)Screen.width / Screen.height;
        // Screen aspect relative to the target 1.775. A 4:3 screen gives 1.333/1.775 ≈ 0.751, so
        // the viewport is full width, 0.751 high, at y ≈ 0.125 (bars top and bottom). A 2:1 screen
        // gives ≈ 1.127, so the else branch uses width ≈ 0.887 at x ≈ 0.056 (bars left and right).
        float fTempVRatio = fTempScreenRatio / fTempRadio;
        if (fTempVRatio < 1f)
        {
            Rect rect = _lineCam.rect;
            rect.width = 1f;
            rect.height = fTempVRatio;
            rect.x = 0;
            rect.y = (1f - fTempVRatio) / 2f;
            _lineCam.rect = rect;
        }
        else
        {
            float fTempWRatio = 1f / fTempVRatio;
            Rect rect = _lineCam.rect;
            rect.width = fTempWRatio;
            rect.height = 1f;
            rect.x = ( 1f - fTempWRatio ) / 2f;
            rect.y = 0;
            _lineCam.rect = rect;
        }
    }

    void OnDestroy()
    {
        // The material was created with HideAndDontSave, so scene unloads do not remove it and it
        // is destroyed here.
        DestroyImmediate(_lineMaterial);
        _lineMaterial = null;

        if (_renderTexture != null)
        {
            _renderTexture.Release();
            _renderTexture = null;
        }
    }

    public void UpdateAttackRangeLine(Tank tank, Vector2 vFirstPos, List<Vector3> posList)
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }

        if (tank == null)
            return;

        int iCreateWidth = _iRenderCamWidth / _iTextureSize;
        int iCreateHeigth = _iRenderCamHeight / _iTextureSize;

        // Converts terrain distance to command-map distance at the current map rate; the range is
        // a radius, so doubling it makes the band cover the full diameter.
        float fRatio = SBattle._this._uiCommand.TerrainDistance_To_CommandMapDistance() / SBattle._this._uiCommand.GetCurrentCommandMapRate();
        _fLineWidth = tank._attackRange.GetRangeMax() * 2 * fRatio;

        //다시 화면에 그림을 그릴 임시 버퍼 판을 활성화해준다.
        RenderTexture.active = _renderTexture;
        // Activating the render texture makes the following GL.Clear, GL drawing and ReadPixels
        // all target it; if activation fails the method returns before drawing anything.
        if (RenderTexture.active == null)
        {
            Debug.Log("Attack Range Line.. RenderTexture.active Setting Failed Error!!!");
            return;
        }

        GL.Clear(true, true, Color.clear);

        // With no path points only the cap at vFirstPos is drawn; otherwise bands are drawn first
        // and each joint and end then gets a square cap over them.
        if (posList.Count >= 1)
        {
            __renderLines( vFirstPos, posList );
            __renderCaps( vFirstPos, posList );
        }
        else
        {
            __renderCaps( vFirstPos, posList );
        }

        // ReadPixels copies from the active render texture, so it must run before
        // RenderTexture.active is reset; Apply uploads the copied pixels.
        _imgTexture.ReadPixels(new Rect(0, 0, iCreateWidth, iCreateHeigth), 0, 0);
        _imgTexture.Apply();

        RenderTexture.active = null;

        _imgAlpha.material.SetTexture("_AlphaTex", _imgTexture);
    }

    protected void __renderLines(Vector2 vFirstPos, List<Vector3> posList)
    {
        float fDepth = _lineCam.nearClipPlane + 0.00001f;
        // Segments run vFirstPos→posList[0], then posList[i]→posList[i+1], so exactly
        // posList.Count quads are drawn.
        int iPosCnt = posList.Count - 1;

        float fHalfWidth = _fLineWidth * 0.5f;

        GL.PushMatrix();    //보유한 Matrix 백업
        // LoadOrtho maps GL coordinates to 0..1, which is why every vertex goes through
        // WorldToViewportPoint.
        GL.LoadOrtho();     //직교투영 선택 
        _lineMaterial.SetPass(0);
        GL.Begin(GL.QUADS);
        GL.Color(Color.white);

        for (int i = -1; i < iPosCnt; ++i)
        {
            Vector3 vPrevPos = Vector3.zero;
            if (i == -1)
            {
                vPrevPos = vFirstPos;
            }
            else
            {
                vPrevPos = posList[i];
            }
            Vector3 vLinePos = posList[i + 1];

            #region 선
            // Perpendicular offset: for direction (dx, dy) this builds (dy, -dx, 0), the z terms
            // cancelling, scaled to half the width. From (0,0) to (10,0) it gives (0,-1)·half, so
            // the quad spans half a width on each side; coincident points normalize to zero and
            // give an empty quad.
            Vector3 vLineLength = (new Vector3(vLinePos.y, vPrevPos.x, fDepth) - new Vector3(vPrevPos.y, vLinePos.x, fDepth)).normalized * fHalfWidth;

            Vector3 vPrevPos_LineWidth = new Vector3(vPrevPos.x, vPrevPos.y, fDepth );
            Vector3 vLinePos_LineWidth= new Vector3(vLinePos.x, vLinePos.y, fDepth);

            GL.Vertex(_lineCam.WorldToViewportPoint(vPrevPos_LineWidth - vLineLength));
            GL.Vertex(_lineCam.WorldToViewportPoint(vPrevPos_LineWidth + vLineLength));
            GL.Vertex(_lineCam.WorldToViewportPoint(vLinePos_LineWidth + vLineLength));
            GL.Vertex(_lineCam.WorldToViewportPoint(vLinePos_LineWidth - vLineLength));
            #endregion
        }

        GL.End();
        GL.PopMatrix();     //처리가 끝나서 Matrix 백업을 다시 예전으로 복구
    }

    protected void __renderCaps(Vector2 vFirstPos, List<Vector3> posList)
    {
        float fDepth = _lineCam.nearClipPlane + 0.00001f;
        // The loop starts at -1 so vFirstPos also gets a cap, giving posList.Count + 1 squares.
        int iPosCnt = posList.Count;

        float fHalfWidth = _fLineWidth * 0.5f;

        GL.PushMatrix();    //보유한 Matrix 백업
        GL.LoadOrtho();     //직교투영 선택 
        _capMaterial.SetPass(0);

        _capMaterial.SetColor( "_color", Color.white );
        _capMaterial.SetFloat("_maxDist", 50);
        GL.Begin(GL.QUADS);

        for (int i = -1; i < iPosCnt; ++i)
        {
            Vector3 vCenterPos = Vector3.zero;
            if (i == -1)
            {
                vCenterPos = vFirstPos;
            }
            else
            {
                vCenterPos = posList[i];
            }
            vCenterPos = _lineCam.WorldToScreenPoint(vCenterPos);
            vCenterPos = _lineCam.ScreenToWorldPoint(vCenterPos);

            #region 사각 캡
            // Square of side _fLineWidth around the point, with texture coordinates running 0..1
            // across it for the cap material.
            Vector3 vLT_pos = new Vector3(vCenterPos.x - fHalfWidth, vCenterPos.y - fHalfWidth, fDepth);
            Vector3 vRT_pos = new Vector3(vCenterPos.x + fHalfWidth, vCenterPos.y - fHalfWidth, fDepth);
            Vector3 vRB_pos = new Vector3(vCenterPos.x + fHalfWidth, vCenterPos.y + fHalfWidth, fDepth);
            Vector3 vLB_pos = new Vector3(vCenterPos.x - fHalfWidth, vCenterPos.y + fHalfWidth, fDepth);

            vLT_pos = _lineCam.WorldToViewportPoint(vLT_pos);
            vRT_pos = _lineCam.WorldToViewportPoint(vRT_pos);
            vRB_pos = _lineCam.WorldToViewportPoint(vRB_pos);
            vLB_pos = _lineCam.WorldToViewportPoint(vLB_pos);

            GL.TexCoord2(0, 0);
            GL.Vertex(vLT_pos);

            GL.TexCoord2(1, 0);
            GL.Vertex(vRT_pos);

            GL.TexCoord2(1, 1);
            GL.Vertex(vRB_pos);

            GL.TexCoord2(0, 1);
            GL.Vertex(vLB_pos);
            #endregion
        }

        GL.End();
        GL.PopMatrix();     //처리가 끝나서 Matrix 백업을 다시 예전으로 복구
    }
}
