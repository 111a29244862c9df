/*
 * Saves PNG screenshots into the __Map_HeightLine folder, named by a timestamp to the second, when
 * K is pressed or the flag is already set. CapureScreen mode uses Application.CaptureScreenshot at
 * four times resolution. RenderTex mode renders the first camera found into a texture of screen
 * size times _screenShotSize, then encodes and writes it.
 */
using System;
using System.IO;
using UnityEngine;

public class HeightLine : MonoBehaviour {

	public enum ScreenShotType {
		RenderTex,
		CapureScreen,
	}

	protected bool _isTakenScreenShot;
	protected Camera _camera;

	public ScreenShotType _type = ScreenShotType.CapureScreen;
	public int _screenShotSize = 1;

	void Start () {
		_camera = FindObjectOfType<Camera>(); 
	}

	void Update () {

	}

	public void OnScreenShot_By_RenderTexture() {

		int w = Screen.width * _screenShotSize;
		int h = Screen.height * _screenShotSize;

		RenderTexture rt = new RenderTexture(w, h, 24);
		Texture2D screenshot = new Texture2D(w, h, TextureFormat.ARGB32, false);
		// The camera renders into the texture, which must then be the active one for ReadPixels to
		// copy from it; both are reset afterwards.
		_camera.targetTexture = rt;
		_camera.Render();
		RenderTexture.active = rt;
		screenshot.ReadPixels(new Rect(0, 0, w, h), 0, 0);
		_camera.targetTexture = null;
		RenderTexture.active = null;
		UnityEngine.Object.Destroy(rt);
		byte[] bytes = screenshot.EncodeToPNG();
		string filename = "__Map_HeightLine/" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png";
		File.WriteAllBytes(filename, bytes);
		Debug.Log(string.Format("Took screenshot to: __Map_HeightLine/{0}", filename));
	}

	public void OnScreenShot_By_CapureScreen() {
		string filename = "__Map_HeightLine/" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png";
		Application.CaptureScreenshot(filename, 4);
	}

	void LateUpdate() {

		// Using |= keeps a flag set elsewhere; the flag is cleared after one shot.
		_isTakenScreenShot |= Input.GetKeyDown("k");

		if (_isTakenScreenShot) {
			if (_type == ScreenShotType.CapureScreen) {
				OnScreenShot_By_CapureScreen();
			} else {
				OnScreenShot_By_RenderTexture();
			}

			_isTakenScreenShot = false;
		}
	}

}
