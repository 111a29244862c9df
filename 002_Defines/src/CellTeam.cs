/*
 * Shows one team cell in a sortie list. Enter fills the cell from an unlocked team or disables it
 * when locked, then greys it out if tutorial limits keep that slot closed. The team icon is a PNG
 * kept under the persistent data path. When that file is missing, CoLoadRTTank clones the RTTank
 * camera rig, builds a preview tank, renders it once into a 128-pixel texture, saves the PNG and
 * shows it. SetSortie switches the button and icon between the sortie and waiting looks, and can
 * be called again after Enter.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Defines;

public class CellTeam : MonoBehaviour
{
	/// <summary>
	/// Width and height in pixels of the off-screen render and of the saved icon.
	/// </summary>
	const int RENDERTEXTURE_SIZE = 128;
	public GameObject _goTeam1;
	public Text _txtTeamNum;
	public Image _imgIcon;
	public Text _txtParicipate;
	public Button _btnSelect;
	static GameObject _goRTTankPrefab = null;
	/// <summary>
	/// Shared by every cell. The rig template is looked up only once, and each clone's sequence
	/// number gives it a unique name and a height 1000 units above the previous clone.
	/// </summary>
	static int iSeq = 0;
	[HideInInspector]
	public SSortie.EfficientAdapter.STData _stData;

	// === API ===
	public void Enter(SSortie.EfficientAdapter.STData stData, int iPosition)
	{
		_stData = stData;

		if(!stData.IsLock)
		{
			// Team labels cycle through three texts by team number, so team 4 reads text 6004.
			AppUI.SetText(_txtTeamNum, TextManager.Get(6003 + stData.iTeamNum % 3, TextManager.E_TYPE.TEXT));
			string wtl = SharedData.GetWTLIcon(stData.stTeam);
			string strLocalPath = Application.persistentDataPath + "/" + wtl;
			if(File.Exists(strLocalPath))
			{
				AppUI.SetImageByLocal(_imgIcon.gameObject, wtl);
			}
			else
			{
				// The icon is not on disk, so it is rendered and saved in a coroutine, which sets
				// the image when it finishes.
				StartCoroutine(CoLoadRTTank(stData.stTeam, stData.iPartyNum));
			}

			AppUI.SetText(_txtParicipate, TextManager.Get(6013, TextManager.E_TYPE.TEXT));
			SetSortie(stData.bSortie);
		}
		else
		{
			SetLockTeam();
		}
		SetLimitFunction(iPosition);		
	}

	public void SetSortie(bool bSortie)
	{
		Image imgBtnSelect = _btnSelect.GetComponent<Image>();
		Text txtbtnSelect = _btnSelect.transform.FindChild("Text").GetComponent<Text>();
		// The sortie look restores the default material at full opacity. The waiting look uses
		// grayscale at half alpha.
		if(bSortie)
		{
			AppUI.SetImage(imgBtnSelect, "img/Sortie/btn_Unit_Sortie");
			AppUI.SetText(txtbtnSelect, TextManager.Get(6013, TextManager.E_TYPE.TEXT));
			AppUI.SetMaterial(_imgIcon, "Shader/UI/Default16bit");
			AppUI.SetColorA(_imgIcon, 1f);
		}
		else
		{
			AppUI.SetImage(imgBtnSelect, "img/Sortie/btn_Unit_Waiting");
			AppUI.SetText(txtbtnSelect, TextManager.Get(6014, TextManager.E_TYPE.TEXT));
			AppUI.SetColorA(_imgIcon, 0.5f);
			AppUI.SetMaterial(_imgIcon, "Shader/UI/GrayScale");
		}
	}

	private void SetLockTeam()
	{
		// 메이적기
		AppUI.SetTransparence(_imgIcon);

		_btnSelect.interactable = false;
		Button btnTeam1 = _goTeam1.GetComponent<Button>();
		btnTeam1.interactable = false;
	}
	
	private void SetLimitFunction(int iPosition)
	{
		// Forced missions skip tutorial limits, so no slot is greyed for them.
		if(!SSortie._this._IsForcedMission)
		{
			// Position within its group of three. Slot 0 is never greyed here, while slots 1 and 2
			// depend on the tutorial's fixed-team state.
			int iTeamNumber = iPosition % 3;
			switch(TutorialLimitFunction._eTeamOpen)
			{
			case E_TEAM_OPEN.T_1:
			case E_TEAM_OPEN.T_1_4:
			case E_TEAM_OPEN.T_1_4_5:
				switch(iTeamNumber)
				{
				case 1:	// 덫퍻2
					if(TutorialLimitFunction._eFixedTeamOpen2 != E_FIXED_TEAM_OPEN.T_FIXED_2)
						AppUI.SetGrayWithChild(base.gameObject);
					break;
				case 2:	// 덫퍻3
					if(TutorialLimitFunction._eFixedTeamOpen3 != E_FIXED_TEAM_OPEN.T_FIXED_2_3)
						AppUI.SetGrayWithChild(base.gameObject);
					break;
				}
				break;				

			// At this stage only the third slot can still be greyed.
			case E_TEAM_OPEN.T_1_4_5_2:
				switch(iTeamNumber)
				{
				case 2:	// 덫퍻3
					if(TutorialLimitFunction._eFixedTeamOpen3 != E_FIXED_TEAM_OPEN.T_FIXED_2_3)
						AppUI.SetGrayWithChild(base.gameObject);
					break;
				}
				break;
			}		
		}
	}

	IEnumerator CoLoadRTTank(STTeamData stTeam, int iPartyNum)
	{
		if(null == _goRTTankPrefab)
		{
			_goRTTankPrefab = GameObject.Find("RTTank");
		}

		++iSeq;
		GameObject goRTTank = Instantiate(_goRTTankPrefab) as GameObject;
		goRTTank.name = "rt" + iSeq;
		Camera cameraRT = goRTTank.transform.FindChild("RTCamera").GetComponent<Camera>();
		// The camera stays disabled while the tank assembles and is enabled only for the single
		// manual Render below.
		cameraRT.enabled = false;
		float fPos = (float)(iSeq * 1000);
		AppUI.SetLocalPosition(goRTTank.transform, float.NaN, fPos, float.NaN);

		GameObject goRTTankImg = new GameObject();
		goRTTankImg.name = "RTImg" + iSeq;
		goRTTankImg.transform.rotation = Quaternion.identity;
		goRTTankImg.transform.position = goRTTank.transform.position;
		Tank previewTank = goRTTankImg.AddComponent<Tank>();
		previewTank.OnChangePartsFlag(E_PARTS_TYPE.ALL_3PARTS);
		// Team type 3 passes the whole team data, while other types pass the slot id and party
		// number.
		if(stTeam.iTeamType != 3)
		{
			previewTank.SetParams(new object[]{E_TANK_SIDE.PREVIEW, cameraRT.gameObject, stTeam.iTeamSlotId, iPartyNum});
		}
		else
		{
			previewTank.NewTeamSetParam(new object[]{E_TANK_SIDE.PREVIEW, cameraRT.gameObject, stTeam});
		}

		// 놹폜놸
		while(previewTank.IsChangingParts() || null == previewTank._goNodeCameraTarget)
		{
			yield return new WaitForSeconds(0.1f);
		}

		cameraRT.enabled = true;
		RenderTexture rt = new RenderTexture(RENDERTEXTURE_SIZE, RENDERTEXTURE_SIZE, 24);
		Texture2D texSS = new Texture2D(RENDERTEXTURE_SIZE, RENDERTEXTURE_SIZE, TextureFormat.ARGB32, false);
		cameraRT.targetTexture = rt;
		cameraRT.Render();
		// ReadPixels copies from the active RenderTexture, so rt is made active just before the
		// copy and cleared right after it.
		RenderTexture.active = rt;
		texSS.ReadPixels(new Rect(0, 0, RENDERTEXTURE_SIZE, RENDERTEXTURE_SIZE), 0, 0);
		cameraRT.targetTexture = null;
		RenderTexture.active = null;

		string strWTLIcon = SharedData.GetWTLIcon(stTeam);
		if(!string.IsNullOrEmpty(strWTLIcon))
		{
			byte[] bytes = texSS.EncodeToPNG();
			Destroy(texSS);
			bool ret = Patch.PatchManager.SaveFile(Application.persistentDataPath + "/" + strWTLIcon, bytes, true);
			if(false == ret)
			{
				Debug.LogError("Tank Team Preview Images Are Not Created!!!");
			}
			// The icon is shown from the saved path even when SaveFile reports failure.
			AppUI.SetImageByLocal(_imgIcon.gameObject, strWTLIcon);
		}
		else
		{
			Debug.LogError("strWTLIcon is null");
		}

		// Both the preview tank and the cloned rig are removed after each render.
		DestroyImmediate(goRTTankImg);
		DestroyImmediate(goRTTank);

		yield return null;
	}
}
