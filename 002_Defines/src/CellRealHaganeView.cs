/*
 * Shows a 128x128 snapshot of one party team's tank in a list row. Enter borrows the preview
 * object and render camera from SOrganize._this and the party index from
 * SPartyCompositionSetting._this, sets the friend frame and starts coLoadRTTank. That coroutine
 * shows a PNG cached under Application.persistentDataPath when the file exists; otherwise it
 * builds a preview Tank, renders it through the borrowed camera, saves the pixels under the same
 * file name and then shows that file.
 */
using UnityEngine;
using System.Collections;
using Defines;
using Patch;
using System.IO;

public class CellRealHaganeView : MonoBehaviour {

	private GameObject _goRTTank;
	private Camera _goCameraRT;
	private int _iPartyIdx;

	public UnityEngine.UI.RawImage _imgToggle;
	public UnityEngine.UI.Image _imgFriendFrame;

	/// <summary>
	/// Rows sit at x -312 and step down 125 units from y 142, so index 1 lands at 17.
	/// </summary>
	public static CellRealHaganeView InstantitatePrefab(GameObject goPrefab, GameObject goParent, int iIdx)
	{
		GameObject go = (GameObject)Instantiate(goPrefab);
		go.name = "CellRealHaganeView" + iIdx;
		go.transform.SetParent(goParent.transform);
		AppUI.SetLocalPosition(go.transform, -312f, 142 - (125 * iIdx));
		return go.GetComponent<CellRealHaganeView>();
	}
	
	public void Delete()
	{
		Destroy(gameObject);
	}
	public void Enter(int iTeamIdx)
	{
		// Without an SOrganize instance there is no camera or preview object to borrow, so nothing
		// is set up.
		if( null == SOrganize._this )
			return;

		_goRTTank = SOrganize._this._goRTTank;
		_goCameraRT = SOrganize._this._goCameraRT;
		_iPartyIdx = SPartyCompositionSetting._this._iPartyIdx;

		STPartyData stParty = SharedData.listMyParty[_iPartyIdx];
		// A negative team status hides the friend frame even when the team's serial matches the
		// party's friend team serial.
		if(stParty.aiTeamStats[iTeamIdx] < 0)
		{
			_imgFriendFrame.gameObject.SetActive(false);
		}
		else if(stParty.lFriendTeamSn == stParty.alTeamSn[iTeamIdx])
		{
			_imgFriendFrame.gameObject.SetActive(true);
		}
		else
		{
			_imgFriendFrame.gameObject.SetActive(false);
		}

		StartCoroutine(coLoadRTTank(iTeamIdx));
	}

	public void Out()
	{
	}

	public IEnumerator coLoadRTTank(int iTeamIdx)
	{
		_goRTTank.SetActive( true );
		_goCameraRT.enabled = false;
		
		STPartyData stParty = SharedData.listMyParty[_iPartyIdx];
		// Only a status of exactly 0 gets a snapshot; any other status goes straight to switching
		// the camera and preview object off.
		if(stParty.aiTeamStats[iTeamIdx] == 0)
		{
			STTeamData stTeam				= SharedData.FindTeam(stParty.alTeamSn[iTeamIdx]);
			string strWTLIcon = SharedData.GetWTLIcon( stTeam );
			if(string.IsNullOrEmpty(strWTLIcon))
				yield break;

			if( File.Exists(Application.persistentDataPath + "/" + strWTLIcon) )
			{
				AppUI.SetImageByLocal(_imgToggle.gameObject, strWTLIcon, false);
				yield break;
			}

			GameObject goRTTankImg = new GameObject();
			goRTTankImg.name = "RTTankImg";
			AppUI.SetLocalPosition(goRTTankImg.transform, 2000.8f, 0f, 100f);
			goRTTankImg.transform.rotation = Quaternion.Euler(0f, 200f, 0f);

			Tank previewTank = goRTTankImg.AddComponent<Tank>();
			previewTank.OnChangePartsFlag(E_PARTS_TYPE.ALL_3PARTS);
			previewTank.SetParams( E_TANK_SIDE.PREVIEW, _goCameraRT.gameObject, iTeamIdx, _iPartyIdx );
			// The camera is held disabled every frame while parts are changing or the camera
			// target node is missing, so it does not render a half-built tank.
			while( previewTank.IsChangingParts() || (null == previewTank._goNodeCameraTarget) )
			{
				_goCameraRT.enabled = false;
				yield return new WaitForEndOfFrame();
			}

			// Play, Sample and Stop apply the clip's pose once without leaving the animation
			// running.
			Animation ani = previewTank.GetComponentInChildren<Animation>();
			if( null != ani )
			{
				// 에니메이션
				ani.Play();
				ani.Sample();
				ani.Stop();
			}

			yield return new WaitForSeconds(0.1f);
			_goCameraRT.enabled = true;

			RenderTexture rt = new RenderTexture(128, 128, 24);
			Texture2D texSS	= new Texture2D(128, 128, TextureFormat.ARGB32, false);

			LookatForRT lookAtForRT = new LookatForRT();
			lookAtForRT.Init( _goCameraRT, goRTTankImg);
			lookAtForRT.Calc();

			_goCameraRT.enabled = true;

			_goCameraRT.targetTexture = rt;
			_goCameraRT.Render();

			// ReadPixels copies from the active render target, so rt is made active first;
			// afterwards the camera's target texture and the active target are cleared and the
			// camera disabled again.
			RenderTexture.active = rt;
			texSS.ReadPixels(new Rect(0, 0, 128, 128), 0, 0);

			_goCameraRT.enabled = false;
			_goCameraRT.targetTexture = null;
			RenderTexture.active = null;

			byte[] bytes = texSS.EncodeToPNG();
			Destroy( texSS );
			
			bool ret = PatchManager.SaveFile(Application.persistentDataPath + "/" + strWTLIcon, bytes);
			if( ret == false )
				Debug.LogError("Tank Team Preview Images Are Not Created!!!");

			DestroyImmediate( goRTTankImg );

			AppUI.SetImageByLocal(_imgToggle.gameObject, strWTLIcon, false);
		}

		_goCameraRT.enabled = false;
		_goRTTank.SetActive( false );
		yield return null;
	}
}
