/*
 * Shows a floating HP gauge over a tank or a field object and keeps it placed on screen. The
 * static InstantiatePrefab overloads load the prefab once, name the instance, parent it under the
 * HP canvas's "HPGauge" child and pass either [tank, null] or [null, fieldObject] as pre-start
 * parameters. PreStart reads that pair back, caches the cameras shared by every instance, sets up
 * the gauge, team number, buff group and player name, and registers with CanvasHPMgr. Each
 * LateUpdate then decides visibility and projects the target's world point through the 3D camera
 * into the HP camera's space.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;

//
// タンクやオブジェクトのHP表示用スクリプト
//
public class TankHP : NUIBase {

	//
	// 変数
	//

	public Image _sprTeamNo;
	public Image _sprClassIcon;
	public Image _sprClassIconNumber;
    public HPGauge _hpGauge;
	public Text _nameText;

	public TankBuffGroup _tankBuffGroup;

	public int GetClassIconImgNumber() { return _iCurClassIconImgNumber; }
	public bool IsEnable() { return bIsEnable; }
	public Vector3 GetHPPos() { return _rtMainHP.position; }

	private RectTransform _rtMainHP;
	protected bool bIsEnable = false;

	protected int _iCurClassIconImgNumber = 0;
	protected bool _bIsShowClassIconNumber = false;

	[HideInInspector] public Tank _tank;
	private FieldObject _fieldObject;

	protected float _fCurHPMax;
	[HideInInspector] public float _fDistanceCamera;

	//--
	protected void __setEnable( bool bEnable, bool bShowHP ) {

		bIsEnable = bEnable;

		
		_hpGauge.SetActiveHPGauge(bEnable && bShowHP);
		_sprTeamNo.enabled = bEnable;
		// The class icon shows only when an icon number is set, because SetClassIcon uses 0 to
		// mean no icon.
		_sprClassIcon.enabled = bEnable && _iCurClassIconImgNumber > 0 ? true : false;
		_sprClassIconNumber.enabled = bEnable && _bIsShowClassIconNumber ? true : false;
	}

	//
	static private Camera _cameraHP = null;
	static private Camera _camera3D = null;
	static private GameObject _goPfHP = null;
	static private GameObject _goHPGauge = null;
	/// <summary>
	/// Instances for the player's side are named "HP" plus the index and the others "HPE" plus the
	/// index, so tank 2 of the enemy becomes "HPE2".
	/// </summary>
	public static void InstantiatePrefab( Tank tank, int iTankIdx, bool bMyTeam = true ) {

		if( null == _goPfHP ) {
			_goPfHP = Resources.Load( "Prefab/Scene/SBattle/TankHP" ) as GameObject;
		}

		TankHP s = Instantiate( _goPfHP ).GetComponent<TankHP>();
		if( true == bMyTeam ) {
			s.name = "HP" + iTankIdx;
		}
		else {
			s.name = "HPE" + iTankIdx;
		}
		//Phase6用ここから
		if( null == _goHPGauge ){
			// The "HPGauge" node is looked up once and cached. PreStart later takes its parent to
			// find CanvasHPMgr, so the parenting here must happen before PreStart runs.
			Transform t = SBattle._this._uiCanvasHPMgr.transform.FindChild("HPGauge");
			_goHPGauge = t.gameObject;
		}
		s.transform.SetParent( _goHPGauge.transform );
		//ここまで

		s.SetPreStartParams( new object[]{ tank, null }  );
		// The tank keeps this back-reference so it can find its own gauge.
		tank._tankHP = s;
	}

	public static void InstantiatePrefab( FieldObject fieldObject, int iFieldObjectIdx, bool bMyTeam = true, bool bShowHP = true ) {

		if( null == _goPfHP ) {
			_goPfHP = Resources.Load( "Prefab/Scene/SBattle/TankHP" ) as GameObject;
		}

		TankHP s = Instantiate( _goPfHP ).GetComponent<TankHP>();
		if( true == bMyTeam ) {
			s.name = "HP_FieldObj" + iFieldObjectIdx;
		}
		else {
			s.name = "HPE_FieldObj" + iFieldObjectIdx;
		}
		//
		//Phase6用ここから
		if( null == _goHPGauge ){
			Transform t = SBattle._this._uiCanvasHPMgr.transform.FindChild("HPGauge");
			_goHPGauge = t.gameObject;
		}
		s.transform.SetParent( _goHPGauge.transform );
		//ここまで

		s.SetPreStartParams( new object[] { null, fieldObject } );

		fieldObject._objectHP = s;
	}


	public override void PreStart( object[] aoParam ) {

		// Slot 0 is always the tank and slot 1 the field object, matching the arrays built in the
		// two InstantiatePrefab overloads; one of the two is null.
		_tank		 = (Tank)_aoParam[0];
		_fieldObject = (FieldObject)_aoParam[1];

		if( null == _cameraHP ) {
			//ここから Phase6用
  			_cameraHP = SBattle._this._cameraHP;
			//ここまで
		}
		if( null == _camera3D ) {
			_camera3D = GameObject.Find( "Camera3D" ).GetComponent<Camera>();
		}
		_rtMainHP = gameObject.GetComponent<RectTransform>();
		//ここから ProtoType用
		_hpGauge.SetActiveHPGauge(false);
		bIsEnable = false;

		// Gauges for the enemy side, whether tank or field object, are recolored red.
		if( (null != _tank && _tank._eTankSide == Defines.E_TANK_SIDE.ENEMY) ||
			(null != _fieldObject && _fieldObject._eSide == Defines.E_TANK_SIDE.ENEMY) ) {
			_hpGauge.ChangeHPGaugeColor( Color.red );
		}

		if( null!=_tank && _tank.IsPlayerTank() ) {
			_sprTeamNo.gameObject.SetActive(true);
			// Tank ids start at 0 and the image names at 1, so tank id 0 loads "img/battle/num1".
			AppUI.SetImage( _sprTeamNo, "img/battle/num" + (_tank._iTankId+1), false );
		}
		else {
			_sprTeamNo.gameObject.SetActive(false);
		}

		//Tankバフ
		if( null!=_fieldObject || _tank.IsPlayerTank() ) {
			_tankBuffGroup.gameObject.SetActive( false );
		}
		else {
			//変数初期化
			_tankBuffGroup.InitTankBuffGroup( _tank );
		}

		_hpGauge.InitHPGauge( _tank, _fieldObject );
		//ここまで

		CanvasHPMgr canvasHPMgr = _goHPGauge.transform.parent.GetComponent<CanvasHPMgr>();
		canvasHPMgr.AddTankHP(this);

		//ネット対戦のタンクだった場合 プレイヤーの名前表示
		if ( null != _tank && _tank.IsNetTank()) {
			_nameText.gameObject.SetActive( true );
			_nameText.text = ((NetTank)_tank).GetNetTankPlayerName();
		} else {
			_nameText.gameObject.SetActive( false );
		}
	}

	//--

	public void SetHP( int iDamage ) {
		// The damage is also passed to the tank's thumbnail card, so both gauges stay in step.
		_hpGauge.SetHP( _tank, _fieldObject, iDamage );

		if(null!=_tank && _tank._thumb!=null){
			_tank._thumb.SetHP( iDamage );
		}
	}

	/// <summary>
	/// Only the first call takes effect; once the number is shown, later calls return at once, even
	/// if they pass a different number.
	/// </summary>
	public void SetClassIconNumber( int iNumber ) {
		if( _bIsShowClassIconNumber == true ) {
			return;
		}
		_bIsShowClassIconNumber = true;
		_sprClassIconNumber.enabled = true;

		bool bIsEnemy = false;
		if( null != _tank ) {
			bIsEnemy = _tank.IsEnemyTank() ? true : false;
		}
		else if( null != _fieldObject ) {
			bIsEnemy = _fieldObject._eSide == Defines.E_TANK_SIDE.ENEMY ? true : false;
		}

		if ( bIsEnemy ) {
			_sprClassIconNumber.sprite = Resources.Load( string.Format( "prefab/Scene/SBattle/SpecialGauge/SpecialGauge_num_enemy{0}", iNumber ), typeof( Sprite ) ) as Sprite;
		} else {
			_sprClassIconNumber.sprite = Resources.Load( string.Format( "prefab/Scene/SBattle/SpecialGauge/SpecialGauge_num_ally{0}", iNumber ), typeof( Sprite ) ) as Sprite;
		}
	}

	/// <summary>
	/// Passing the number already shown does nothing, and passing 0 hides the icon without loading
	/// an image.
	/// </summary>
	public void SetClassIcon( int iIconImgNumber ) {
		if( _iCurClassIconImgNumber == iIconImgNumber ) {
			return;
		}
		_iCurClassIconImgNumber = iIconImgNumber;

		if( _iCurClassIconImgNumber == 0 ) {
			_sprClassIcon.enabled = false;
			return;
		}
		_sprClassIcon.enabled = true;

		string strImgPath = string.Format( "classicon_{0}", _iCurClassIconImgNumber );
		AppUI.SetImageByLocal( _sprClassIcon.gameObject, string.Format( "img/{0}.png", strImgPath ), false, null );
	}

	//--
	private void LateUpdate() {

		float fTankHP;
		bool bOutside = false;
		bool bShowHP = true;
		Vector3 vPos = Vector3.zero;
		// Here bOutside true means the gauge is drawn over the target. A tank's gauge is hidden
		// when its renderer is off, when it is dead, when it is the selected tank or when it is a
		// net tank.
		if( null != _tank && null != _tank._goNodeHpBar ) {
			if( false == _tank.IsEnableRenderer || _tank.IsDead || SBattle._this._SelectTank == _tank || _tank.IsNetTank()) {
				bOutside = false;

				//撃沈したタンクが自プレイヤーの場合 プレイヤー名を非表示にする
				if ( _tank.IsDead && _tank.IsNetTank() ) {
					_nameText.gameObject.SetActive( false );
				}
			} else { //非表示にしないケース
				bOutside = true;
				vPos = _tank._goNodeHpBar.transform.position;
			}

			// The tank's max HP is read every frame so that a change can be detected below.
			fTankHP = _tank._HP.GetMaxHP();
		}
		else if( null != _fieldObject ) {
			bShowHP = _fieldObject.IsShowHP();
			if( false == _fieldObject.IsEnableRenderer || _fieldObject.IsDead() || false == _fieldObject.IsActive() ) {
				bOutside = false;
			} else { //非表示にしてはいけないケース
				bOutside = true;
				vPos = _fieldObject._goHP != null ? _fieldObject._goHP.transform.position : _fieldObject.transform.position;
			}
			fTankHP = _fieldObject.GetMaxHP();
		}
		else {
			bOutside = false;
			fTankHP = 0;
		}

		// When max HP differs from the cached value, SetHP(0) redraws the gauge for the new
		// maximum. On the first frame the cache is 0, so any nonzero maximum, for example 500,
		// triggers one redraw.
		if( fTankHP != _fCurHPMax ) {
			SetHP( 0 );
			_fCurHPMax = fTankHP;
		}

		if( false == bOutside ) {
				__setEnable( false, bShowHP );

				// The selected tank and net tanks keep their position tracked while the gauge is
				// hidden. __setEnable does not touch _nameText, so a net tank's name stays on
				// screen and follows the tank.
				if( null != _tank && null != _tank._goNodeHpBar && (SBattle._this._SelectTank == _tank|| _tank.IsNetTank())) {
					//ここから Protype
					vPos = _tank._goNodeHpBar.transform.position;
					vPos = _camera3D.WorldToScreenPoint( vPos );
					// A negative z means the point is behind the 3D camera, so the position is
					// left as it was.
					if( 0f <= vPos.z ) {
						vPos = _cameraHP.ScreenToWorldPoint( vPos );
						_rtMainHP.position = vPos;
					}
					//ここまで
				}
				return;
		}
			__setEnable( true, bShowHP );
			vPos = _camera3D.WorldToScreenPoint( vPos );
			// If the target is behind the 3D camera, the gauge is hidden again for this frame.
			if( 0f > vPos.z ) {
				__setEnable( false, bShowHP );
				return;
			}
			vPos = _cameraHP.ScreenToWorldPoint( vPos );

			_rtMainHP.position = vPos;
	}
}
