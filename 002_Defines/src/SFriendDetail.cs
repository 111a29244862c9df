/*
 * Shows a friend's tank loadout in a preview scene. PreStart loads button and chart prefabs, then
 * starts coFriend, which takes the friend data and background from the scene parameters and builds
 * a Tank on the "TankPreview" object. It waits until that tank is assembled, then creates the
 * part, unit and skill buttons and calls SetFriend. SetFriend's coroutine fills those buttons, the
 * header and the weight readout, and only then slides the panels in with TweenIn. Update drives
 * the tank every frame once it exists, and OnClickDisplay cycles the radar chart and stats frame
 * through four states.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ga.util;

public class SFriendDetail : NUIGameScene
{
	/// <summary>
	/// Set in Awake, so it always points at the most recently awoken instance.
	/// </summary>
	public static SFriendDetail _this;	
	public GameObject _goLeft;
	public GameObject _goRight;
	public GameObject _goGarage;
	public GameObject _goPreview;	
	public GameObject _goTopBar;	
	public BackFrameEx _backFrame;
	
	GameObject _goBtnParts;
	GameObject _goBtnUnit;
	GameObject _goBtnSkill;	
	btnParts[] _btnParts;
	btnUnit[] _btnUnit;	
	btnSkill[] _btnSkill;	
	/// <summary>
	/// Added at runtime in coFriend; it stays null until then, which is why Update checks it.
	/// </summary>
	[HideInInspector] public Tank _tank;

	public GameObject _goFrame;
	public GameObject _goChart;
	GameObject _goParamFrame;	
	GameObject _goRadarChart;
	public OrganizeParameterFrame _ParamFrame;	
	public OrganizeRadarChart _RadarChart;
	[HideInInspector] public bool _IsStatsFrameOn = false;	
	[HideInInspector] public bool _IsRadarChartOn = false;
	/// <summary>
	/// Drives OnClickDisplay's cycle: 0 radar chart, 1 simple stats frame, 2 detailed stats frame,
	/// 3 close and reset to 0.
	/// </summary>
	[HideInInspector] public int _iParameterButtonClickCount = 0;
	
	Text _txtWeightView;	
	Text _txtFriendName;	
	OrganizeHeader _header;	
	GameObject _goParentBG;
	
	/// <summary>
	/// Starts the exit tweens and delays destruction by 0.6 s so they can play before the object
	/// goes.
	/// </summary>
	public override bool OnPreDestroy()
	{
		TweenOut();
		Invoke("OnDestroy", 0.6f);
		return true;
	}

	/// <summary>
	/// Reached through the Invoke in OnPreDestroy; it also hides the spinner that OnClickBack
	/// showed.
	/// </summary>
	public override void OnDestroy()
	{
		Loading.HideSpin();
		Destroy(gameObject);
		return;
	}
	
	/// <summary>
	/// Coming back from the unit or parts detail scenes replays the entry tween; any other previous
	/// scene gets only the base handling.
	/// </summary>
	public override void ReturnStart(string strLastScene, params System.Object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);
		switch(strLastScene)
		{
			case "SUnitDetail":
				TweenIn();
				break;
			case "SPartsDetail":
				TweenIn();								
				break;
			default:
				break;
		}
	}
	
	protected override void Awake()
	{
		base.Awake();		
		_this = this;
		// RenderSettings are scene-wide, so these lighting changes affect everything rendered
		// until something sets them again.
		RenderSettings.fog = false;	
		RenderSettings.ambientLight = Color.white;
		// Sized 3, but coFriend fills only indexes 0 and 1 of the skill array.
		_btnParts = new btnParts[3];	
		_btnUnit = new btnUnit[3];		
		_btnSkill = new btnSkill[3];
		
		// These are the start positions from which TweenIn slides the top bar to y 299 and both
		// side panels to x 0.
		AppUI.SetLocalPosition(_goTopBar.transform, float.NaN, 350.0f, float.NaN );	
		AppUI.SetLocalPosition(_goLeft.transform, -272.0f, 0.0f, 0.0f);
		AppUI.SetLocalPosition(_goRight.transform, 579.0f, -17.0f, 0.0f);		
		AppUI.SetLocalPosition(_goGarage.transform, float.NaN, -125.0f, float.NaN);		
		AppUI.SetLocalPosition(_goPreview.transform, float.NaN, -125.0f, float.NaN );		
		
		return;
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);		
		// These are templates only. Instances are made in coFriend and OnClickDisplay, and
		// _ParamFrame and _RadarChart are reassigned to the instance components there.
		_goBtnParts = (GameObject)Resources.Load("Prefab/Scene/SOrganize/btnParts");			
		_goBtnUnit = (GameObject)Resources.Load("Prefab/Scene/SOrganize/btnUnit");	
		_goBtnSkill = (GameObject)Resources.Load("Prefab/Scene/SOrganize/btnSkill");		
		_goParamFrame = (GameObject)Resources.Load("Prefab/Scene/SOrganize/OrganizeParameterFrame");
		_goRadarChart = (GameObject)Resources.Load("Prefab/Scene/SOrganize/OrganizeRadarChart");
		_ParamFrame = _goParamFrame.GetComponent<OrganizeParameterFrame>();
		_RadarChart = _goRadarChart.GetComponent<OrganizeRadarChart>();

		_txtFriendName = _goRight.transform.FindChild("namebar/name").GetComponent<Text>();		
		_txtWeightView = _goRight.transform.FindChild("frame/weightview/values").GetComponent<Text>();	
		_header = transform.FindChild("Top/header").GetComponent<OrganizeHeader>();		
		
		AppUI.SetText( _goLeft.transform.FindChild("btnDisplay/Text").GetComponent<Text>(), TextManager.Get(2104, TextManager.E_TYPE.TEXT)  );	
		
		// The rest of setup runs as a coroutine because it must wait frames for the tank to finish
		// building.
		StartCoroutine( coFriend(aoParam) );
		return;
	}
	
	IEnumerator coFriend(object[] aoParam)
	{		
		// aoParam[0] must be the friend data and aoParam[1] the background GameObject; any other
		// types make these casts throw.
		Defines.STFriendDetail stFriend = (Defines.STFriendDetail)aoParam[0];			
		_goParentBG = (GameObject)aoParam[1];	
		GameObject goCamera = GameObject.Find("Camera3D");
		GameObject goTank = GameObject.Find("TankPreview");
		// Each run adds another Tank component to the preview object; Update uses whichever one is
		// stored here.
		_tank = goTank.AddComponent<Tank>();	
		Defines.STTeamData stFriendTeam = new Defines.STTeamData();
		stFriendTeam.ForFriendDetail( stFriend );
		
		_tank.OnChangePartsFlag(Defines.E_PARTS_TYPE.ALL_3PARTS);
		_tank.NewTeamSetParam(Defines.E_TANK_SIDE.PREVIEW, goCamera, stFriendTeam);	
		iTween.MoveTo(_goGarage, iTween.Hash("y", -70, "time", TWEEN_TIME_08, "delay", TWEEN_TIME));	
		iTween.MoveTo(goTank, iTween.Hash("y", -69.95f, "time", TWEEN_TIME_08, "delay", TWEEN_TIME));	

		// Polls once per frame until part changes finish and the camera target node exists, so the
		// perk and capacity steps below work on the finished tank.
		while( _tank.IsChangingParts() || null == _tank._goNodeCameraTarget)
		{
			yield return new WaitForEndOfFrame();
		}

		SkillPerk skillPerk = _tank.GetSkillPerk();
		skillPerk.OnStart_For_BuffTime(true);
		skillPerk.OnGetUnit();
		skillPerk.OnRideTank();
		
		_tank.ReBuildCapa(true);
		
		_header.Init();
		
		// Part buttons use enum values 0 to 2, while unit buttons are offset by one to values 1 to
		// 3; for example, i = 0 gives part 0 and unit type 1.
		for(int i=0; i<3; ++i)
		{
			GameObject goParts = btnParts.InstantiatePrefab(_goBtnParts, _goRight, (Defines.E_TANK_PARTS)i);
			GameObject goUnit = btnUnit.InstantiatePrefab(_goBtnUnit, _goRight, (Defines.E_UNIT_TYPE)(i+1));			
			_btnParts[i] = goParts.GetComponent<btnParts>();
			_btnParts[i].InitResources();
			_btnUnit[i] = goUnit.GetComponent<btnUnit>();
			_btnUnit[i].InitResources();
		}
		
		// Two skill slots, 0 and 1, which match iSkillID1 and iSkillID2 in coWait.
		for(int i=0; i<2; ++i)
		{
			GameObject goSkill = btnSkill.InstantiatePrefab(_goBtnSkill, _goRight, i);
			_btnSkill[i] = goSkill.GetComponent<btnSkill>();					
		}

		Transform trRightFrame = _goRight.transform.FindChild("frame");		
		Text txtTotalWeight = trRightFrame.FindChild("weightview/title").GetComponent<Text>();
		Text txtTotalCost = trRightFrame.FindChild("costview/title").GetComponent<Text>();
		AppUI.SetText(txtTotalWeight, TextManager.Get(2526, TextManager.E_TYPE.TEXT));	
		AppUI.SetText(txtTotalCost, TextManager.Get(2009, TextManager.E_TYPE.TEXT));	
		
		// Must come after the button loops, because coWait dereferences every button created
		// above.
		SetFriend(stFriend);
				
		yield return null;	
	}
	
	/// <summary>
	/// The background fades right away, the panels move after a TWEEN_TIME delay, and the spinner
	/// is hidden 0.4 s after the call.
	/// </summary>
	public void TweenIn()
	{
		SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);			
		iTween.ColorTo(_goParentBG, iTween.Hash("alpha", 0, "time", TWEEN_TIME));	
		iTween.MoveTo(_goTopBar, iTween.Hash("y", 299, "time", TWEEN_TIME_08, "delay", TWEEN_TIME));		
		iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME_08, "delay", TWEEN_TIME));		
		iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME_08, "delay", TWEEN_TIME));
		_backFrame.TweenIn();
	
		Invoke("HideSpin", 0.4f);
		return;
	}
	
	void HideSpin()
	{
		Loading.HideSpin();
		return;
	}
	
	/// <summary>
	/// Passing true leaves the background's alpha alone. When the radar flag is set, only the chart
	/// is hidden and the stats frame is not checked.
	/// </summary>
	public void TweenOut(bool IsDetail = false)
	{
		if(false == IsDetail)
			iTween.ColorTo(_goParentBG, iTween.Hash("alpha", 1, "time", TWEEN_TIME));

		iTween.MoveTo(_goTopBar, iTween.Hash("y", 350, "time", TWEEN_TIME, "delay", TWEEN_TIME));			
		iTween.MoveTo(_goLeft.gameObject, iTween.Hash("x", -272, "time", TWEEN_TIME));
		iTween.MoveTo(_goRight.gameObject, iTween.Hash("x", 600, "time", TWEEN_TIME));
		
		if(_IsRadarChartOn) _goChart.SetActive(false);		
		else if(_IsStatsFrameOn) _goFrame.SetActive(false);
		
		_backFrame.TweenOut();
		return;
	}

	public override void Update()
	{
		if(null != _tank)
		{
			_tank.UpdateTank();
		}
	}
	
	public void SetFriend(Defines.STFriendDetail stFriend)
	{
		AppUI.SetText(_txtFriendName, stFriend.strName);
		StartCoroutine( coWait(stFriend) );		
		return;
	}
	
	/// <summary>
	/// Builds a fresh STTeamData from the same friend data for each slot. A skill ID of 0 or below
	/// clears that slot by passing null.
	/// </summary>
	IEnumerator coWait(Defines.STFriendDetail stFriend)
	{		
		for(int i=0; i<3; ++i)
		{			
			Defines.STTeamData stTeam = new Defines.STTeamData();
			stTeam.ForFriendDetail( stFriend );		
			
			_btnParts[i].RenewalParts((Defines.E_TANK_PARTS)i, stTeam);
			_btnUnit[i].RenewalUnits((Defines.E_UNIT_TYPE)(i+1), stTeam);			
		}

		if( stFriend.iSkillID1 > 0 )
		{
			SkillGroupData.Param skillData1 = SkillManager.instance.GetSkillGroupData( stFriend.iSkillID1 );
			AdjustSkillData(skillData1, 0);
		}
		else AdjustSkillData(null, 0);

		if( stFriend.iSkillID2 > 0 )
		{
			SkillGroupData.Param skillData2 = SkillManager.instance.GetSkillGroupData( stFriend.iSkillID2 );
			AdjustSkillData(skillData2, 1);
		}
		else AdjustSkillData(null, 1);

		_header.SetProperty(_tank);
		AdjustTeamHaganeWeight();	
		// The entry tween runs last, so the panels slide in already filled.
		TweenIn();
		yield return null;
	}	
	
	/// <summary>
	/// Load equals weapon weight plus top weight, and the remainder is leg capacity minus load,
	/// which is negative when overloaded. For example, weapon 30, top 20 and capacity 60 show "50",
	/// then "/60", then the tonnage label with 10 in the colored line.
	/// </summary>
	void AdjustTeamHaganeWeight()
	{
		int iTeamHaganeWeight = _tank._stWeaponData.iWeight + _tank._stTopData.iWeight;		
		int iTeamHaganeWeightCapa = _tank._stLegData.iWeightCapacity;		
		string strTonnage = TextManager.Get(2105, TextManager.E_TYPE.TEXT).strText;
		int iTeamHaganeWeightOffSet = iTeamHaganeWeightCapa - iTeamHaganeWeight;
		
		string sWeightView = string.Format("<size=23>{0}</size>\n/{1}\n<color=\"#79c8ff\">({2} {3})</color>", iTeamHaganeWeight, iTeamHaganeWeightCapa, strTonnage, iTeamHaganeWeightOffSet);		
		AppUI.SetText(_txtWeightView, sWeightView);
		return;
	}
	
	/// <summary>
	/// Only slots 0 and 1 hold buttons, so any other index hits a null or out-of-range element.
	/// </summary>
	public void AdjustSkillData(SkillGroupData.Param skillData, int iSkillSlotIdx, bool bSynchronization = false)
	{		
		_btnSkill[iSkillSlotIdx].RenewalSkill(skillData, bSynchronization);
		return;
	}
	
	/// <summary>
	/// Only drags that are mostly horizontal rotate the scene: a delta of (10, 3) lowers the
	/// turntable and tank yaw by 10, while (2, 5) changes nothing. The garage rotation is written
	/// back unchanged.
	/// </summary>
	public void OnDrag(BaseEventData eventData)
	{
		PointerEventData pointerEventData = (PointerEventData)eventData;
	    Transform tr = GameObject.Find("turntable").transform;
		Transform trGarage = GameObject.Find("garage").transform;		
		Transform trTank = GameObject.Find("TankPreview").transform;
	    Vector3 angle = tr.localRotation.eulerAngles;
		Vector3 anglGarage = trGarage.localRotation.eulerAngles;
		Vector3 angleTank = trTank.localRotation.eulerAngles;		
		float deltaX = Mathf.Abs( pointerEventData.delta.x );
		float deltaY = Mathf.Abs( pointerEventData.delta.y );

		if( deltaX > deltaY )
		{
    		angle.y -= pointerEventData.delta.x;			
    		angleTank.y -= pointerEventData.delta.x;
		}
		
	    tr.localRotation = Quaternion.Euler(angle);	
		trGarage.localRotation = Quaternion.Euler(anglGarage);		
		trTank.localRotation = Quaternion.Euler(angleTank);
		return;
	}
	
	/// <summary>
	/// Snaps the "Extention" panel by drag direction: rightward goes to x -269, leftward to x -491,
	/// and a zero delta does nothing.
	/// </summary>
	public void OnDragHandle(BaseEventData eventData)
	{
		PointerEventData pointerEventData = (PointerEventData)eventData;		
	    Transform tr = _goLeft.transform.FindChild("Extention");	    
		Vector3 pos = tr.localPosition;
		pos.x += pointerEventData.delta.x;

		if(0.0f < pointerEventData.delta.x)
		{
			iTween.MoveTo(tr.gameObject, iTween.Hash("x", -269.0f, "time", 0.2f));	
		}
		else if(0.0f > pointerEventData.delta.x)
		{
			iTween.MoveTo(tr.gameObject, iTween.Hash("x", -491.0f, "time", 0.2f));		
		}
	}
	
	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		Loading.ShowSpin();
		App.sceneManager.BackScene("SFriendDetail");
		return;
	}
	
	/// <summary>
	/// Four presses return the display to its starting state. Case 3 returns before the increment,
	/// so the counter stays at 0.
	/// </summary>
	public void OnClickDisplay()
	{
		switch(_iParameterButtonClickCount)
		{
			case 0:
				Defines.E_RADAR_CATEGORY eType = Defines.E_RADAR_CATEGORY.ORGANIZE_BASE;
				_IsRadarChartOn = true;
				// Removes any existing frame or chart first, so only one display exists at a time.
				if(null != _goFrame) Destroy(_goFrame);
				if(null != _goChart) Destroy(_goChart);
				_goChart = OrganizeRadarChart.InstantiatePrefab(_goRadarChart, gameObject);
				_RadarChart = _goChart.GetComponent<OrganizeRadarChart>();
				_RadarChart.InitRadar(eType, _tank);
				if(null != SOrganizeUnit._this) SOrganizeUnit._this.TweenScaleToCardFrame(false);
				break;
			case 1:
				StatsValuesMgr._IsSimpleAssessment = true;				
				Destroy(_goChart);			
				_IsRadarChartOn = false;
				_IsStatsFrameOn = true;
				StatsValuesMgr.SetGraphAllocation(8);
				_goFrame = OrganizeParameterFrame.InstantiatePrefab(_goParamFrame, gameObject);
				_ParamFrame = _goFrame.GetComponent<OrganizeParameterFrame>();
				_ParamFrame.InitParameterFrame(_tank, Defines.E_PARTS_PURPOSE.ENTIRE);
				if(null != SOrganizeUnit._this) SOrganizeUnit._this.TweenScaleToCardFrame(true);
				// Arrows show when either organize scene instance exists, and are hidden
				// otherwise.
				if(null != SOrganizeUnit._this || null != SOrganizeParts._this) StatsValuesMgr.Set_ActiveArrow(true);
				else if(null == SOrganizeParts._this && null == SOrganizeUnit._this) StatsValuesMgr.Set_ActiveArrow(false);
				break;
			case 2:
				const int iCHANGE_PARAMETER = 11;
				StatsValuesMgr.SetGraphAllocation(iCHANGE_PARAMETER);				
				StatsValuesMgr._IsSimpleAssessment = false;					
				Destroy(_goFrame);
				Destroy(_ParamFrame);
				// Destroy takes effect at frame end, so rebuilding waits in coWaitToDestory until
				// the old frame is gone.
				StartCoroutine(coWaitToDestory(_goFrame));
				break;
			case 3:
				Destroy(_goFrame);
				_IsStatsFrameOn = false;
				_iParameterButtonClickCount = 0;
				if(null != SOrganizeUnit._this) SOrganizeUnit._this.TweenScaleToCardFrame(true);
				return;
			default: break;
		}
		_iParameterButtonClickCount++;
	}
	
	/// <summary>
	/// Uses Unity's null check on destroyed objects and stops polling as soon as either the frame
	/// or its component reports destroyed, then builds the detailed frame.
	/// </summary>
	IEnumerator coWaitToDestory(GameObject go)
	{
		while(go != null && _ParamFrame != null)
		{
			yield return new WaitForSeconds(TWEEN_DELAY);	
		}
		
		_IsRadarChartOn = false;
		_IsStatsFrameOn = true;
		_goFrame = OrganizeParameterFrame.InstantiatePrefab(_goParamFrame, gameObject);
		_ParamFrame = _goFrame.GetComponent<OrganizeParameterFrame>();
		_ParamFrame.InitParameterFrame(_tank, Defines.E_PARTS_PURPOSE.ENTIRE);
		if(null != SOrganizeUnit._this) SOrganizeUnit._this.TweenScaleToCardFrame(true);
		if(null != SOrganizeUnit._this || null != SOrganizeParts._this) StatsValuesMgr.Set_ActiveArrow(true);
		else if(null == SOrganizeParts._this && null == SOrganizeUnit._this) StatsValuesMgr.Set_ActiveArrow(false);		
		yield return null;		
	}
}
