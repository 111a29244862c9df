/*
 * Takes a one-frame camera snapshot into a render texture and fades it in on a UI image.
 * TakePicture starts the camera with the image parked off-screen; the next FixedUpdate stops the
 * camera, centres the image and zeroes alpha, and later ticks raise alpha.
 */
using UnityEngine;
using UnityEngine.UI;


public class RenderTextureManager : MonoBehaviour
{
    public Camera _camera;
    public RawImage _image;
    public RenderTexture _rtexture;

    /// <summary>
    /// Image alpha, rising by twice the elapsed step time per tick, so it takes about 0.5 s to
    /// reach 1.
    /// </summary>
    private float _fAlpha;

    public static RenderTextureManager InstantiatePrefab(GameObject goParent, string strName = "RenderTextureManager")
    {
        GameObject objPrefab = Resources.Load("Prefab/Tool/RenderTexture") as GameObject;
        GameObject objSoldier = GameObject.Instantiate(objPrefab) as GameObject;
        objSoldier.name = "RenderTextureManager";

        return objSoldier.GetComponent<RenderTextureManager>();
    }

    public void SetImageSize(int iX, int iY)
    {
        RectTransform trans = _image.GetComponent<RectTransform>();
        Vector2 v2Dir = trans.sizeDelta;

        v2Dir.x = iX;
        v2Dir.y = iY;
        trans.sizeDelta = v2Dir;
    }

    // 최초.
    void Awake()
    {
        Disable();
    }

    // 대기.
    void FixedUpdate()
    {
        // A target texture that is still set marks a picture just taken, so this branch runs once
        // per TakePicture call.
        if (null != _camera.targetTexture)
        {
            _camera.targetTexture = null;
            _camera.gameObject.SetActive(false);
            _image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            _fAlpha = 0;
            _image.color = new Color(1, 1, 1, _fAlpha);
        }
        else
        { 
            _fAlpha += Time.deltaTime * 2;
            _image.color = new Color(1, 1, 1, _fAlpha);
        }
    }

    public void TakePicture(GameObject goParent)
    {
        _image.gameObject.SetActive(true);
        // The image stays off-screen at x 2000 while the camera renders, then FixedUpdate moves it
        // to the origin.
        _image.GetComponent<RectTransform>().anchoredPosition = new Vector2(2000f, 0);
        _camera.gameObject.SetActive(true);
        _camera.targetTexture = _rtexture;

        this.transform.SetParent(goParent.transform);
    }

    public void Disable()
    {
        _camera.targetTexture = null;
        _camera.gameObject.SetActive(false);
        _image.gameObject.SetActive(false);
    }
}
