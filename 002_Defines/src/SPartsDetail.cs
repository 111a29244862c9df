/*
 * Shows a detail screen for one tank part: a 3D preview on a turntable, its weight, a lock toggle,
 * an optional scrap button and a cycling radar-chart / parameter-frame display. PreStart unpacks
 * the part, type, texture id and serial, loads prefabs and starts coStart. coStart adds a
 * letterbox entry to the right panel's list, builds a preview tank (or a full virtual tank for
 * sets), loads the part model through coCreateModel or coCreateWeaponModel, then tweens the panels
 * in. _IsCompleteCreateModel is shared state: back navigation waits on it so the screen is not
 * torn down while a model is still loading. Lock changes round-trip through a request and
 * ResPartsLock.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class SPartsDetail : NUIBaseScene
{
	/// <summary>
	/// Static handle to the latest instance, assigned in Awake before base.Awake runs.
	/// </summary>
	public static SPartsDetail _this;
	public GameObject _goLeft;
	public GameObject _goRight;
	public GameObject _goBlack;
	public ScrollRect _scrollRect;
	public RectTransform _rtContent;
	public Button _btnLock;
	public Button _btnDestory;
	
	/// <summary>
	/// Transforms rotated by OnDragAtTank; resolved in Awake and resolved again near the end of
	/// coStart.
	/// </summary>
	Transform _transTurnTable;
	Transform _transGarage;
	Transform _transTank;

	/// <summary>
	/// Comes from PreStart's second parameter and picks which slot gets real data in
	/// coLoadPreviewTank, while _ePartsType is set in coStart from the TankParts struct and drives
	/// model loading.
	/// </summary>
	Defines.E_PARTS_TYPE _eType;

	GameObject 			_goLetterBox;
	/// <summary>
	/// Each letterbox instantiated by coStart is added here.
	/// </summary>
	List<GameObject>	_listLetterBox;
	[HideInInspector]
	public List<int>	_listPartyId;

	[HideInInspector]
	public int _iPartsId;
	[HideInInspector]
	public Defines.E_PARTS_TYPE _ePartsType;

	public GameObject _goModel;

	[HideInInspector]
	public Tank _tank;

	/// <summary>
	/// Filled by coLoadPreviewTank; coStart reads the weight of the matching row, which works
	/// because that coroutine sets them before its only yield.
	/// </summary>
	TankWeaponData.Param _stWeapon;
	TankTopData.Param _stTop;
	TankLegData.Param _stLeg;

	/// <summary>
	/// _iTextureId selects texture and material names from the part row; _lPartsSn looks up the
	/// owned part for its lock state, and a value of zero or below makes the lock handlers log an
	/// error instead.
	/// </summary>
	int		_iTextureId;
	long	_lPartsSn;

	/// <summary>
	/// Records that this screen hid the "Tanks" object, so coBackScene re-enables it only in that
	/// case.
	/// </summary>
	bool		_bParentTankDisable = false;
	GameObject	_goParentTank;

	/// <summary>
	/// Live parameter-frame and radar-chart instances; OnClickDisplay destroys and recreates them
	/// as its click count advances.
	/// </summary>
	public GameObject	_goFrame;
	public GameObject	_goChart;
	/// <summary>
	/// Prefabs loaded from Resources in PreStart; _ParamFrame and _RadarChart first point at the
	/// prefab components and are later reassigned to the instantiated ones.
	/// </summary>
	GameObject	_goParamFrame;
	GameObject	_goRadarChart;
	public OrganizeParameterFrame	_ParamFrame;
	public OrganizeRadarChart		_RadarChart;

	[HideInInspector]
	public bool _IsStatsFrameOn = false;
	[HideInInspector]
	public bool _IsRadarChartOn = false;
	/// <summary>
	/// Step of OnClickDisplay's cycle, 0 to 3; step 3 resets it to 0.
	/// </summary>
	public int	_iParameterButtonClickCount = 0;
	
	public OrganizePartsTopBar	_topBar;

	public Image	_imgLock;
	public Text		_textDisplay;
	public Text		_txtDestory;

	/// <summary>
	/// False while a part model is loading; coBackScene polls it before leaving the screen.
	/// </summary>
	bool _IsCompleteCreateModel = false;

	/// <summary>
	/// Set from SPartsDestruction's return parameter; when true, back navigation leaves this screen
	/// instead of only closing the destruction sub scene.
	/// </summary>
	bool _IsDevelopDestruction = false;

	public override bool OnPreDestroy ()
	{
		base.OnPreDestroy ();
		return true;
	}

	protected override void Awake ()
	{
		_this = this;
		base.Awake();
		_listLetterBox = new List<GameObject>();
		
		// Panels start at fixed x offsets; TweenIn moves both to x = 0 and coTweenOut moves them
		// to -223 and 510.
		Vector3 v3Left = _goLeft.transform.localPosition;
		v3Left.x = -245;
		_goLeft.transform.localPosition = v3Left;
		
		Vector3 v3Right = _goRight.transform.localPosition;
		v3Right.x = 500;
		_goRight.transform.localPosition = v3Right;

		// The field is private and unserialized, so it is null on the first Awake and the lookup
		// runs; the paths must match the DetailTank hierarchy.
		if ( null == _transTurnTable )
		{
			_transGarage = transform.FindChild( "DetailTank/garage" );
			_transTurnTable = _transGarage.FindChild( "turntable" );
			_transTank = transform.FindChild( "DetailTank/TankPreview" );
		}
	}

	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);
		// Only a return from SPartsDestruction is handled; any other previous scene runs just the
		// base logic.
		switch(strLastScene)
		{
		case "SPartsDestruction":
			// 부품 고철화후 돌아왔을때 남아 있는 부품이 없다면
			if( aParam.Length > 0 )
			{
				// With no parameter the flag keeps its previous value.
				_IsDevelopDestruction = (bool)aParam[ 0 ];
			}
			if( _IsDevelopDestruction == true )
			{
				// With the flag set, OnClickBack takes the coBackScene path and leaves; otherwise
				// both panels slide back in after the left one was moved out by OnClickDestory.
				OnClickBack( false );
			}
			else
			{
				TweenIn();
			}
			break;
		}
	}
	public override void PreStart(object[] aoParam)
	{
		// Opened under SDevelop but not DevelopPartsDetroy: a leftover object named "parts" from
		// an earlier model is destroyed, the scrap button is shown and the lock button is moved to
		// y = -100, with NaN passed for the other two axes.
		if ( null != SDevelop._this &&
			null == DevelopPartsDetroy._this )
		{
			GameObject goParts = GameObject.Find( "parts" );

			if ( null != goParts )
			{
				"Parts ReDestory".LogRed();
				Destroy( goParts );
			}

			_btnDestory.gameObject.SetActive(true);
			AppUI.SetLocalPosition( _btnLock.transform, float.NaN, -100, float.NaN );
		}

		// Expected layout: [0] TankParts, [1] part type as a boxed int, [2] texture id as int, [3]
		// serial as a boxed long; other types or fewer than four entries make these casts or
		// indexes throw.
		if( aoParam != null )
		{
			Defines.TankParts stParts = (Defines.TankParts)aoParam[0];
			_eType = (Defines.E_PARTS_TYPE)(int)aoParam[1];
			_iTextureId = (int)aoParam[2];
			_lPartsSn = (long)aoParam[3];

			_goParamFrame = (GameObject)Resources.Load("Prefab/Scene/SOrganize/OrganizeParameterFrame");		
			_goRadarChart = (GameObject)Resources.Load("Prefab/Scene/SOrganize/OrganizeRadarChart");
			_ParamFrame = _goParamFrame.GetComponent<OrganizeParameterFrame>();
			_RadarChart = _goRadarChart.GetComponent<OrganizeRadarChart>();

			_goLetterBox = (GameObject)Resources.Load("Prefab/Scene/SPartsDetail/letterbox");

			// While SGallery or SFriendDetail exists the lock icon is hidden.
			if( null != SGallery._this || null != SFriendDetail._this )
			{
				_imgLock.gameObject.SetActive( false );
			}

			// With a null aoParam nothing is loaded and the screen never tweens in.
			StartCoroutine(coStart(stParts));
		}
	}

	/// <summary>
	/// Builds the screen in order: letterbox, texts, lock icon, tank, weight and part model, top
	/// bar, then TweenIn.
	/// </summary>
	IEnumerator coStart(Defines.TankParts stParts)
	{
		_IsCompleteCreateModel = false;
		// Under SDevelop the object named Camera3D_Model is deactivated; nothing in this class
		// turns it back on.
		if ( null != SDevelop._this )
		{
			GameObject	goCameraModel = GameObject.Find("Camera3D_Model");
			if ( null != goCameraModel )
			{
				goCameraModel.SetActive(false);
			}
		}

		GameObject		goLetter = Instantiate(_goLetterBox) as GameObject;
		letterbox letter1px = goLetter.GetComponent<letterbox>();

		// Uses the static _this, which Awake has already pointed at this instance.
		letter1px.transform.SetParent(
			_this._goRight.transform.FindChild("frame/List/Viewport/Content")
			);

		_topBar.Init();

		letter1px.Init(stParts.ePartsType, stParts.iId);
		_listLetterBox.Add(goLetter);

		// Polls every TWEEN_DELAY seconds until the letterbox reports its position is set.
		while( false == letter1px._bPositionSetComplete )
		{
			yield return new WaitForSeconds(TWEEN_DELAY);
		}

		// 누르면 잠금상태가 되는 UI임. 잠긴 부품은 성능관리, 합성에 사용할 수 없도록.
		AppUI.SetText( _imgLock.transform.GetChild(0).GetComponent<Text>(), TextManager.Get(25011, TextManager.E_TYPE.TEXT) );

		// 상단 표시글.
		AppUI.SetText( _textDisplay, TextManager.Get(2104, TextManager.E_TYPE.TEXT) );

		AppUI.SetText( _txtDestory, TextManager.Get( 112, TextManager.E_TYPE.TEXT ) );

		_ePartsType = stParts.ePartsType;
		_iPartsId = stParts.iId;

		// A serial with no owned-part record leaves the lock icon as it is.
		Defines.STPartsData stPart = SharedData.tableMyParts.Find(_lPartsSn);
		if( stPart != null )
		{
			SetImageLock(stPart.bLock);
		}

		// StartCoroutine runs the loader up to its first yield at once, so _tank and the part rows
		// are assigned by the time this returns.
		CreateNewTank(stParts);

		// Single parts wait until the tank exposes a skill perk; the wait relies on _tank having
		// been set by the loader above.
		if( stParts.ePartsType != Defines.E_PARTS_TYPE.SET )
		{
			while( null == _tank.GetSkillPerk() )
			{
				yield return new WaitForEndOfFrame();
			}
		}

		Text txtWeight = _goLeft.transform.FindChild("NumFrame/Text").GetComponent<Text>();
		Text txtWeightCount = _goLeft.transform.FindChild("NumFrame/TextNum").GetComponent<Text>();

		AppUI.SetText(txtWeight, TextManager.Get(111, TextManager.E_TYPE.TEXT));

		switch (_ePartsType)
		{
		case Defines.E_PARTS_TYPE.WEAPON:
		{
			// Weapons use their own loader, which also handles paired left and right models.
			StartCoroutine(coCreateWeaponModel(_iPartsId));

			AppUI.SetText(txtWeightCount, _stWeapon.iWeight.ToString(), -1);
			break;
		}
		case Defines.E_PARTS_TYPE.TOP:
		{
			StartCoroutine(coCreateModel(_iPartsId, _ePartsType));

			AppUI.SetText(txtWeightCount, _stTop.iWeight.ToString(), -1);
			break;
		}
		case Defines.E_PARTS_TYPE.LEG:
		{
			StartCoroutine(coCreateModel(_iPartsId, _ePartsType));

			AppUI.SetText(txtWeightCount, _stLeg.iWeight.ToString(), -1);
			break;
		}
		case Defines.E_PARTS_TYPE.SET:
		{
			// A set shows weapon weight plus top weight, e.g. 30 and 50 show 80; the leg id is
			// fetched but not counted, and no separate model is loaded, so the model flag is set
			// at once.
			int iWeaponId = 0;
			int iTopId = 0;
			int iLegId = 0;
			TeamDatabase.GetTankPartsID_From_Set(ref iWeaponId, ref iTopId, ref iLegId, stParts.iId);
			TankWeaponData.Param stTempWeapon = TeamDatabase.GetTankWeaponData(iWeaponId);
			TankTopData.Param stTempTop = TeamDatabase.GetTankTopData(iTopId);
			int iTotalWeight = stTempWeapon.iWeight + stTempTop.iWeight;

			AppUI.SetText(txtWeightCount, iTotalWeight.ToString(), -1);

			_IsCompleteCreateModel = true;
			break;
		}
		}

		_topBar.Set( _ePartsType, _iPartsId);

		// Re-resolves the rotation transforms under DetailTank with the same paths Awake uses.
		Transform trTanks = transform.FindChild("DetailTank");
		_transGarage = trTanks.FindChild( "garage" );
		_transTurnTable = _transGarage.FindChild( "turntable" );
		_transTank = trTanks.FindChild( "TankPreview" );

		TweenIn();
		yield return null;
	}
	
	/// <summary>
	/// Ticks the tank every frame once one exists; base.Update is not called.
	/// </summary>
	public override void Update()
	{
		if( null != _tank )
		{
			_tank.UpdateTank();
		}
	}

	/// <summary>
	/// Single parts reuse the scene's shared preview tank; a set gets a full tank built from a
	/// virtual team. Unknown types reach the preview path through default.
	/// </summary>
	public void	CreateNewTank(Defines.TankParts stParts)
	{
		switch( stParts.ePartsType )
		{
		case Defines.E_PARTS_TYPE.WEAPON:
		case Defines.E_PARTS_TYPE.TOP:
		case Defines.E_PARTS_TYPE.LEG:
		default:
		{
			StartCoroutine( coLoadPreviewTank( stParts ) );
			break;
		}
		case Defines.E_PARTS_TYPE.SET:
		{
			StartCoroutine( coLoadTank( stParts ) );
			break;
		}
		}
	}

	/// <summary>
	/// Adds a Tank component to TankPreview and feeds it a virtual team made of the set's three
	/// part ids and the unit serials of the first team in the first party, then waits until parts
	/// stop changing and the camera target node exists.
	/// </summary>
	IEnumerator coLoadTank( Defines.TankParts stParts )
	{
		// Hides the main "Tanks" object and moves Camera3D to (11, -60, 85); the flag lets
		// coBackScene restore the object.
		_goParentTank = GameObject.Find( "Tanks" );
		if ( null != _goParentTank )
		{
			_goParentTank.SetActive( false );
			_bParentTankDisable = true;

			Camera	camera3d = transform.FindChild( "DetailTank/Camera3D" ).GetComponent<Camera>();
			AppUI.SetLocalPosition(camera3d.transform, 11, -60, 85);
		}

		GameObject goTank = transform.FindChild( "DetailTank/TankPreview" ).gameObject;
		_tank = goTank.AddComponent<Tank>();

		// 부족한 값은 기존 값 사용할꼬야.
		Defines.STTeamData stOriginTeam = SharedData.FindTeam( SharedData.listMyParty[0].alTeamSn[0] );
		Defines.STTeamData stVirtualTeam = new Defines.STTeamData();
		int iWeaponId = 0;
		int iTopId = 0;
		int iLegId = 0;
		TeamDatabase.GetTankPartsID_From_Set(ref iWeaponId, ref iTopId, ref iLegId, stParts.iId);

		stVirtualTeam.iPartsWeaponId	= iWeaponId;
		stVirtualTeam.iPartsTopId		= iTopId;
		stVirtualTeam.iPartsLegId		= iLegId;
		stVirtualTeam.lUnitCommanderSn	= stOriginTeam.lUnitCommanderSn;
		stVirtualTeam.lUnitAttackerSn   = stOriginTeam.lUnitAttackerSn;
		stVirtualTeam.lUnitDriverSn     = stOriginTeam.lUnitDriverSn;
		
		_tank.NewTeamSetParam(new object[] { Defines.E_TANK_SIDE.PREVIEW, null, stVirtualTeam });

		while( _tank.IsChangingParts() ||
			null == _tank._goNodeCameraTarget )
		{
			yield return new WaitForEndOfFrame();
		}

		yield return null;
	}

	/// <summary>
	/// Fills the chosen slot with the real part and the other two with the DUMMY_ID constants, e.g.
	/// a TOP part gives ChangeAll(WEAPON_DUMMY_ID, topId, LEG_DUMMY_ID, 0, 0, 0). Needs a scene
	/// object named PreviewTank; a SET type sets no rows here.
	/// </summary>
	IEnumerator coLoadPreviewTank( Defines.TankParts stParts )
	{
		_goParentTank = GameObject.Find( "Tanks" );

		PreviewTank tankPreview = GameObject.Find( "PreviewTank" ).GetComponent<PreviewTank>();
		_tank = tankPreview.GetPreviewTank();
		if ( null != _goParentTank )
		{
			_goParentTank.SetActive( false );
			_bParentTankDisable = true;

			Camera	camera3d = transform.FindChild( "DetailTank/Camera3D" ).GetComponent<Camera>();
			AppUI.SetLocalPosition(camera3d.transform, 11, -60, 85);
		}

		if (null != _tank)
		{
			switch (_eType)
			{
			case Defines.E_PARTS_TYPE.WEAPON:
			{
				_stWeapon = TeamDatabase.GetTankWeaponData(stParts.iId);
				_stTop = TeamDatabase.GetTankTopData(Defines.Define.TOP_DUMMY_ID);
				_stLeg = TeamDatabase.GetTankLegData(Defines.Define.LEG_DUMMY_ID);

				_tank.ChangeAll(_stWeapon.iId, Defines.Define.TOP_DUMMY_ID, Defines.Define.LEG_DUMMY_ID, 0, 0, 0);
				break;
			}
			case Defines.E_PARTS_TYPE.TOP:
			{
				_stWeapon = TeamDatabase.GetTankWeaponData(Defines.Define.WEAPON_DUMMY_ID);
				_stTop = TeamDatabase.GetTankTopData(stParts.iId);
				_stLeg = TeamDatabase.GetTankLegData(Defines.Define.LEG_DUMMY_ID);

				_tank.ChangeAll(Defines.Define.WEAPON_DUMMY_ID, _stTop.iId, Defines.Define.LEG_DUMMY_ID, 0, 0, 0);
				break;
			}
			case Defines.E_PARTS_TYPE.LEG:
			{
				_stWeapon = TeamDatabase.GetTankWeaponData(Defines.Define.WEAPON_DUMMY_ID);
				_stTop = TeamDatabase.GetTankTopData(Defines.Define.TOP_DUMMY_ID);
				_stLeg = TeamDatabase.GetTankLegData(stParts.iId);

				_tank.ChangeAll(Defines.Define.WEAPON_DUMMY_ID, Defines.Define.TOP_DUMMY_ID, _stLeg.iId, 0, 0, 0);
				break;
			}
			}

		}
		yield return null;
	}

	/// <summary>
	/// Only the icon sprite changes; the lock text is set once in coStart.
	/// </summary>
	void SetImageLock(bool bLock)
	{
		if( bLock )
			AppUI.SetImage( _imgLock , "img/common/icon_locked" , false );
		else
			AppUI.SetImage( _imgLock, "img/common/icon_unlocked", false );
	}

	/// <summary>
	/// Slides panels out over TWEEN_TIME, then plays the back sound. A full exit calls BackScene
	/// and destroys this object; left-only mode, used when the destruction sub scene opens, just
	/// hides the spinner and keeps this screen alive underneath.
	/// </summary>
	IEnumerator coTweenOut(bool IsOnlyLeft = false)
	{
		if( IsOnlyLeft == false )
		{
			iTween.MoveTo(_goLeft, iTween.Hash("x", -223, "time", TWEEN_TIME));
			iTween.MoveTo(_goRight, iTween.Hash("x", 510, "time", TWEEN_TIME));
		}
		else
		{
			iTween.MoveTo(_goLeft, iTween.Hash("x", -223, "time", TWEEN_TIME));
		}

		yield return new WaitForSeconds(TWEEN_TIME);

		SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_tap_back );

		if( IsOnlyLeft == false )
		{
			App.sceneManager.BackScene("SPartsDetail");
			Destroy(this.gameObject);
		}
		else
		{
			Loading.HideSpin(false);
		}
		yield return null;
	}

	/// <summary>
	/// Horizontal-dominant drags turn turntable and tank about y by minus the x delta, e.g. delta
	/// (12, 3) turns both by -12 degrees; vertical-dominant drags change nothing, and the garage
	/// rotation is written back unchanged. The cast requires pointer events.
	/// </summary>
	public void OnDragAtTank(BaseEventData eventData)
	{
		PointerEventData pointerEventData = (PointerEventData)eventData;

		Vector3 eulerTurnTable =	_transTurnTable.localRotation.eulerAngles;
		Vector3 eulerGarage =		_transGarage.localRotation.eulerAngles;
		Vector3 eulerTank =			_transTank.localRotation.eulerAngles;

		float	fX = Mathf.Abs( pointerEventData.delta.x );
		float	fY = Mathf.Abs( pointerEventData.delta.y );

		// 드래그는 모델 회전시키기
		if( fX > fY )
		{
			eulerTurnTable.y -= pointerEventData.delta.x;
			eulerTank.y -= pointerEventData.delta.x;
		}

		_transTurnTable.localRotation =	Quaternion.Euler( eulerTurnTable );
		_transGarage.localRotation =	Quaternion.Euler( eulerGarage );
		_transTank.localRotation =		Quaternion.Euler( eulerTank );
	}

	void TweenIn()
	{
		iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME));
		iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME));

		// Invoke looks the method up by name, so this string must match OnCompleteTweenIn.
		Invoke("OnCompleteTweenIn", TWEEN_TIME);
	}

	void	OnCompleteTweenIn()
	{
		Loading.HideSpin(false);
	}

	/// <summary>
	/// Loads the part bundle from persistentDataPath/model, falling back to a default bundle with a
	/// popup on error, then optional material and texture bundles from model/mat, parents the
	/// instance under TankPreview, applies them and positions it.
	/// </summary>
	IEnumerator coCreateModel(int iPartsId, Defines.E_PARTS_TYPE ePartsType)
	{
		string strPart = null;

		string strTexture = string.Empty;
		string strMaterial = string.Empty;

		Material newMaterial = null;
		Texture2D newTexture = null;

		switch (ePartsType)
		{
		case Defines.E_PARTS_TYPE.WEAPON:
		{
			TankWeaponData.Param stWeaponData = TeamDatabase.GetTankWeaponData(iPartsId);
			strPart = stWeaponData.strFileName;
			
			strTexture = stWeaponData.GetTextureName(_iTextureId);
			strMaterial = stWeaponData.GetMaterialName(_iTextureId);
			break;
		}
		case Defines.E_PARTS_TYPE.TOP:
		{
			TankTopData.Param stTopData = TeamDatabase.GetTankTopData(iPartsId);
			strPart = stTopData.strFileName;
			
			strTexture = stTopData.GetTextureName(_iTextureId);
			strMaterial = stTopData.GetMaterialName(_iTextureId);
			break;
		}
		case Defines.E_PARTS_TYPE.LEG:
		{
			TankLegData.Param	stLegData = TeamDatabase.GetTankLegData(iPartsId);
			strPart = stLegData.strFileName;
			
			strTexture = stLegData.GetTextureName(_iTextureId);
			strMaterial = stLegData.GetMaterialName(_iTextureId);
			break;
		}
		}

		string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart , App.GetOS());
		WWW www = WWWManager.WWW(strPath);

		while(!www.isDone)
		{
			yield return null;
		}

		GameObject preParts = null;
		// The fallback runs only when the request reports an error.
		if (string.IsNullOrEmpty(www.error))
		{
			preParts = WWWManager.AssetbundleLoad(www, strPart);
		}

		else
		{
			Debug.Log(www.error);

			if (preParts == null)
			{
				Popup.InstantiatePopup(App.sceneManager.GetCurrentScene(), strPart + " is Not Found", 760, 460, true, Defines.E_POPUP.YES);

				switch (ePartsType)
				{
				case Defines.E_PARTS_TYPE.WEAPON:
				{
					strPart = "weapon_0001";
					break;
				}
				case Defines.E_PARTS_TYPE.TOP:
				{
					strPart = "top_0001";
					break;
				}
				case Defines.E_PARTS_TYPE.LEG:
				{
					strPart = "leg_0001";
					break;
				}
				}

				strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart , App.GetOS());
				www = WWWManager.WWW(strPath);

				while (!www.isDone)
				{
					yield return null;
				}

				preParts = WWWManager.AssetbundleLoad(www, strPart);
			}
		}

		
		_goModel = Instantiate(preParts) as GameObject;
		_goModel.name = "parts";
		_goModel.transform.SetParent(_transTank);

		// An empty material or texture name skips that load, and a failed load leaves it null so
		// the renderers keep what they have.
		if (strMaterial.Length > 0)
		{
			strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strMaterial , App.GetOS());
			www = WWWManager.WWW(strPath);

			while (!www.isDone)
			{
				yield return null;
			}

			if (string.IsNullOrEmpty(www.error))
			{
				newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
			}
		}

		if (strTexture.Length > 0)
		{
			strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strTexture , App.GetOS());
			www = WWWManager.WWW(strPath);

			while (!www.isDone)
			{
				yield return null;
			}

			if (string.IsNullOrEmpty(www.error))
			{
				newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
			}
		}

		// The texture goes onto each renderer's material first, then the new material replaces
		// that material, so when both loaded the material wins.
		Renderer[] listRenderer = _goModel.GetComponentsInChildren<Renderer>();

		for(int i = 0; i < listRenderer.Length; ++i)
		{
			if (null != newTexture)
			{
				listRenderer[i].material.mainTexture = newTexture;
			}

			if (null != newMaterial)
			{
				listRenderer[i].material = newMaterial;
			}
		}

		// Weapon and top models are measured after a frame and lifted so local y is 1 - minY, e.g.
		// minY -0.3 gives 1.3; minY is the last renderer's value and fHeight is only logged. Legs
		// stay at the origin.
		switch (ePartsType)
		{
		case Defines.E_PARTS_TYPE.WEAPON:
		case Defines.E_PARTS_TYPE.TOP:
		{
			yield return new WaitForEndOfFrame();

			float fWorldBoundsMinY = 0.0f;
			float fHeight = 0.0f;
			Renderer[] renderer = _goModel.GetComponentsInChildren<Renderer>();
			for(int i = 0; i < renderer.Length; ++i)
			{
				Bounds worldBounds = AABBViewer.CalculateBoundingBox(renderer[i].gameObject);

				fWorldBoundsMinY = worldBounds.min.y;
				
				string.Format("{0}  {1}  {2}  {3}", renderer[i].gameObject.name, worldBounds.size.y, worldBounds.center.y, worldBounds.min.y).LogGreen();
				
				fHeight = Mathf.Max(fHeight, worldBounds.size.y);
			}

			fHeight.LogCyan();

			AppUI.SetLocalPosition( _goModel.transform, 0, 1 - fWorldBoundsMinY, 0 );
			AppUI.SetLocalRotation(_goModel.transform, 0, 0, 0);
			break;
		}
		case Defines.E_PARTS_TYPE.LEG:
		{
			AppUI.SetLocalPosition( _goModel.transform, 0, 0, 0 );
			break;
		}
		}

		AppUI.SetLocalRotation(_goModel.transform, 0, 0, 0);

		_IsCompleteCreateModel = true;
		yield return null;
	}

	/// <summary>
	/// Names starting with "w2" are split into left and right bundles by inserting l or r at index
	/// 2, e.g. w2_0010 gives w2l_0010 and w2r_0010; the right model is parented under the left so
	/// both form one "parts" object. Other names load one bundle.
	/// </summary>
	IEnumerator coCreateWeaponModel(int iPartsId)
	{
		Texture2D newTexture = null;
		Material newMaterial = null;

		TankWeaponData.Param stWeaponData = TeamDatabase.GetTankWeaponData(iPartsId);
		string strPart = stWeaponData.strFileName;

		string strTexture = stWeaponData.GetTextureName(_iTextureId);
		string strMaterial = stWeaponData.GetMaterialName(_iTextureId);

		if( strPart.StartsWith( "w2" ) == false )
		{
			string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
			WWW www = WWWManager.WWW(strPath);
			
			while(!www.isDone)
			{
				yield return null;
			}

			GameObject preWep = null;
			if (string.IsNullOrEmpty(www.error))
			{
				preWep = WWWManager.AssetbundleLoad(www, strPart);
			}
			else
			{
				Debug.Log(www.error);

				if (preWep == null)
				{
					// This fallback shows no popup, unlike the w2 branch and coCreateModel.
					strPart = "w1_0001";

					strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath , strPart , App.GetOS());
					www = WWWManager.WWW(strPath);
					
					while(!www.isDone)
					{
						yield return null;
					}

					preWep = WWWManager.AssetbundleLoad(www, strPart);
				}
			}
			
			if (strMaterial.Length > 0)
			{
				strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath , strMaterial , App.GetOS());
				www = WWWManager.WWW(strPath);

				while(!www.isDone)
				{
					yield return null;
				}

				if (string.IsNullOrEmpty(www.error))
				{
					newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
				}
			}

			if (strTexture.Length > 0)
			{
				strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath , strTexture , App.GetOS());
				www = WWWManager.WWW(strPath);

				while(!www.isDone)
				{
					yield return null;
				}

				if (string.IsNullOrEmpty(www.error))
				{
					newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
				}
			}

			_goModel = Instantiate(preWep) as GameObject;
			_goModel.name = "parts";
			_goModel.transform.SetParent(_transTank);

			Renderer[] listRenderer = _goModel.GetComponentsInChildren<Renderer>();

			for(int i = 0; i < listRenderer.Length; ++i)
			{
				if (null != newTexture)
				{
					listRenderer[i].material.mainTexture = newTexture;
				}

				if (null != newMaterial)
				{
					listRenderer[i].material = newMaterial;
				}
			}
		}

		else
		{
			string	filename1 = strPart.Insert( 2, "l" );
			string	filename2 = strPart.Insert( 2, "r" );

			string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename1, App.GetOS());
			WWW www = WWWManager.WWW(strPath);
			
			while(!www.isDone)
			{
				yield return null;
			}

			GameObject		preWep1 = null;
			if (string.IsNullOrEmpty(www.error))
			{
				preWep1 = WWWManager.AssetbundleLoad(www, filename1);
			}
			else
			{
				Debug.Log(www.error);

				if (preWep1 == null)
				{
					Popup.InstantiatePopup(App.sceneManager.GetCurrentScene(), filename1 + " is Not Found", 760, 460, true, Defines.E_POPUP.YES);

					filename1 = "w2l_0002";

					strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath , filename1 , App.GetOS());
					www = WWWManager.WWW(strPath);
					
					while(!www.isDone)
					{
						yield return null;
					}

					preWep1 = WWWManager.AssetbundleLoad(www, filename1);
				}
			}

			string strPath2 = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath , filename2 , App.GetOS());
			WWW www2 = WWWManager.WWW(strPath2);

			while(!www2.isDone)
			{
				yield return null;
			}

			GameObject preWep2 = null;
			if (string.IsNullOrEmpty(www2.error))
			{
				preWep2 = WWWManager.AssetbundleLoad(www2, filename2);
			}
			else
			{
				Debug.Log(www2.error);
				
				if (preWep2 == null)
				{
					Popup.InstantiatePopup(App.sceneManager.GetCurrentScene(), filename2 + " is Not Found", 760, 460, true, Defines.E_POPUP.YES);

					filename2 = "w2r_0002";
					
					strPath2 = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath , filename2 , App.GetOS());
					www2 = WWWManager.WWW(strPath2);
					
					while(!www2.isDone)
					{
						yield return null;
					}

					preWep2 = WWWManager.AssetbundleLoad(www2, filename2);
				}
			}

			if (strMaterial.Length > 0)
			{
				strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath , strMaterial , App.GetOS());
				www = WWWManager.WWW(strPath);

				while(!www.isDone)
				{
					yield return null;
				}

				if (string.IsNullOrEmpty(www.error))
				{
					newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
				}
			}

			if (strTexture.Length > 0)
			{
				strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath , strTexture , App.GetOS());
				www = WWWManager.WWW(strPath);

				while(!www.isDone)
				{
					yield return null;
				}

				if (string.IsNullOrEmpty(www.error))
				{
					newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
				}
			}

			// Both halves are instantiated at the origin with identity rotation before parenting,
			// so their relative placement comes from the bundles.
			_goModel = Instantiate(preWep1, Vector3.zero, Quaternion.identity) as GameObject;
			GameObject		goW2 = Instantiate(preWep2, Vector3.zero, Quaternion.identity) as GameObject;
			_goModel.name = "parts";
			_goModel.transform.SetParent(_transTank);
			goW2.transform.SetParent(_goModel.transform);

			Renderer[] listRenderer = _goModel.GetComponentsInChildren<Renderer>();

			for(int i = 0; i < listRenderer.Length; ++i)
			{
				if (null != newTexture)
				{
					listRenderer[i].material.mainTexture = newTexture;
				}

				if (null != newMaterial)
				{
					listRenderer[i].material = newMaterial;
				}
			}

		}

		yield return new WaitForEndOfFrame();

		// Polls at end of frame until the model has at least one Renderer, and only then measures
		// bounds.
		Renderer[] renderer = null;
		do
		{
			renderer = _goModel.GetComponentsInChildren<Renderer>();
			yield return new WaitForEndOfFrame();
		} while(0 == renderer.Length);		// 가끔 Renderer를 못 찾는 버그가??!
		
		float	fWorldBoundsMinY = 0.0f;
		float	fHeight = 0.0f;
		for(int i = 0; i < renderer.Length; ++i)
		{
			Bounds worldBounds = AABBViewer.CalculateBoundingBox(renderer[i].gameObject);
			fWorldBoundsMinY = worldBounds.min.y;
			
			string.Format("{0}  {1}  {2}  {3}", renderer[i].gameObject.name, worldBounds.size.y, worldBounds.center.y, worldBounds.min.y).LogGreen();
			
			fHeight = Mathf.Max(fHeight, worldBounds.size.y);
		}

		fHeight.LogCyan();

		// Same placement as coCreateModel: the last measured renderer's bottom moves to local y =
		// 1.
		AppUI.SetLocalPosition(_goModel.transform, 0, 1 - fWorldBoundsMinY, 0);
		AppUI.SetLocalRotation(_goModel.transform, 0, 0, 0);
		
		_IsCompleteCreateModel = true;
		yield return null;
	}

	public void OnClickDestory()
	{
		Loading.ShowSpin(false);

		// Opens SPartsDestruction as a sub scene over this one and slides only the left panel out;
		// ReturnStart later brings the panels back or leaves.
		App.sceneManager.AddSubScene( gameObject , "SPartsManage/SPartsDestruction" , true , false );

		// 왼쪽 메뉴만 사라진 후 쓰여진당!!

		StartCoroutine( coTweenOut( true ) );
	}

	// 잠그기
	public void OnClickLock()
	{
		// Requests the opposite of the stored lock flag; the record and icon change only when
		// ResPartsLock arrives, which also hides the spinner.
		Loading.ShowSpin(false);

		if( _lPartsSn > 0)
		{
			Defines.STPartsData stPart = SharedData.tableMyParts.Find(_lPartsSn);
			ProtoHandler._this.ReqPartsLock(_lPartsSn, !stPart.bLock);
		}
		else
		{
			Debug.LogError("Unable access!");
		}
	}

	// 보고 싶다는 버튼.
	public void OnClickDisplay()
	{
		// 왼쪽 버튼의 책장 넘기는 스크립트의 Play() 함수를 호출함!
		GameObject		goLeftButton = _goLeft.transform.FindChild( "btnDisplay" ).gameObject;
		Image			image = goLeftButton.GetComponent<Image>();
		LeafBookShelf	leafScript = goLeftButton.GetComponent<LeafBookShelf>();
		
		// The leaf animation is re-initialised with four frames from the named sprite set on every
		// click before it plays.
		leafScript.InitBookShelf( image, 4, "btn_view_ani1" , "organize" );
		leafScript.Play(0.12f, TWEEN_DELAY);

		// Cycle: 0 shows the radar chart, 1 swaps it for a parameter frame without a tank, 2
		// rebuilds the frame with _tank once the old one is gone, 3 removes the frame and resets
		// the count.
		switch( _iParameterButtonClickCount )
		{
		case 0:
		{
			Defines.E_RADAR_CATEGORY	eCategory = Defines.E_RADAR_CATEGORY.PARTS_MANAGER;
			
			_IsRadarChartOn = true;

			if( null != _goFrame )
			{
				Destroy( _goFrame );
			}
			if( null != _goChart )
			{
				Destroy( _goChart );
			}
			_goChart = OrganizeRadarChart.InstantiatePrefab( _goRadarChart, gameObject );

			_RadarChart = _goChart.GetComponent<OrganizeRadarChart>();
			_RadarChart.InitRadar( eCategory, null, null );

			if( null != SOrganizeUnit._this )
			{
				SOrganizeUnit._this.TweenScaleToCardFrame( false );
			}
		}
		break;
		case 1:
		{
			// Simple assessment is on for the tankless frame and switched off in step 2 before the
			// frame is rebuilt with _tank.
			StatsValuesMgr._IsSimpleAssessment = true;

			Destroy( _goChart );
			_IsRadarChartOn = false;
			_IsStatsFrameOn = true;
			_goFrame = OrganizeParameterFrame.InstantiatePrefab( _goParamFrame, gameObject );

			_ParamFrame = _goFrame.GetComponent<OrganizeParameterFrame>();
			_ParamFrame.InitParameterFrame( null, Defines.E_PARTS_PURPOSE.INFORMATION, null, false );
		}
		break;
		case 2:
		{
			StatsValuesMgr._IsSimpleAssessment = false;
			Destroy( _goFrame );

			// Destroy takes effect later, so coWaitDestory waits until the old frame is gone
			// before creating the new one.
			StartCoroutine( coWaitDestory( _goFrame ) );
		}
		break;
		case 3:
		{
			Destroy( _goFrame );

			_IsStatsFrameOn = false;
			// Returns before the increment so the next click starts again at step 0.
			_iParameterButtonClickCount = 0;

			if( null != SOrganizeUnit._this )
			{
				SOrganizeUnit._this.TweenScaleToCardFrame( true );
			}

			return;
		}
		}

		_iParameterButtonClickCount++;
	}
	
	/// <summary>
	/// Unity's overloaded null check becomes true once the object is destroyed, ending the poll.
	/// </summary>
	IEnumerator coWaitDestory( GameObject go )
	{
		while( go != null )
		{
			yield return new WaitForSeconds( TWEEN_DELAY );
		}
		
		_IsRadarChartOn = false;
		_IsStatsFrameOn = true;
		_goFrame = OrganizeParameterFrame.InstantiatePrefab( _goParamFrame, gameObject );
		_ParamFrame = _goFrame.GetComponent<OrganizeParameterFrame>();
		_ParamFrame.InitParameterFrame( _tank, Defines.E_PARTS_PURPOSE.INFORMATION, null, false );
		
		if( null != SOrganizeUnit._this )
		{
			SOrganizeUnit._this.TweenScaleToCardFrame( true );
		}
	}

	/// <summary>
	/// Going back waits for the model load via coBackScene; when the destruction sub scene is open
	/// and did not ask to leave, only that sub scene is closed.
	/// </summary>
	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		// 돌아갈때 생성되어지는 부품을 기다려 줌.
		if( null == SPartsDestruction._this ||
			_IsDevelopDestruction )
		{
			StartCoroutine( coBackScene() );
		}
		else
		{
			SPartsDestruction._this.TweenOut();
			App.sceneManager.BackScene();
		}
	}

	/// <summary>
	/// Waits for any model load to finish, shows the spinner, removes DetailTank outside SDevelop,
	/// restores the hidden "Tanks" object, then runs the full tween-out that destroys this screen.
	/// </summary>
	IEnumerator coBackScene()
	{
		while( false == _IsCompleteCreateModel )
		{
			yield return new WaitForSeconds( TWEEN_DELAY );
		}

		Loading.ShowSpin( false );

		// Unity's bool conversion treats a missing or destroyed SDevelop as false; under SDevelop
		// DetailTank is left to go with this object's Destroy in coTweenOut.
		if( false == SDevelop._this )
		{
			GameObject	goMyTanks = transform.FindChild( "DetailTank" ).gameObject;
			
			if( null != goMyTanks )
			{
				goMyTanks.SetActive( false );
				Destroy( goMyTanks );
			}
		}

		if ( null != _goParentTank &&
			 _bParentTankDisable )
		{
			_goParentTank.SetActive( true );
		}

		StartCoroutine(coTweenOut());
		yield return null;
	}

	/// <summary>
	/// Copies the response's lock value into the shared owned-part record and refreshes the icon,
	/// so the next OnClickLock toggles from it.
	/// </summary>
	public void	ResPartsLock(PartsLockRes res)
	{
		Loading.HideSpin(false);

		if( _lPartsSn > 0 )
		{
			Defines.STPartsData stPart = SharedData.tableMyParts.Find(_lPartsSn);
			stPart.bLock = res.Lock;
			SetImageLock(stPart.bLock);
		}
		else
		{
			Debug.LogError("Unable Access!");
		}
	}
}
