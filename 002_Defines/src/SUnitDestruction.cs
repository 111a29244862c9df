/*
 * Side panel for breaking down units chosen in the SUnitManage list. PreStart slides the panel in
 * and disables sort buttons and cells for units in use or set as partner. Each cell toggle calls
 * OnClickCell, which keeps running fame and FP totals and the list of chosen serials.
 * OnClickDestruction sends the break request unless a chosen unit is too rare, and a true
 * PopupBoard return sends it too. ResUnitBreak applies the reply: it drops broken units from the
 * owned tables, takes the new totals from the server and redraws the list.
 */
using UnityEngine;
using System.Collections;
using ga.util;

using UnityEngine.UI;
using System.Collections.Generic;
using Defines;


public class SUnitDestruction : NUIBaseScene
{
	public static SUnitDestruction _this;
	public Text _txtFameBack;
	public Text _txtFpback;
	public Text _txtFire;
	public Button _btnDestruction;
	[HideInInspector] public bool _bActiveDestruction;	
	
	/// <summary>
	/// Sum of the break rewards for the units currently chosen; reset to zero on clear and after
	/// each reply.
	/// </summary>
	private int _iAddFame;
	private int _iAddFp;
	/// <summary>
	/// Serials of chosen units, in choice order, sent as they stand in the break request.
	/// </summary>
	private List< long > _listDestructionUnitSn;
	
	public static SUnitDestruction InstantiatePrefab( GameObject goPrefab, Transform trParent, params object[] args ) {
		GameObject go = ( GameObject )Instantiate( goPrefab );
		go.name = "SUnitDestruction";
		go.transform.SetParent( trParent );
		go.transform.localPosition = new Vector3( -565, 0, 0 );
		// Relies on the new object's Awake having set _this during Instantiate.
		return _this.GetComponent< SUnitDestruction >();
	}

	/// <summary>
	/// Calls OnDestroy, which removes this object at the end of the frame, then starts TweenOut,
	/// and returns false rather than the base result.
	/// </summary>
	public override bool OnPreDestroy() {
		OnDestroy();
		TweenOut();
		return false;
	}

	public override void OnDestroy() {		
		Destroy( gameObject );
	}
	
	protected override void Awake() {
		base.Awake();
		_this = this;
		_iAddFame = 0;
		_iAddFp = 0;
		_listDestructionUnitSn = new List< long >();
	}
	
	public override void PreStart( object[] aoParam )
	{
		_bActiveDestruction = true;
		// The break button stays disabled until OnClickCell records at least one unit.
		_btnDestruction.interactable = false;

		Text txtCount = transform.FindChild( "information/item/count" ).GetComponent< Text >();
		AppUI.SetText( txtCount, TextManager.Get(13051, TextManager.E_TYPE.TEXT).strText );
		AppUI.SetText( _txtFire, TextManager.Get(13034, TextManager.E_TYPE.TEXT).strText );

		Debug.LogYellow( TextManager.Get(1104, TextManager.E_TYPE.TEXT).strText + " : " + SharedData.stProperty.iFame + TextManager.Get(1105, TextManager.E_TYPE.TEXT).strText + "  : " + SharedData.stProperty.iFp );

		TweenIn();
		
		//정렬 비활성
		if( null != SUnitManage._this )
		{
			int iNum = SUnitManage._this._sortBar.transform.childCount;
			
			// Stops one short of the child count, so the last child of the sort bar stays enabled.
			for( int i = 0 ; i < ( iNum - 1 ) ; i++ )
			{
				Button btnButton = SUnitManage._this._sortBar.transform.GetChild( i ).GetComponent< Button >();
				btnButton.interactable = false;
			}
		}

		//리스트 버튼 비활성
		List< CellUnitManger > listCell = SUnitManage._this._adapter._listCell;
		int iSize = listCell.Count;
		for( int i = 0 ; i < iSize ; i++ )
			if( listCell[ i ]._stData.bUsed || listCell[ i ]._stData.stUnit.iPartnerFlag == 1 ) listCell[ i ]._btnCell.interactable = false;

		Loading.HideSpin();
	}

	public override void ReturnStart(string strLastScene, params object[] aParam)
	{		
		switch(strLastScene)
		{
		case "PopupBoard":
			// A PopupBoard return carries a bool in slot 0; only true sends the break request,
			// with the spinner shown until ResUnitBreak hides it.
			bool bPopupBoard = ( bool )aParam[0];
			if( bPopupBoard )
			{
				Loading.ShowSpin();
				ProtoHandler._this.ReqUnitBreak( _listDestructionUnitSn );
			}
			break;
		case "SUnitDetail":
			// Coming back from unit details slides the panels back in.
			TweenInForUnitInfo();
			break;
		default:
			break;
		}
	}

	private void DrawText()
	{
		// Each label shows text 1104 or 1105, a space, text 20 and then the running total.
		AppUI.SetText( _txtFameBack, TextManager.Get(1104, TextManager.E_TYPE.TEXT).strText + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + _iAddFame );
		AppUI.SetText( _txtFpback, TextManager.Get(1105, TextManager.E_TYPE.TEXT).strText + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + _iAddFp );
	}

	private void TweenIn()
	{
		// Starts at x -565, the spot InstantiatePrefab uses, and moves to 0 after TWEEN_DELAY.
		AppUI.SetLocalPosition( transform, -565 );
		iTween.MoveTo(gameObject, iTween.Hash("x", 0, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
	}
	private void TweenOut()
	{
		_bActiveDestruction = false;
		iTween.MoveTo(gameObject, iTween.Hash("x", -752, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
		// OnDestroy is called by name through Invoke, 0.4 s after the slide starts.
		Invoke( "OnDestroy",0.4f );
	}

	public void TweenInForUnitInfo()
	{
		iTween.MoveTo(transform.FindChild("information").gameObject, iTween.Hash("x", -229, "time", TWEEN_TIME));
		iTween.MoveTo(transform.FindChild("Fire").gameObject, iTween.Hash("x", -492, "time", TWEEN_TIME));

		if( null != SUnitManage._this )
		{
			iTween.MoveTo( SUnitManage._this._goRight, iTween.Hash("x", 0, "time", TWEEN_TIME ) );
			StartCoroutine( coAppear() );
		}
	}

	IEnumerator coAppear()
	{
		// Waits one tween time so the left panel appears only after the right panel has moved
		// back.
		yield return new WaitForSeconds( TWEEN_TIME );
		SUnitManage._this._goLeft.SetActive( true );
		Loading.HideSpin();
		yield return null;
	}

	public void TweenOutForUnitInfo()
	{
		// Reverse of TweenInForUnitInfo: these panels leave after one tween time, the right panel
		// moves out to x 582 and the left panel hides at once.
		iTween.MoveTo(transform.FindChild("information").gameObject, iTween.Hash("x", -754, "time", TWEEN_TIME, "delay", TWEEN_TIME));
		iTween.MoveTo(transform.FindChild("Fire").gameObject, iTween.Hash("x", -658, "time", TWEEN_TIME, "delay", TWEEN_TIME));

		if( null != SUnitManage._this )
		{
			iTween.MoveTo( SUnitManage._this._goRight, iTween.Hash("x", 582, "time", TWEEN_TIME ) );
			SUnitManage._this._goLeft.SetActive( false );
		}
	}

	public override void OnClickBack(bool bHardwareBackButton = false)
	{		
		App.sceneManager.BackScene2( bHardwareBackButton );
		OnPreDestroy();		
	}
	
	public void OnClickRightKeep() {		
		// Clears the chosen serials and both totals and disables the break button.
		_listDestructionUnitSn.Clear();
		_btnDestruction.interactable = false;

		_iAddFame = 0;
		_iAddFp = 0;
		DrawText();
	}

	public void OnClickCell( bool bCheck, SUnitManage.EfficientAdapter.STData data )
	{
		//특정 유닛은 분해하지 못하도록
		if (data.stUnit.bLock) {
			return;
		}

		//선택
		if( bCheck )
		{
			_iAddFame += data.stUnit.iBreakFame;
			_iAddFp += data.stUnit.iBreakFP;
			_listDestructionUnitSn.Add( data.stUnit.lUnitSn );
		}
		//제외
		else {
			_iAddFame -= data.stUnit.iBreakFame;
			_iAddFp -= data.stUnit.iBreakFP;
			_listDestructionUnitSn.Remove( data.stUnit.lUnitSn );
		}

		//분해 버튼 비활성 && 선택 유무
		if( 0 == _listDestructionUnitSn.Count ) _btnDestruction.interactable = false;
		else _btnDestruction.interactable = true;

		DrawText();
	}
	
	public void OnClickDestruction()
	{		
		int iCount = _listDestructionUnitSn.Count;
		if( 0 == iCount ) return;
		for (int i = 0; i < iCount; i++) {
			STUnitData unitdata = SharedData.FindUnit(_listDestructionUnitSn[i]);
			// Any chosen unit with rarity 30 or more shows message 27000 and stops without
			// sending; units are looked up with SharedData.FindUnit.
			if ((int)unitdata.eRarity >= 30) {
				PopupBoard.InstantiatePopup(this.gameObject, TextManager.Get(27000, TextManager.E_TYPE.TEXT).strText);
				return;
			}
		}
		ProtoHandler._this.ReqUnitBreak( _listDestructionUnitSn );
	}
	
	public void ResUnitBreak( UnitBreakRes res )
	{
		for( int i = 0 ; i < res.BreakUnits.Count ; i++ )
		{
			// KeepFlag picks the table to remove from, the main owned table or the keep table;
			// serials not found are ignored.
			if( !res.BreakUnits[ i ].KeepFlag )
			{
				STUnitData stUnit = SharedData.tableMyUnit.Find( res.BreakUnits[ i ].UnitSn );
				if( null != stUnit ) SharedData.tableMyUnit.Remove( stUnit.lUnitSn, stUnit );
			}
			else
			{
				STUnitData stUnit = SharedData.tableMyUnitKeep.Find( res.BreakUnits[ i ].UnitSn );
				if( null != stUnit ) SharedData.tableMyUnitKeep.Remove( stUnit.lUnitSn, stUnit );
			}			
		}

		_iAddFame = 0;
		_iAddFp = 0;
		// Fame and FP come from the server reply rather than from adding the local totals.
		SharedData.stProperty.iFame = res.CurrentFame;
		SharedData.stProperty.iFp = res.CurrentFp;

		AppUI.SetText( _txtFameBack, TextManager.Get(1104, TextManager.E_TYPE.TEXT).strText + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + _iAddFame );
		AppUI.SetText( _txtFpback, TextManager.Get(1105, TextManager.E_TYPE.TEXT).strText + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + _iAddFp );

		// Cleared before the redraw; the selection list is emptied right after.
		SUnitManage._this._stLastCellData = null;
		SUnitManage._this.RedrawList(SortBar._stSortUnit, true);
		_listDestructionUnitSn.Clear();
				
		Loading.HideSpin();
	}
}
