/*
 * Drives a unit's friendship heart gauge and its partner status. Execute reads the unit's partner
 * flag, shows the matching heart image through ChangeState and fills it with FillHeart. The heart
 * click handlers make the unit the partner, asking first when SharedData already holds one.
 * Becoming a partner sends the request, updates SharedData and the active list, and plays an
 * engagement effect loaded from an asset bundle. SetInitValue and FillProduction drive a gauge
 * animation from an initial to a final value and trigger skill level-ups at 50% and 100%.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// 유닛 짝꿍 게이지 증가 스크립트

public class Friendship : MonoBehaviour {

	/// <summary>
	/// Cast straight from iPartnerFlag, so -1, 0 and 1 mean before, full and partnered.
	/// </summary>
	private enum ePartnerFlag
	{
		eBefore = -1,
		eFull,
		eAfter,
	}

	public Image		_imgCommonHeart;
	public Image		_imgPartnerHeart;
	public Image		_imgPossiblePartner;
	
	public Text			_txtPercentage;

	public GameObject	_goPopupAlready; // 기존 짝궁 존재 팝업 등록
	public Text			_txtAlreadyPartner; 
	public Text			_txtYes;
	public Text			_txtNo;

	public GameObject	_goProductionLock;

	/// <summary>
	/// The heart image currently driven. Only ChangeState assigns it, so it is null until that
	/// runs.
	/// </summary>
	private Image		_imgHeart;
	private Defines.STUnitData _stUnit;
	
	/// <summary>
	/// Percent values: SetInitValue scales its inputs by 0.01, so 4550 becomes 45.5.
	/// </summary>
	private float		_fInitialValue;
	private float		_fAfterValue;

	private ePartnerFlag _ePartnerState;
	/// <summary>
	/// FillProduction copies this into _ePartnerState, so the animated gauge uses the state passed
	/// to SetInitValue.
	/// </summary>
	private ePartnerFlag _ePrevState;

	private Defines.STUnitData	_stBaseUnit; // ActiveSkillLevelup Check Variable.!

	public void Execute( Defines.STUnitData stUnit, bool IsUseSync=false, bool IsUseKey=false )
	{
		_stUnit = stUnit;

		_ePartnerState = (ePartnerFlag)stUnit.iPartnerFlag;

		// With sync on, the display state is left as it is, and the unit's points and flag are
		// copied into SharedData instead. FillHeart then relies on _imgHeart set by an earlier
		// ChangeState.
		if(!IsUseSync )
		{ 
			ChangeState((ePartnerFlag)( stUnit.iPartnerFlag ));
		}
		if(IsUseSync)
		{ 
			Synchronization( stUnit );
		}

		// The friend detail and gallery scenes hide the gauge, so it is not filled there.
		if( null == SFriendDetail._this && null == SGallery._this ) 
		{
			FillHeart( stUnit.iFriendshipPnt, IsUseKey);
		}
	}

	// 친밀도별 펫말 아이콘 관리
	private void ChangeState( ePartnerFlag eFlag )
	{
		if( null != SFriendDetail._this || null != SGallery._this )
		{
			_imgCommonHeart.transform.parent.gameObject.SetActive(false);
			_imgPartnerHeart.transform.parent.gameObject.SetActive(false);
			_imgPossiblePartner.gameObject.SetActive(false);

			_txtPercentage.gameObject.SetActive(false);
			return;
		}

		switch(eFlag)
		{
			case ePartnerFlag.eBefore: // 짝궁 전 - 보통 상태
				_imgCommonHeart.transform.parent.gameObject.SetActive(true);
				_imgPartnerHeart.transform.parent.gameObject.SetActive(false);
				_imgPossiblePartner.gameObject.SetActive(false);
				
				_txtPercentage.gameObject.SetActive(true);
				
				_imgHeart    = _imgCommonHeart;
				break;
			case ePartnerFlag.eFull: // 100% - 짝궁 가능 상태
				_imgPartnerHeart.transform.parent.gameObject.SetActive(false);
				_imgCommonHeart.transform.parent.gameObject.SetActive(false);
				_imgPossiblePartner.transform.gameObject.SetActive(true);
				
				_txtPercentage.gameObject.SetActive(false);
				
				_imgHeart    = _imgPossiblePartner;
				break;
			case ePartnerFlag.eAfter: // 짝궁 후 - 특수 상태
				_imgPartnerHeart.transform.parent.gameObject.SetActive(true);
				_imgPossiblePartner.transform.gameObject.SetActive(false);
				_imgCommonHeart.transform.parent.gameObject.SetActive(false);
				
				_txtPercentage.gameObject.SetActive(true);
				
				_imgHeart    = _imgPartnerHeart;
				break;
		}
	}

	// 친밀도 연출에 필요한 수치들 초기화
	public void SetInitValue(int iInit, int iAfter, int iPrevState, Defines.STUnitData stBaseUnit)
	{
		_ePrevState = (ePartnerFlag)iPrevState;
		_fInitialValue	= (float)iInit * 0.01f;
		_fAfterValue	= (float)iAfter * 0.01f;

		_stBaseUnit = stBaseUnit;
	}

	// 복사본을 실제 가지고 있는 정보와 동기화 시킴. .! :D
	private void Synchronization( Defines.STUnitData stUnit )
	{
		if(null != stUnit)
		{
			// FindUnit must find a unit for this serial.
			SharedData.FindUnit(stUnit.lUnitSn).iFriendshipPnt = stUnit.iFriendshipPnt;
			SharedData.FindUnit(stUnit.lUnitSn).iPartnerFlag = stUnit.iPartnerFlag;
		}
	}
	
	public void OnClickHeart()   // 하트 클릭시 호출되는 메소드
	{
		if(null != SOrganize._this ) { return; }
		
		Debug.LogYellow("OnClickHeart");

		if(null != SharedData.stPartnerUnit )
		{
			Debug.LogYellow("Exsist Partner already");

			// The popup offset mirrors the cell: x becomes -3x and y becomes -y, so (100, 50)
			// gives (-300, -50).
			Vector3 pos = base.transform.localPosition;
			pos.x -= pos.x * 4;
			pos.y -= pos.y * 2;

			AppUI.SetLocalPosition( _goPopupAlready.transform, pos.x, pos.y, float.NaN ); // popup transform 위치 조정 .!
			
			AppUI.SetText(_txtAlreadyPartner, string.Format( TextManager.Get(1214, TextManager.E_TYPE.TEXT).strText, SharedData.stPartnerUnit.GetName()) );
			AppUI.SetText(_txtYes, TextManager.Get(9, TextManager.E_TYPE.TEXT) );
			AppUI.SetText(_txtNo,  TextManager.Get(10, TextManager.E_TYPE.TEXT) );
			
			SharedData.SetAsTopLevelNode_Sibling( _goPopupAlready.transform );
			_goPopupAlready.gameObject.SetActive(true);
		}
		else
		{
			Debug.LogYellow("First setup partner");
			_goPopupAlready.gameObject.SetActive(false);
			
			// With no partner yet, the unit becomes one at once without the popup.
			WhenDetermindPartner(false);
		}
	
		// 유닛 사용하기 Scene 일 경우
		if( null != SUnitUseItem._this )
		{
			_goPopupAlready.transform.SetAsLastSibling();
		}
	}

	/// <summary>
	/// Starts the effect and sends the request, then updates local state right away without waiting
	/// for a reply. With a previous partner, that unit's flag is reset to 0 in SharedData first, so
	/// the caller must ensure SharedData.stPartnerUnit is set.
	/// </summary>
	private void WhenDetermindPartner(bool IsExistPrevPartner)
	{
		// Execution Production .!
		BePartnerProduction();

		// 짝꿍 유닛 등록/해지 패킷
		ProtoHandler._this.ReqUpdatePartner(_stUnit.lUnitSn, true);
		
		// 기존 짝꿍 유닛이 존재했다면 
		if(IsExistPrevPartner)
		{
			SharedData.FindUnit(SharedData.stPartnerUnit.lUnitSn).iPartnerFlag = 0;
			SharedData.stPartnerUnit = null;
		}
		
		// Flag 1 is eAfter; the display switches to the partner heart before FillHeart uses
		// _imgHeart.
		_stUnit.iPartnerFlag = 1;
		_ePartnerState = ePartnerFlag.eAfter;

		SharedData.stPartnerUnit = _stUnit;

		ChangeState( ePartnerFlag.eAfter);

		Synchronization(_stUnit);
		
		if( null == SFriendDetail._this && null == SGallery._this ) 
		{
			FillHeart( _stUnit.iFriendshipPnt); 
		}
		
		// Only one list is redrawn, and the unit manage scene takes precedence over organize unit.
		if(null != SUnitManage._this )
		{
			SUnitManage._this.RedrawList( SortBar._stSortUnit, true );
		}
		else if ( null != SOrganizeUnit._this ) 
		{
			SOrganizeUnit._this.RedrawList( SortBar._stSortUnit );
		}
		
		// UI 사용하기 창인 경우
		if( null != SUnitUseItem._this )
		{ 
			SUnitUseItem._this._adapter.notifyDataSetChanged(true);
		}
	}

	/// <summary>
	/// Yes on the existing-partner popup replaces the old partner.
	/// </summary>
	public void OnClickYes()
	{
		WhenDetermindPartner(true);
		
		SharedData.SetAsTopLevelNode_Sibling(_goPopupAlready.transform);
		
		_goPopupAlready.SetActive(false);
	}
	
	public void OnClickNo()
	{
		_goPopupAlready.SetActive(false);
	}

	// 이미지, Txt 수치 초기 값 채우기
	private void FillHeart( float fFriendshipPnt, bool IsUseKey=false)
	{
		float fImageVal = 0;
		float fTxtVal = 0;

		switch(_ePartnerState)
		{
			case ePartnerFlag.eBefore:
				fTxtVal = 100.0f;
				fImageVal =  fFriendshipPnt * 0.0001f;
				break;
			case ePartnerFlag.eFull:
				if(IsUseKey)
				   ChangeState(ePartnerFlag.eFull);
				break;
			case ePartnerFlag.eAfter:
				fTxtVal = Defines.Define.AI_KATTA_MAX / 100;
				fImageVal =  (fFriendshipPnt - Defines.Define.BEFORE_AI_KATTA_MAX)* 0.0001f;
				break;
		}
		fFriendshipPnt *= 0.01f;
		
		if(fFriendshipPnt >= fTxtVal)
		{ 
			fFriendshipPnt = fTxtVal;
		}
		
		_imgHeart.fillAmount =  fImageVal;
		AppUI.SetText(_txtPercentage, fFriendshipPnt.ToString("0.0") + "%");
	}

	// 스킬 연출 
	public void SkillLevelUpProduction(int iLev)
	{
		// Levels 1 and 2 select skill slots 1 and 2, and 3 or more reuses slot 2, so aiSkillID
		// needs at least three entries.
		int iSkillIdx = iLev >= 3 ? 2 : iLev;

		int iCount = SharedData.listMyTeam.Count;
		// Every team that lists this unit as owner of skill 1 or 2 gets the new skill id in that
		// slot.
		for(int i = 0; i < iCount; ++i)
		{
			Defines.STTeamData stTeam = SharedData.listMyTeam[i];

			if(_stUnit.lUnitSn == stTeam.iSkillOwnerUniSn1 )
			{	
				stTeam.iSkillID1 = _stUnit.aiSkillID[iSkillIdx];
			}
			else if(_stUnit.lUnitSn == stTeam.iSkillOwnerUniSn2 )
			{
				stTeam.iSkillID2 = _stUnit.aiSkillID[iSkillIdx];
			}
		}
		
		// Popups appear only in the use-item scene, and levels other than 1 to 3 show none.
		switch(iLev)
		{
			case 1:
				if(null != SUnitUseItem._this )
				{
					Debug.LogRed("SkillUp_1!!");
					PopupFriendShipUp.InstantiatePopup ( SUnitUseItem._this.gameObject, string.Empty, null, false, Defines.E_POPUP.YES, null, _stUnit, 1);
				}
				break;
			case 2:
				if(null != SUnitUseItem._this )
				{
					Debug.LogRed("SkillUp_2!!");
					PopupFriendShipUp.InstantiatePopup ( SUnitUseItem._this.gameObject, string.Empty, null, false, Defines.E_POPUP.YES, null, _stUnit, 2);
				}
				break;
			case 3:
				if(null != SUnitUseItem._this )
				{
					Debug.LogRed("SkillUp_3!!");
					PopupFriendShipUp.InstantiatePopup ( SUnitUseItem._this.gameObject, string.Empty, null, false, Defines.E_POPUP.YES, null, _stUnit, 3);
				}
				break;
		}
	}

	/// <summary>
	/// 짝꿍 설정 연출.!
	/// </summary>
	public void BePartnerProduction()
	{
		// Shows the spinner, which the loading coroutine hides on both its failure and success
		// paths.
		Loading.ShowSpin(false);
		Debug.LogCyan("Partner Production!");
		
		ga.util.SingletonMono<SoundManager>.instance.StopAll();
		CreateProductionCanvas();
        StartCoroutine(coLoadAssetBundleGacha());
	}
	
    /// <summary>
	/// Production Canvas 활성화 
	/// </summary>
	private void CreateProductionCanvas()
	{
		 GameObject goPrefab = (GameObject)Resources.Load("Prefab/Scene/SDevelop/Production/ProductionCanvas");
		 GameObject go = GameObject.Instantiate(goPrefab) as GameObject;
		 go.name = "ProductionCanvas";

		 _goProductionLock.SetActive(true);
	}
	
    /// <summary>
	/// Asset Bundle Load Routine .!
	/// </summary>
	private IEnumerator coLoadAssetBundleGacha()
	{
		string strPath = string.Format("file:///{0}/effect/{1}.{2}",
                                            Application.persistentDataPath,
			                                "aikata_engage",
			                                App.GetOS());

		WWW www = new WWW(strPath);
		while (!www.isDone)
		{
			yield return null;
		}

		// Asset Bundle 이 없는 경우...
		GameObject		goPrefab = null == www.assetBundle ? null : (GameObject)www.assetBundle.LoadAsset("aikata_engage", typeof(GameObject));
		if(null == goPrefab)
		{
			Loading.HideSpin(false);
			Debug.LogError("aikata_engage 이 없습니다");
			yield break;
		}

		// ★유니티 버그... 이렇게 안하면 메모리에 계속 남아있게 됨..★
		www.assetBundle.Unload(false);
		www.Dispose();
		www = null;
        
		// 프리팹 로드 .!
		GameObject go = (GameObject)Instantiate(goPrefab);
		go.name = "aikata_engage";

       	Text txtPlayerName = go.transform.FindChild("root/aikata_engage_ani/character/aikata_playerc/player_name").GetComponent<Text>();
		txtPlayerName.font = (Font)Resources.Load("Font/custom");

		Text txtUnitName   = go.transform.FindChild("root/aikata_engage_ani/character/aikatac/name").GetComponent<Text>();
		txtUnitName.font   = (Font)Resources.Load("Font/custom");
		
		go.SetActive(false);
		go.SetActive(true);
      
		AikataProduction production = go.transform.FindChild("root/aikata_engage_ani").GetComponent<AikataProduction>();
		production.SetCharacter(_stUnit);
		
		string strPopup = string.Format( TextManager.Get(1228, TextManager.E_TYPE.TEXT).strText,
			                                  "<color=#ffff00ff>" + _stUnit.GetName() + "</color>")
		                   + "\n" + "<color=#00ffffff>" +  TextManager.Get(1229, TextManager.E_TYPE.TEXT).strText + "</color>";
		
		
		// Expects Canvas/scene to have at least two children; the popup goes under the second.
		GameObject goRootScene = GameObject.Find("Canvas/scene").transform.GetChild(1).gameObject;
		PopupBoard pPopup = PopupBoard.InstantiatePopup(goRootScene, 
			strPopup, null, false, Defines.E_POPUP.YES);
		pPopup.name = "aikata_Popup";
		AppUI.SetLocalPosition(pPopup.transform, 0, 0, float.NaN);
		AppUI.SetLocalScale(pPopup.transform, 1.0f, 1.0f, 1.0f);

        Loading.HideSpin(false);
        yield return null;
	}

	/// <summary>
	/// Fill Production 
	/// </summary>
	/// <param name="fTimeDelta"></param>
	public void FillProduction( float fTimeDelta)
	{ 
		if(_fInitialValue <= _fAfterValue)
		{
			if(  _ePartnerState == ePartnerFlag.eBefore &&
			     _fInitialValue>=100.0f )
			{
				_fInitialValue = 100.0f;
			}
			else if (_ePartnerState == ePartnerFlag.eAfter &&
			         _fInitialValue>= 200.0f ) 
			{
				_fInitialValue = 200.0f;
			}
			_txtPercentage.text = string.Format("{0:f1}", _fInitialValue) + "%";

			if(_ePartnerState != _ePrevState)
			{ 
				_ePartnerState = _ePrevState;
			}
			// In eBefore, 45% fills 0.45. In eAfter, the value × 100 is turned back into points,
			// and only the part above BEFORE_AI_KATTA_MAX is scaled into the fill.
			switch(_ePartnerState)
			{
				case ePartnerFlag.eBefore:
					_imgHeart.fillAmount = _fInitialValue*0.01f; break;
				case ePartnerFlag.eAfter:
					_imgHeart.fillAmount = (_fInitialValue*100.0f - Defines.Define.BEFORE_AI_KATTA_MAX)*0.0001f; break;
			}
			if(_stBaseUnit.iFriendshipPnt <= 10000) // 카드 진화 이후에 스킬레벨업이 발생치 않도록
			{ 
				// Trace with neither popup shown yet: jumping straight to 100 shows level 3 and
				// sets both flags, which also skips the 50% check below. Reaching 60 first shows
				// level 1, and a later 100 then shows level 2.
				if(false == _stBaseUnit.IsActiveSkillLvUpPopup_2)
				{
					if(_fInitialValue >= 100.0f && _stBaseUnit.IsActiveSkillLvUpPopup_1)
					{
						Debug.LogYellow("Execution second skill level up Popup!");
						SkillLevelUpProduction(2);
						
						_stBaseUnit.IsActiveSkillLvUpPopup_2 = true;
					}
					else if(_fInitialValue >= 100.0f && false == _stBaseUnit.IsActiveSkillLvUpPopup_1 )
					{
						Debug.LogYellow("한번에!!!!");
						SkillLevelUpProduction(3);

						_stBaseUnit.IsActiveSkillLvUpPopup_1 = true;
						_stBaseUnit.IsActiveSkillLvUpPopup_2 = true;
					}
				}
				if(false == _stBaseUnit.IsActiveSkillLvUpPopup_1 )
				{	
					if(_fInitialValue >= 50.0f ) // 친밀도 50%일 때 
					{
						Debug.LogYellow("Execution first skill level up Popup!");
						SkillLevelUpProduction(1);

						_stBaseUnit.IsActiveSkillLvUpPopup_1 = true;
					}
				}
			}
		}
	}
}
