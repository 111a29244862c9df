/*
 * Shows the fuel count, the gauge and a countdown to the next charge, and opens the refill flow.
 * SetUIFuel stores the fuel record and redraws everything. Update counts down to the next charge
 * from server time and, when the time is reached, adds one fuel locally and moves the next charge
 * time forward.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxFuel : MonoBehaviour
{
	public static BoxFuel _this;

	public GameObject _goParent;
	public Text _textFuelDate;
	public Text _textFuelCount;
	public Text _textFuelMax;
	public Slider _sliderFuel;

	private Defines.STFuelData _stFuel;

	void Awake()
	{
		_this = this;
	}


	void Update()
	{
		// No countdown runs until SetUIFuel has been called.
		if ( null == _stFuel ) {
			return;
		}

		// When fuel is full, no charge is pending, so the timer shows 00:00.
		if ( _stFuel.iMaxFuel <= _stFuel.iRestFuel ) {
			AppUI.SetText( _textFuelDate, "00:00" );
			return;
		}

		long ticks = SharedData.stFuel.dtNextCharge.Ticks - SharedData.lServerTimeTick;
		if ( ticks <= 0 ) {
			AppUI.SetText( _textFuelDate, "00:00" );
			// Moves the next charge forward by one interval and adds one fuel, updating the shared
			// record without waiting for the server.
			SharedData.stFuel.dtNextCharge = SharedData.stFuel.dtNextCharge.AddMinutes( SharedData.stFuel.iFuelChargeMinute );
			++SharedData.stFuel.iRestFuel;

			SetUIFuel( SharedData.stFuel );

			if ( null != PopupFuel._this ) {
				PopupFuel._this.Redraw();
			}

			return;
		}

		// Converts ticks to whole seconds at 10,000,000 ticks per second; 754 seconds shows as
		// 12:34.
		ticks /= 10000000;	// tick => sec

		int iMinute = ( int )( ticks / 60 );
		int iSec = ( int )( ticks % 60 );
		AppUI.SetText( _textFuelDate, string.Format( "{0}:{1:00}", iMinute, iSec ) );
	}

	public void SetUIFuel( Defines.STFuelData stFuel )
	{
		_stFuel = stFuel;
		// A missing maximum is taken from the player's level table before the gauge is drawn.
		if ( 0 == stFuel.iMaxFuel ) {
			stFuel.iMaxFuel = ga.util.Singleton<PlayerExpMgr>.instance.GetMaxFuel( SharedData.stPlayer.iLevel );
		}
		// The gauge is the rest-to-maximum ratio, so 30 of 60 gives 0.5; a maximum of 0 gives an
		// empty gauge.
		AppUI.SetSlider( _sliderFuel, ( 0 == stFuel.iMaxFuel ) ? 0 : ( float )stFuel.iRestFuel / ( float ) stFuel.iMaxFuel );
		AppUI.SetText( _textFuelDate, stFuel.dtNextCharge.ToString( "HH:mm" ) );

		AppUI.SetText( _textFuelCount, stFuel.iRestFuel.ToString() );
		AppUI.SetText( _textFuelMax, SharedData.stFuel.iMaxFuel.ToString() );
		// A local notification is registered with the amount still missing up to the maximum.
		NativeMgr._this.registerFuelLocalPush( stFuel.iMaxFuel - stFuel.iRestFuel );
	}

	public void OnClickFuelCharge()
	{
		if ( SharedData.stFuel.iRestFuel >= SharedData.stFuel.iMaxFuel ) {
			AppUI.Toast(TextManager.Get(-1802, TextManager.E_TYPE.ERROR_PROTOCOL).strText, 3f, E_TOAST_TYPE.DEFAULT, true);	// 기력이 최대치 입니다.
			return;
		}

		// Counts the inventory entries that hold at least one item with a VALUE or PERCENT effect.
		int cnt = 0;	// 가진 갯수.
		var list = SharedData.stInventoryList.tableInven.GetList();
		for ( int i = 0, length = list.Count; i < length; ++i ) {
			Defines.STInventory stInven = list [ i ];
			Defines.E_ITEM_EFFECT_TYPE eEffect = ga.util.Singleton<ItemManager>.instance.Get( stInven.iItemId ).eEffectType;
			if ( Defines.E_ITEM_EFFECT_TYPE.VALUE != eEffect && Defines.E_ITEM_EFFECT_TYPE.PERCENT != eEffect ) {
				continue;
			}
			if ( 0 < stInven.iItemCount ) {
				++cnt;
			}
		}
		if ( 0 == cnt ) {
			// With no such item, a yes/no popup offers to go to the shop instead of opening the
			// item list.
			PopupBoard.InstantiatePopup( _goParent, TextManager.Get( 1226, TextManager.E_TYPE.TEXT ).strText,
			                            "GoToShop", false,
			                            Defines.E_POPUP.YES_NO,
			                            new object[] { "BoxFuel", 1 } );
			return;
		}

		Loading.ShowSpin( false );
		App.sceneManager.AddSubScene( _goParent, "SMission/PopupFuelList", true, false,
		                          new object[] { Defines.E_POPUP_FUEL.DEFAULT, 0 } );
	}
}
