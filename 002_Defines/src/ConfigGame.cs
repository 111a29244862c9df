/*
 * Hosts the game settings list and flips a setting when a row is tapped. Start stores the instance
 * in the static _this and builds an EfficientAdapter bound to the list view. The adapter clones
 * the row prefab, wires each row's button to _this.OnClick, and gives each row its position.
 * OnClick flips the static flag chosen by the row's _iTag, saves it to IniManager under a fixed
 * key, and repaints that row through SetVal. The flags are static fields on SBattle, SSortie and
 * this class.
 */
using UnityEngine;
using System.Collections;
using ga.util;
using UnityEngine.UI;

public class ConfigGame : MonoBehaviour
{
	/// <summary>
	/// MAX is fixed at 9, the same value as RAID_CHAT, so getCount yields nine rows, positions 0
	/// through 8.
	/// </summary>
	public enum E_GAME_CONFIG			{ SKILL_CUTIN = 0, TARGET_CAMERA, ROUTE, DEAD_EFFECT, HP, RADAR_MODE, COMMANDMAP_TIP, CAMERA_REVERSE_HORIZON, CAMERA_REVERSE_VERTICAL, RAID_CHAT, PUSH, NIGHT_PUSH, MAX = 9 }
	/// <summary>
	/// Assigned in Start; getShuttleView reads it to bind row clicks, so rows must be created after
	/// Start has run.
	/// </summary>
	private static ConfigGame			_this				= null;
	public NUIListViewVertical			_lv                 = null;
	private EfficientAdapter			_adapter			= null;
	public Scrollbar					_scrollbar;
	public static bool					_bPush;
	public static bool					_bPushNight;

	private void Start ()
	{
		_this				= this;
		_adapter			= new EfficientAdapter();
		_adapter.SetScrollView( _lv );

		// Starts hidden; SConfig activates it and calls Show when the game tab is chosen.
		gameObject.SetActive(false);
	}

	void Update()
	{
		// Forced to zero every frame, overriding whatever size the scroll view sets.
		_scrollbar.size = 0;
	}

	public void Show ()
	{
		_adapter.notifyDataSetChanged( true );
	}


	public bool OnClick( RectTransform rtCell )
	{
		// The row's _iTag holds its position, which equals the enum value of its setting.
		CellConfigGame cell		= rtCell.GetComponent<CellConfigGame>(); 							Debug.Log( cell._iTag );

		switch ( (E_GAME_CONFIG)cell._iTag )
		{
			case E_GAME_CONFIG.SKILL_CUTIN :
				SBattle._bShowSkillCutin             = !SBattle._bShowSkillCutin;
				// Each case saves the new value right after flipping it, so the stored key always
				// matches the static flag.
				IniManager.Instance.SetBool( "skillcutin", SBattle._bShowSkillCutin );
				cell.SetVal( SBattle._bShowSkillCutin );
				break;

			case E_GAME_CONFIG.TARGET_CAMERA :
				SBattle._bTargetCamera               = !SBattle._bTargetCamera;
				IniManager.Instance.SetBool( "targetcamera", SBattle._bTargetCamera );
				cell.SetVal( SBattle._bTargetCamera );
				break;

			case E_GAME_CONFIG.ROUTE :
				SBattle._bShowRoute                  = !SBattle._bShowRoute;
				IniManager.Instance.SetBool( "route", SBattle._bShowRoute );
				cell.SetVal( SBattle._bShowRoute );
				break;

			case E_GAME_CONFIG.DEAD_EFFECT :
				SBattle._bShowDeadEffect             = !SBattle._bShowDeadEffect;
				IniManager.Instance.SetBool( "deadeffect", SBattle._bShowDeadEffect );
				cell.SetVal( SBattle._bShowDeadEffect );
				break;

			case E_GAME_CONFIG.HP :
				SBattle._bShowHP                     = !SBattle._bShowHP;
				IniManager.Instance.SetBool( "hp", SBattle._bShowHP );
				cell.SetVal( SBattle._bShowHP );
				break;

			case E_GAME_CONFIG.RADAR_MODE :
				SBattle._bRadarMode                  = !SBattle._bRadarMode;
				IniManager.Instance.SetBool( "radar", SBattle._bRadarMode );
				cell.SetVal( SBattle._bRadarMode );
				break;

			case E_GAME_CONFIG.COMMANDMAP_TIP :
				SBattle._bCommandMapTip             = !SBattle._bCommandMapTip;
				IniManager.Instance.SetBool( "cmtip", SBattle._bCommandMapTip );
				cell.SetVal( SBattle._bCommandMapTip );
				break;

			case E_GAME_CONFIG.CAMERA_REVERSE_HORIZON :
				SBattle._bCameraReverseHorizon       = !SBattle._bCameraReverseHorizon;
				IniManager.Instance.SetBool( "bcrh", SBattle._bCameraReverseHorizon );
				cell.SetVal( SBattle._bCameraReverseHorizon );
				break;

			case E_GAME_CONFIG.CAMERA_REVERSE_VERTICAL :
				SBattle._bCameraReverseVertical      = !SBattle._bCameraReverseVertical;
				IniManager.Instance.SetBool( "bcrv", SBattle._bCameraReverseVertical );
				cell.SetVal( SBattle._bCameraReverseVertical );
				break;

			case E_GAME_CONFIG.RAID_CHAT :
				SSortie._bRaidChat                  = !SSortie._bRaidChat;
				IniManager.Instance.SetBool( "raidchat", SSortie._bRaidChat );
				cell.SetVal( SSortie._bRaidChat );
				break;

			case E_GAME_CONFIG.PUSH:
				_bPush								= !_bPush;
				IniManager.Instance.SetBool( "push", _bPush );
				cell.SetVal( _bPush );
				break;

			case E_GAME_CONFIG.NIGHT_PUSH:
				_bPushNight							= !_bPushNight;
				IniManager.Instance.SetBool( "pushnight", _bPushNight );
				cell.SetVal( _bPushNight );
				break;
		}

		SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_config_switch );
		// Returns false on every path, because the tapped row is already repainted by SetVal and
		// needs no list refresh.
		return false;
	}


	public class EfficientAdapter : NUIShuttleAdapter
	{
		public EfficientAdapter ()
		{

		}

		public override int getCount () 		{ return (int)E_GAME_CONFIG.MAX; }

		public override int getShuttleCount ()	{ return getCount(); }

		/// <summary>
		/// Each row's extent along the list is 106.
		/// </summary>
		public override float getShuttleWidth () 		{ return 106; }


		public override RectTransform getPrefab( ref RectTransform rtProto )
		{
			if ( null == rtProto )
			{
				// Loaded from Resources only on the first call; the ref parameter keeps the
				// prototype for later calls.
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SConfig/cellgame")).GetComponent<RectTransform>();
			}

			return rtProto;
		}


		// 생성
		public override RectTransform getShuttleView ( ref RectTransform rtProto, int iShuttleIdx )
		{
			RectTransform rtView	= Instantiate( rtProto );
			// Named by shuttle index, e.g. index 4 becomes "c4".
			rtView.name				= "c" + iShuttleIdx;

			CellConfigGame cell     = rtView.GetComponent<CellConfigGame>();
			cell.AddListener( ConfigGame._this.OnClick );

			return rtView;
		}

		public override IEnumerator EnterShuttle ( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			CellConfigGame cell		= rtCell.GetComponent<CellConfigGame>();
			// Stores the position that the cell's CoPreStart reads to choose its setting and
			// label.
			cell.Set( iPosition );
			yield return null;
		}


		public override IEnumerator OutShuttle ( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			yield return null;
		}


		public override void OnCompleteDataSetChanged () { }
	}
}
