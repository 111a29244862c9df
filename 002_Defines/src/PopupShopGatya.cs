/*
 * Shows a gacha bonus level picker. PreStart wraps each BonusGatyaLevelData from the response in
 * STGatyaBonusLevelData, hands the list to a recycling list adapter, fills the fixed labels and
 * draws once. The adapter builds six reusable cell views from a prefab, wires each cell's click to
 * OnClickCell through the static _this, and binds or unbinds data as cells enter and leave.
 * Clicking a cell records the selected level and redraws. Yes returns true with the bonus
 * parameter and level, and No returns false.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

public partial class PopupShopGatya : NUIPopupScene
{
	public static PopupShopGatya _this = null;

	// RectTransform
	public RectTransform	_rtPopup;
	public Button			_btnYes;
	public Button			_btnNo;
	public Text				_textTop1;
	public Text				_textTop2;
	public Image			_imgMoney;
	public Text				_textBottom11;
	public Text				_textBottom12;
	public Text				_textBottom21;
	public Text				_textBottom22;
	public NUIListViewVertical	_lv;
	public Scrollbar		_scrollbar;

	EfficientAdapter		_adapter;

	GatyaBonusByteData.Param _GatyaBonus;
	int _iLevel;

	public static PopupShopGatya InstantiatePopup( GameObject goParent,BonusGatyaLevelListRes res,GatyaBonusByteData.Param stGatyaBonus )
	{
		return App.sceneManager.AddPopup( goParent, "PopupShopGatya", null
			, true, res, stGatyaBonus ).GetComponent< PopupShopGatya >();
	}

	public override bool OnPreDestroy()
	{
		DestroyImmediate (this.gameObject);
		return true;
	}

	public override void PreStart(object[] aoParam)
	{
		// _this must be set before the adapter creates cell views, because getShuttleView
		// subscribes each cell to _this.OnClickCell.
		_this = this;
		BonusGatyaLevelListRes res = ( BonusGatyaLevelListRes )aoParam[0];
		_GatyaBonus = ( GatyaBonusByteData.Param ) aoParam[1];
		_adapter = new EfficientAdapter();

		// 샤틀 생성
		_adapter.SetScrollView( _lv );
		
		List<STGatyaBonusLevelData> list = new List<STGatyaBonusLevelData>();
		foreach( BonusGatyaLevelData item in res.BonusGatyaLevelList )
		{
			list.Add( new STGatyaBonusLevelData( item ));
		}
		// SetData must come before notifyDataSetChanged, otherwise getCount and EnterShuttle would
		// dereference a null list.
		_adapter.SetData( list );
		_adapter.notifyDataSetChanged( true );

		//! 상단
		AppUI.SetText( _textTop1, TextManager.Get( _GatyaBonus.iGatyaBonusId, TextManager.E_TYPE.GATYA_BONUS ) );
			
		AppUI.SetText( _textTop2, TextManager.Get( 8602, TextManager.E_TYPE.TEXT ).strText );
		
		//! 하단
		AppUI.SetText( _textBottom11, TextManager.Get( 8021, TextManager.E_TYPE.TEXT ).strText );
		AppUI.SetText( _textBottom21, TextManager.Get( 8022, TextManager.E_TYPE.TEXT ).strText );
		
		//! 버튼
		AppUI.SetText( _btnYes.transform.GetChild (0).GetComponent<Text> (), TextManager.Get( 9, TextManager.E_TYPE.TEXT ).strText );
		AppUI.SetText( _btnNo.transform.GetChild (0).GetComponent<Text> (), TextManager.Get( 10, TextManager.E_TYPE.TEXT ).strText );

		// The first draw passes sound flag 0.
		Draw (0);
	}
	
	public bool OnClickCell(RectTransform rt)
	{
		CellShopGatya cell = rt.GetComponent<CellShopGatya>();
		_iLevel = cell.Selected();
		// The sound flag is 1 while the clicked entry still has a remaining count (e.g.
		// RemainedCount 3), and 0 when it is 0 or below.
		int iSound = 0 < cell._stGatya.RemainedCount ? 1 : 0;
		Draw (iSound);
		return true;
	}
	
	// 확인
	public virtual void OnClickYes()
	{
		// _iLevel is only assigned in OnClickCell, so it is still 0 if Yes is pressed before any
		// cell is clicked.
		App.sceneManager.BackScene( true, _GatyaBonus, _iLevel );
	}
	
	
	// 취소
	public void OnClickNo()
	{
		App.sceneManager.BackScene( false );
	}


	public class EfficientAdapter : NUIShuttleAdapter
	{
		private List<STGatyaBonusLevelData> _listData;
		
		public EfficientAdapter()
		{}
		
		public void SetData( List<STGatyaBonusLevelData> listData )
		{
			_listData = listData;
		}
		
		public override int getCount()
		{
			return _listData.Count;
		}
		
		public override int getShuttleCount()
		{
			// Only six cell views are created and recycled, however many entries getCount reports.
			return 6;
		}
		
		public override float getShuttleWidth()
		{
			return 70.0f;
		}
		
		public override RectTransform getPrefab( ref RectTransform rtProto )
		{
			if( null == rtProto )
			{
				// The prefab is loaded once and cached through the ref parameter; later calls
				// return the same prototype.
				rtProto = ( ( GameObject )Resources.Load( "Prefab/Scene/SShop/CellShopGatya" ) ).GetComponent<RectTransform>();
			}
			return rtProto;
		}
		
		public override RectTransform getShuttleView( ref RectTransform rtProto, int iShuttleIdx )
		{
			RectTransform rt = (RectTransform) Instantiate( rtProto );
			rt.name = "c" + iShuttleIdx;
			CellShopGatya cell = rt.GetComponent<CellShopGatya>();
			cell.AddListener( PopupShopGatya._this.OnClickCell );
			return rt;
		}
		
		public override IEnumerator EnterShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			CellShopGatya cell = rtCell.GetComponent<CellShopGatya>();
			// iPosition indexes the data list directly, so it must lie between 0 and getCount() -
			// 1.
			cell.Enter( _listData[ iPosition ] );
			yield return null;
		}
		
		public override IEnumerator OutShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			CellShopGatya cell = rtCell.GetComponent<CellShopGatya>();
			cell.Out();
			yield return null;
		}
		
		public override void OnCompleteDataSetChanged()
		{
		}
	}
};
