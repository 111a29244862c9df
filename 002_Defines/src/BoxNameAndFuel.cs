/*
 * Shows the player's name, title, level and experience gauge, along with a fuel bar and a recharge
 * countdown. SetUIFuel stores the fuel data, which lets Update run the countdown. When
 * SharedData's next charge time passes, Update adds one fuel and refreshes the display and any
 * open PopupFuel. OnClickFuelCharge opens the fuel list only when the inventory holds at least one
 * fuel-type item.
 */
using Defines;
using UnityEngine;
using UnityEngine.UI;

public class BoxNameAndFuel : MonoBehaviour
{
	public static BoxNameAndFuel _this;


	public GameObject			_goParent;

	public Text					_textName;

	public Text					_textTitle;
	public Text					_textLV;

	public Text					_textFuelDate;
	public Text					_textFuelCount;
	public Text					_textFuelMax;
	public Image				_imgExpGauge;
	public Slider				_sliderFuel;

	private Defines.STFuelData	_stFuel;

	void Awake( )
	{
		_this = this;
	}

	void Update( )
	{
		// The countdown stays idle until SetUIFuel has been called.
		if( null == _stFuel )
			return;

		//최대치면 충전을 하지 않는다.
		if( _stFuel.iMaxFuel <= _stFuel.iRestFuel )
		{
			AppUI.SetText( _textFuelDate, "00:00" );
			return;
		}

		// DateTime ticks are 100 ns, so the division below by 10,000,000 gives seconds.
		long lTime = SharedData.stFuel.dtNextCharge.Ticks - SharedData.lServerTimeTick;
		if( lTime <= 0 )
		{
			AppUI.SetText( _textFuelDate, "00:00" );
			// Advances the next charge by one interval per frame. If several intervals have
			// passed, fuel catches up one per frame until it reaches the maximum, which the check
			// above sees because SetUIFuel now holds SharedData.stFuel.
			SharedData.stFuel.dtNextCharge = SharedData.stFuel.dtNextCharge.AddMinutes( SharedData.stFuel.iFuelChargeMinute );
			++SharedData.stFuel.iRestFuel;
			SetUIFuel( SharedData.stFuel );

			if( null != PopupFuel._this )
			{
				PopupFuel._this.Redraw( );
			}
		}
		else
		{
			lTime /= 10000000; // sec

			// Minutes and seconds, e.g. 125 s shows as "2:05".
			long lMin = lTime / 60;
			long lSec = lTime % 60;

			AppUI.SetText( _textFuelDate, string.Format( "{0}:{1:00}", lMin, lSec ) );
		}
	}

	public void SetUI( Defines.STPlayer stPlayer )
	{
		AppUI.SetText( _textName, stPlayer.strName );
		AppUI.SetText( _textTitle, TextManager.Get( stPlayer.iTitleId, TextManager.E_TYPE.TITLE ) );
		// Progress is measured within the current level, e.g. min 100, next 300 and exp 250 give
		// 150/200 = 0.75.
		_imgExpGauge.fillAmount = (float)( stPlayer.iExp - stPlayer.iCurrentLevelMinExp ) / (float)( stPlayer.iNextLevelUpExp - stPlayer.iCurrentLevelMinExp );
		AppUI.SetText( _textLV, stPlayer.iLevel.ToString( ) );
	}

	public void SetUIFuel( Defines.STFuelData stFuel )
	{
		_stFuel = stFuel;
		// A maximum of zero shows an empty bar instead of dividing by zero.
		AppUI.SetSlider( _sliderFuel, ( stFuel.iMaxFuel == 0 ) ? 0 : ( (float)stFuel.iRestFuel / stFuel.iMaxFuel ) );
		// Update replaces this clock time with the countdown or "00:00" on the next frame.
		AppUI.SetText( _textFuelDate, stFuel.dtNextCharge.ToString( "HH:mm" ) );
		AppUI.SetText( _textFuelCount, stFuel.iRestFuel.ToString( ) );
		AppUI.SetText( _textFuelMax, SharedData.stFuel.iMaxFuel.ToString( ) );
	}

	public void OnClickPlayerInfo( )
	{
		Loading.ShowSpin( false );
		App.sceneManager.AddSubScene( _goParent, "SBase/SPlayerinfo" );
	}

	public void OnClickFuelCharge( )
	{

		// 현재 가지고 있는 연료 아이템과, 보유 수량 체크.
		if( SharedData.stFuel.iRestFuel >= SharedData.stFuel.iMaxFuel )
		{
			TextManager.Data stText = TextManager.Get( - 1802, TextManager.E_TYPE.ERROR_PROTOCOL );
			AppUI.Toast( stText.strText, 3f );
			return;
		}

		{
			int iFuelItemCount = 0;
			// Counts items whose effect type is VALUE or PERCENT; any other type is ignored, and
			// only a nonzero count matters.
			var listItem = SharedData.stInventoryList.tableInven.GetList( );
			for( int i = 0, count = listItem.Count; i < count; ++i )
			{
				STInventory param = listItem[ i ];
				ItemByteData.Param itemParam = ItemManager.instance.Get( param.iItemId );
				switch( itemParam.eEffectType )
				{
				case E_ITEM_EFFECT_TYPE.VALUE:
				case E_ITEM_EFFECT_TYPE.PERCENT:
					++iFuelItemCount;
					break;
				}
			}
			if( 0 == iFuelItemCount )
			{
				// With no such item, a yes/no popup tied to "GoToShop" is shown instead of the
				// fuel list.
				PopupBoard.InstantiatePopup( _goParent, TextManager.Get( 1226, TextManager.E_TYPE.TEXT ).strText, "GoToShop", false, Defines.E_POPUP.YES_NO );
			}
			else
			{
				Loading.ShowSpin( false );
				App.sceneManager.AddSubScene( _goParent, "SMission/PopupFuelList", true, false, Defines.E_POPUP_FUEL.DEFAULT, 0 );
			}
		}


	}
}
