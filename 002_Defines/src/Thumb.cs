/*
 * Runs the thumbnail card for one tank in the battle player panel: the photo, weapon icon, HP
 * gauge, order frame, speech balloon and selection toggle. Init binds the card and the tank to
 * each other. SetBattleVoice must run before GetBattleVoice, because it builds one voice list per
 * BattleVoiceType index. UpdateBalloon polls GameManager for a balloon event, plays a crew voice,
 * and shows text for BALLOON_TIMER seconds while the check mark pulses. Update slides the frame
 * and recolors the gauge and photo. FixedUpdate reports swipes during multi-select. Swipe
 * detection uses the pointer-enter point and the BG camera.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class Thumb : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

	//
	// 定義
	//

	private const float BALLOON_TIMER = 3.0f;


	//
	// 変数
	//

	[HideInInspector]
	public PlayerToggle _toggle;
	protected bool _bPointerEnter = false;
	protected Camera _bgCamera;

	public int _iIdx;
	public Image _imgPhoto;
	public Image _imgBalloon;
	public Text _textBalloon;
	public Image _imgCheckMark;
	public Image _imgCmdBg;
	public Image _imgOrder;
	public Image _imgWeaponIcon;
	public HPGauge _hpGauge;
	public RectTransform _rtFrameGroup;

	protected Material _mtPhotoOrigan;
	protected bool _bIsFrameOn;
	protected bool _bIsCheckMarkColorIncrease;

	[HideInInspector]
	public Tank _tank;

	/// <summary>
	/// The values are indexes into _battleVoiceList. SetBattleVoice appends its nine lists in
	/// exactly this order, so CommandMap_RouteEnd is the ninth list and Count is nine.
	/// </summary>
	public enum BattleVoiceType {		
		SORTIE = 0,
		PLAYER_DEFEAT = 1,
		ENEMY_FOUND = 2,
		FIGHTING = 3,
		ENEMY_DEFEAT = 4,
		MOVE_COMPLETE = 5,
		PLAYER_PINCH = 6,
		ENEMY_REINFORCEMENT = 7,

        CommandMap_RouteEnd = 8,
		Count = 9
	};
	//攻撃音ショートカット用
	protected class VoiceValue {
		public int iVoiceID;
		public int	iSoundID;
		public VoiceValue( int voice , int sound){
			iVoiceID = voice;
			iSoundID = sound;
		}
	};
	protected List<List<VoiceValue>> _battleVoiceList;

	/// <summary>
	/// Random.Range with ints excludes the maximum, so a list of two entries yields index 0 or 1.
	/// Every list built by SetBattleVoice has at least one entry.
	/// </summary>
	public void GetBattleVoice(ref int iVoiceID , ref int iSoundID , BattleVoiceType type){
		List<VoiceValue> list = _battleVoiceList[(int)type];
		int iRandom = Random.Range( 0,list.Count );
		VoiceValue sVoiceValue = list[iRandom];
		iVoiceID = sVoiceValue.iVoiceID;
		iSoundID = sVoiceValue.iSoundID;
	}

	/// <summary>
	/// Random.Range(1, 4) yields 1, 2 or 3, which picks the commander, attacker or driver.
	/// </summary>
	protected int __getRandom_1Unit(){
		int iRandom = Random.Range(1, 4);//3人のタンクメンバーの誰を使うかランダムで決める
		if( iRandom == 1 ){
			return _tank._stCommander.iLibId;
		}else if( iRandom == 2){
			return _tank._stAttacker.iLibId;
		}else{
			return _tank._stDriver.iLibId;
		}
	}
	/// <summary>
	/// One crew member is left out at random and the other two fill the array in crew order. For
	/// example, a roll of 2 gives [commander, driver]. The array needs at least two slots.
	/// </summary>
	protected void __getRandom_2Unit(ref int[] iVoiceId){
		int iRandom = Random.Range(1, 4);//3人のタンクメンバーの誰を使うかランダムで決める
		int iIdx = 0;
		for(int i = 1;i < 4;i++){
			if(i == iRandom){
				continue;
			}
			if( i == 1 ){
				iVoiceId[iIdx] = _tank._stCommander.iLibId;
			}else if( i == 2){
				iVoiceId[iIdx] = _tank._stAttacker.iLibId;
			}else{
				iVoiceId[iIdx] = _tank._stDriver.iLibId;
			}
			iIdx ++;
		}
	}

	//2ユニットセリフ情報追加。
	protected void __addBattleVoice_2Unit( SoundData.E_BATTLE_VOICE voice,int iVoiceCount ){
		int iSoundID;
		int[] iVoiceID = new int[2];
		List<VoiceValue> list = null;
		__getRandom_2Unit(ref iVoiceID);
		list = new List<VoiceValue>();
		for(int i = 0;i < 2;i++){
			// Each of the two speakers draws its own sound offset from 0 to iVoiceCount-1. With
			// iVoiceCount 2, a speaker gets either the base id or the base id plus 1.
			iSoundID = (int)voice + Random.Range(0, iVoiceCount);
			VoiceValue sVoiceValue = new VoiceValue( iVoiceID[i],iSoundID );
			list.Add(sVoiceValue);
		}
		_battleVoiceList.Add(list);
	}

	//1ユニットセリフ情報追加。
	protected void __addBattleVoice_1Unit( SoundData.E_BATTLE_VOICE voice,int iVoiceCount ){
		// A single random crew member gets a single sound id.
		int iVoiceID = __getRandom_1Unit();
		List<VoiceValue> list = new List<VoiceValue>();
		int iSoundID = (int)voice + Random.Range(0, iVoiceCount);
		VoiceValue sVoiceValue = new VoiceValue( iVoiceID,iSoundID );
		list.Add(sVoiceValue);
		_battleVoiceList.Add(list);
	}

	public void SetBattleVoice(){

		// 音声IDが確定しているのでここで作成する
		if(_battleVoiceList == null){
			_battleVoiceList = new List<List<VoiceValue>>();
		}

		//出撃
		__addBattleVoice_1Unit(SoundData.E_BATTLE_VOICE.SORTIE_1,3);//voice,音声のファイル数

		//味方タンクが撃破された時の音声
		__addBattleVoice_2Unit(SoundData.E_BATTLE_VOICE.PLAYER_DEFEAT_1,2);
		//敵タンクに発見された時の音声
		__addBattleVoice_2Unit(SoundData.E_BATTLE_VOICE.ENEMY_FOUND,1);
		//交戦開始時の音声
		__addBattleVoice_2Unit(SoundData.E_BATTLE_VOICE.FIGHTING,1);
		//敵タンクを撃破した時の音声
		__addBattleVoice_2Unit(SoundData.E_BATTLE_VOICE.ENEMY_DEFEAT,1);
		//移動完了時の音声
		__addBattleVoice_2Unit(SoundData.E_BATTLE_VOICE.MOVE_COMPLETE,1);				
		//HPが危険域に侵入した時の音声
		__addBattleVoice_1Unit(SoundData.E_BATTLE_VOICE.PLAYER_PINCH,1);
		//敵タンクが増援された時の音声
		__addBattleVoice_1Unit(SoundData.E_BATTLE_VOICE.ENEMY_REINFORCEMENT,1);

		// The last list, for CommandMap_RouteEnd, holds all three crew members. Each draws a sound
		// id of 15, 16 or 17.
		int[] iVoiceID = new int[3];
		List<VoiceValue> list = new List<VoiceValue>();
		iVoiceID[0] = _tank._stCommander.iLibId;
		iVoiceID[1] = _tank._stAttacker.iLibId;
		iVoiceID[2] = _tank._stDriver.iLibId;
		for(int i = 0;i < 3;i++){
			int iSoundID = 15 + Random.Range(0, 3);
			VoiceValue sVoiceValue = new VoiceValue( iVoiceID[i],iSoundID );
			list.Add(sVoiceValue);
		}
		_battleVoiceList.Add(list);
	}

	private float _fBalloonTime;

	//
	public void Init( Tank tank, int iIdx ) {

		_tank = tank;
		_tank._thumb = this;

		_toggle = GetComponent<PlayerToggle>();

		// Cards with index 0 and 1 start switched on, and every later card starts off.
		if( iIdx > 1 ){
			_toggle.isOn = false;
		}else{
			_toggle.isOn = true;
		}

		_iIdx = iIdx;
		AppUI.SetItemImage( _imgPhoto, Defines.E_OBJECT_KIND.UNIT, tank._stCommander.GetImgId(), false );
		// Top genres 4 and 5 use their own icon instead of the one for the weapon genre.
		if(_tank._stTopData.iGenre == 4){
			Sprite sprCanon = Resources.Load( "img/common/top_genre4", typeof( Sprite ) ) as Sprite;
			_imgWeaponIcon.sprite = sprCanon;
		}else if(_tank._stTopData.iGenre == 5){
			Sprite sprCanon = Resources.Load( "img/common/top_genre5", typeof( Sprite ) ) as Sprite;
			_imgWeaponIcon.sprite = sprCanon;
		}else{
			Sprite sprWeapon = Resources.Load( "img/common/wep_genre" + _tank._stWeaponData.iGenre.ToString(), typeof( Sprite ) ) as Sprite;
			_imgWeaponIcon.sprite = sprWeapon;
		}

		SetBalloon( false );

		_hpGauge.InitHPGauge( _tank, null );

		// __getUIPos depends on this camera to convert the touch position.
		GameObject bgCameraObj = GameObject.Find( "BG Camera" );
		_bgCamera = bgCameraObj.GetComponent<Camera>();
	}

	//
	public void SetHP( int iDamage ) {
		_hpGauge.SetHP( _tank, null, iDamage );
	}

	//
	void FixedUpdate() {

		if( null == _tank ) {
			return;
		}
		// Outside multi-select the swipe state is cleared every step, so no stale swipe carries
		// over.
		if( SBattle._this._uiCommand.IsMultiSel == false ) {
			_bPointerEnter = false;
			_toggle._bIsSwipe = false;
			return;
		}

		//外部からスワイプを検知する
		bool bIsSwipe = __isSwipe();
		// OnPointerSwipe fires only on the step where a swipe begins. Clearing _bPointerEnter
		// makes __isSwipe return false afterwards until the pointer enters again.
		if( _toggle._bIsSwipe == false && bIsSwipe == true ) {
			SBattle._this._uiPlayer.OnPointerSwipe( _tank, this );
			_toggle._bIsSwipe = true;
			_bPointerEnter = false;
		} else {
			_toggle._bIsSwipe = bIsSwipe;
		}
	}

	//
	void Update() {

		if( null == _tank ) {
			return;
		}

		//! フレームON/OFFアニメーション
		Vector3 vPos = _rtFrameGroup.localPosition;
		if(_bIsFrameOn) {
			//ON
			if( vPos.x < 8f ) {
				vPos.x += Time.deltaTime * 80f;
			}
			if( vPos.x > 8f) {
				vPos.x = 8f;
			}
			_rtFrameGroup.localPosition = vPos;
		}else{
			//OFF
			if(vPos.x > 0f) {
				vPos.x -= Time.deltaTime * 80f;
			}
			if(vPos.x < 0f) {
				vPos.x = 0f;
			}
			_rtFrameGroup.localPosition = vPos;
		}

		float fRate = _hpGauge.GetRealGaugeRate();
		Color clHp = Color.white;
		//! ゲージ色変更
		if(fRate >= 0.8f){
			//8割以上
			clHp = Color.green;
		}else if(fRate >= 0.4f){
			//4割以上
			clHp = Color.yellow;
		}else{
			//4割未満
			clHp = Color.red;
		}
		_hpGauge.ChangeHPGaugeColor( clHp );

		//* HPゲージがゼロになったらグレーアウトに
		if( fRate <= 0f) {
			//暗くする
			clHp.r = 0.196F;
			clHp.g = 0.196F;
			clHp.b = 0.196F;
			AppUI.SetColor( _imgPhoto, clHp );
			//マテリアル変更
			if(_imgPhoto.material.shader.name == "UI/Default"){
				_mtPhotoOrigan = _imgPhoto.material;
				_imgPhoto.material = Resources.Load("Shader/UI/GrayScale") as Material;
			}
		}else{

			if( _bIsFrameOn == true) {
				//ON
				if( _imgPhoto.color.r != 1.0f) {
					_imgPhoto.color = Color.white;
				}
			}else{
				//OFF
				if( _imgPhoto.color.a != 0.4f) {
					//暗くする
					clHp.a = 0.4f;
					clHp.r = 0.3f;
					clHp.g = 0.3f;
					clHp.b = 0.3f;
					_imgPhoto.color = clHp;
				}
			}
			//戻すよ
			if( _imgPhoto.material.shader.name != "UI/Default" ) {
				_imgPhoto.material = _mtPhotoOrigan;
			}
		}
	}

	//
	public void UpdateBalloon() {

		// Any new non-NULL balloon event resets the timer to zero, so it replaces a balloon still
		// being shown.
		int iBattleId = _tank._iTankId;

		GameManager.eBalloonType eBalloon = ga.util.Singleton<GameManager>.instance.Battle_GetBalloonType(iBattleId);
		if( GameManager.eBalloonType.NULL != eBalloon ) {
			_fBalloonTime = 0f;
		}

		//吹き出し
		if( 0 >= _fBalloonTime ) {
			//吹き出し
			if( GameManager.eBalloonType.NULL != eBalloon ) {
				
				int iTextID = 5005;

				//* 吹き出サウンド再生
				_fBalloonTime = BALLOON_TIMER;

				int iSoundID = 0;
				int iVoiceID = 0;
				// Each event type picks its text id and its voice list. SORTIE shows no text (-1)
				// and marks its own balloon flag as HIDE, and the voice is played for every
				// non-NULL type.
				switch( eBalloon ) {
					case GameManager.eBalloonType.PLAYER_DEFEAT:
						{
							iTextID = 5005;
							GetBattleVoice(ref iVoiceID , ref iSoundID , Thumb.BattleVoiceType.PLAYER_DEFEAT);
						}
						break;
					case GameManager.eBalloonType.PLAYER_PINCH:
						{
							iTextID = 5006;
							GetBattleVoice(ref iVoiceID , ref iSoundID , Thumb.BattleVoiceType.PLAYER_PINCH);
						}
						break;
					case GameManager.eBalloonType.ENEMY_REINFORCEMENT:
						{
							iTextID = 5011;
							GetBattleVoice(ref iVoiceID , ref iSoundID , Thumb.BattleVoiceType.ENEMY_REINFORCEMENT);
						}
						break;
					case GameManager.eBalloonType.ENEMY_DEFEAT:
						{
							iTextID = 5007;
							GetBattleVoice(ref iVoiceID , ref iSoundID , Thumb.BattleVoiceType.ENEMY_DEFEAT);
						}
						break;
					case GameManager.eBalloonType.FIGHTING:
						{
							iTextID = 5008;
							GetBattleVoice(ref iVoiceID , ref iSoundID , Thumb.BattleVoiceType.FIGHTING);
						}
						break;
					case GameManager.eBalloonType.ENEMY_FOUND:
						{
							iTextID = 5009;
							GetBattleVoice(ref iVoiceID , ref iSoundID , Thumb.BattleVoiceType.ENEMY_FOUND);
						}
						break;
					case GameManager.eBalloonType.MOVE_COMPLETE:
						{
							iTextID = 5010;
							GetBattleVoice(ref iVoiceID , ref iSoundID , Thumb.BattleVoiceType.MOVE_COMPLETE);
						}
						break;
				case GameManager.eBalloonType.SORTIE:
					{
						iTextID = -1;
						GetBattleVoice(ref iVoiceID , ref iSoundID , Thumb.BattleVoiceType.SORTIE);
						ga.util.Singleton<GameManager>.instance.Battle_ChangeBalloonFlag( iBattleId, GameManager.eBalloonType.SORTIE, GameManager.eBalloonFlag.HIDE );
					}
					break;
				}
				SoundOutputManager.PlayBattleVoice( iVoiceID , iSoundID , true );
				//吹き出しテキスト表示
				if( -1 != iTextID ) {
					SetBalloonText( TextManager.Get( iTextID, TextManager.E_TYPE.TEXT ) );
					ga.util.Singleton<GameManager>.instance.Battle_SetShowBalloonFlag( iBattleId );

					if( GameManager.eBalloonType.SORTIE != eBalloon ) {
						//吹き出しタイプを保存
						ga.util.Singleton<GameManager>.instance.Battle_SetCurrentBalloon( iBattleId, eBalloon );
					}
				}
			}else{
				//
				if( _imgBalloon.gameObject.activeSelf ) {
					_imgCheckMark.enabled = _toggle.isOn;
					_imgCheckMark.color = Color.white;
					_bIsCheckMarkColorIncrease = false;
					_fCurColorValue = 1.0f;
				}
				SetBalloon( false );
				ga.util.Singleton<GameManager>.instance.Battle_SetCurrentBalloon( iBattleId, eBalloon );	//吹き出し表示時に記録したが、ここに来た時に空セット
			}
		}
		else {
			_fBalloonTime -= Time.deltaTime;

			if( _imgBalloon.gameObject.activeSelf ) {
				if( _imgCheckMark.enabled == false ) {
					_imgCheckMark.enabled = true;
				}
				//
				if( _bIsCheckMarkColorIncrease ) {
					//Increase
					_fCurColorValue += 2.0f * Time.deltaTime;
					if( _fCurColorValue > 1.0f ) {
						_fCurColorValue = 1.0f - ( _fCurColorValue - 1.0f );
						_bIsCheckMarkColorIncrease = false;
					}
				} else {
					//Decrease
					_fCurColorValue -= 2.0f * Time.deltaTime;
					if( _fCurColorValue < 0.0f ) {
						_fCurColorValue *= -1.0f;
						_bIsCheckMarkColorIncrease = true;
					}
				}
				Color color = Color.white;
				// When the toggle is off, the alpha pulses on a yellow mark with blue at zero.
				// When it is on, the mark stays opaque and the blue channel pulses, so the mark
				// shifts between white and yellow.
				if( _toggle.isOn == false ) {
					color.a = _fCurColorValue;
					color.b = 0.0f;
				} else {
					color.a = 1.0f;
					color.b = _fCurColorValue;
				}
				_imgCheckMark.color = color;
			}
		}
	}

	//--
	private void SetBalloon( bool bEnable ) {
		// SetActive is called only when the state actually changes.
		if( bEnable != _imgBalloon.gameObject.activeSelf ) {
			_imgBalloon.gameObject.SetActive( bEnable );
		}
	}

	private void SetBalloonText( TextManager.Data stData ) {
		// Showing text always activates the balloon. Hiding it is left to SetBalloon(false) once
		// the timer expires.
		_imgBalloon.gameObject.SetActive( true );
		AppUI.SetText( _textBalloon, stData );
	}


	//* 以下ユーザ操作
	private int _iOrder;
	private static Sprite[] _asprOrderOn	 = null;
	private static Sprite[] _asprOrderOff	 = null;
	private static Sprite[] _asprOrderBg	 = null;

	protected float _fCurColorValue = 1.0f;
	protected Vector2 vEnterPoint = new Vector2();


	//
	void Awake() {
		// The sprite arrays are static and shared by every card, so only the first Awake loads
		// them. There are four order sprites indexed 0 to 3, while their file names count from 1.
		if( null == _asprOrderOn ) {
			_asprOrderOn = new Sprite[4];
			_asprOrderOff = new Sprite[4];
			_asprOrderBg = new Sprite[2];
			for( int i = 0; i < 4; i++ ) {
				_asprOrderOn[i] = Resources.Load( string.Format( "img/battle/cmd/command{0}_select", ( i + 1 ) ), typeof( Sprite ) ) as Sprite;
				_asprOrderOff[i] = Resources.Load( string.Format( "img/battle/cmd/command{0}_nomal", ( i + 1 ) ), typeof( Sprite ) ) as Sprite;
			}
			_asprOrderBg[0] = Resources.Load( string.Format( "img/battle/cmd/command_bg_nomal" ), typeof( Sprite ) ) as Sprite;
			_asprOrderBg[1] = Resources.Load( string.Format( "img/battle/cmd/command_bg_on" ), typeof( Sprite ) ) as Sprite;
		}
	}

	//* 以下スワイプ用
	public bool AddListener_ValueChanged( System.Func<Toggle, bool> func ) {
		// The toggle's new bool value is ignored and the toggle itself is passed on. The method
		// returns true in all cases.
		_toggle.onValueChanged.AddListener( d => { func( _toggle ); } );
		return true;
	}

	protected bool __isSwipe() {
		if( false == _bPointerEnter ) {
			return false;
		}
		// Losing all touches also ends the pointer-enter state.
		if( Input.touches.Length <= 0 ) {
			_bPointerEnter = false;
			return false;
		}

		Vector2 v2Pos;

		v2Pos = new Vector2();
		__getUIPos( ref v2Pos, InputManager._this._inputData.position );

		v2Pos -= vEnterPoint;
		// The threshold is a squared distance in BG camera world units, so 900 means the pointer
		// has moved 30 units from the enter point.
		if( v2Pos.sqrMagnitude >= 900f ) {
			return true;
		}
		return false;
	}

	public void OnPointerEnter( PointerEventData eventData ) {

		// The enter point is recorded only during multi-select, which is the only mode where
		// FixedUpdate checks for swipes.
		if( false == SBattle._this._uiCommand.IsMultiSel ) {
			return;
		}
		_bPointerEnter = true;

		__getUIPos( ref vEnterPoint, InputManager._this._inputData.position );
	}

	public void OnPointerExit( PointerEventData eventData ) {
		_bPointerEnter = false;
		_toggle._bIsSwipe = false;
	}

	public void SetOrder( int iOrder, bool bOn ) {
		// The order must be 0 to 3, because it indexes the four-entry sprite arrays.
		_iOrder = iOrder;

		SetOrderOnOff( bOn );
	}

	public void SetOrderOnOff( bool bOn ) {
		_bIsFrameOn = bOn;
		if(bOn){
			//ON
			AppUI.SetImage( _imgCmdBg		, _asprOrderBg[1] );
			AppUI.SetImage( _imgOrder		, _asprOrderOn[_iOrder] );
		}else{
			//OFF
			AppUI.SetImage( _imgCmdBg		, _asprOrderBg[0] );
			AppUI.SetImage( _imgOrder		, _asprOrderOff[_iOrder] );
		}
	}
	//
	public void SetBattleUI( SBattle.E_ATTACK_COMMAND eType, Tank selTank ) {

		// ATTACK hides the command background and weapon icon and makes the toggles exclusive
		// through the shared group. COMMAND shows them and drops the group during multi-select, so
		// several cards can be on at once. Any other command leaves the card unchanged.
		switch( eType ) {
			case SBattle.E_ATTACK_COMMAND.ATTACK: {
				_imgCmdBg.gameObject.SetActive( false );
				_imgWeaponIcon.gameObject.SetActive( false );

				_toggle.group = SBattle._this._uiPlayer._toggleGroup;

			}
			break;
			case SBattle.E_ATTACK_COMMAND.COMMAND: {
				_imgCmdBg.gameObject.SetActive( true );
				_imgWeaponIcon.gameObject.SetActive( true );

				if( SBattle._this._uiCommand.IsMultiSel ) {
					//マルチセレクト有効中はトグルを非排他にしておく
					_toggle.group = null;
				} else {
					_toggle.group = SBattle._this._uiPlayer._toggleGroup;
				}

			}
			break;
		}
	}

	//
	protected void __getUIPos( ref Vector2 v2DPos, Vector3 vPos ) {
		
		// Without a camera, v2DPos is left unchanged, and only the x and y of the world point are
		// kept.
		if(null==_bgCamera)
		{
			return;
		}

		Vector3 vWorldPos = _bgCamera.ScreenToWorldPoint( vPos );
		v2DPos.x = vWorldPos.x;
		v2DPos.y = vWorldPos.y;
	}
}
