/*
 * A side panel for the unit list that collects the serial numbers of units the player checks,
 * shows how many are picked and how many slots remain, and either stores them or takes them out of
 * storage depending on the manager's keep mode. PreStart disables cells for units that are in use
 * or partner-flagged, draws the counts and slides the panel in. OnClickCell and OnClickRightKeep
 * edit the pending list, and OnClickKeep or a confirmed "PopupBoard" return sends the request. The
 * matching response handler moves each listed unit between the two shared unit tables, clears the
 * list and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

using ProtoBuf;

public class SUnitKeep : NUIBaseScene 
{
	/// <summary>
	/// Set in Awake to the newest instance; InstantiatePrefab reads it right after Instantiate,
	/// which relies on Awake having already run on the new object.
	/// </summary>
	public	static	SUnitKeep 			_this;
	
	public	GameObject					_goKeep;
	public	GameObject					_goInformation;
	
	public	Button						_btnKeep;
	public	Text						_txtKeep;
	public	Text						_txt1;
	public	Text						_txt2;
	public	Text						_txt3;
	
	/// <summary>
	/// Serial numbers of the units checked for the pending request; emptied after each response and
	/// by OnClickRightKeep.
	/// </summary>
	List<long>							_listKeep;
	
	public static SUnitKeep InstantiatePrefab( GameObject goPrefab, Transform trParent, params object [] args )
	{
		GameObject go		= GameObject.Instantiate( goPrefab ) as GameObject;
		go.name				= "SUnitKeep";
		go.transform.SetParent( trParent );
		go.transform.localPosition	= new Vector3( -565f, 0f, 0f );
		// Returns the component through _this, which Awake set during Instantiate, rather than
		// reading it from go.
		return _this.GetComponent<SUnitKeep>();
	}
	
	public override bool OnPreDestroy()
	{
		// OnDestroy runs here directly and again through the Invoke that TweenOut schedules 0.4
		// seconds later.
		OnDestroy();
		TweenOut();

		return false;
	}
	
	public override void ReturnStart( string strLastScene, params object [] aParam )
	{
		switch (strLastScene)
		{
			case "PopupBoard"		:
				// aParam[0] must be a bool; a confirmed popup sends the same request OnClickKeep
				// would for the current keep mode.
				bool	bOK = (bool)aParam[0];	
				if ( bOK == true )
				{
					Loading.ShowSpin( false );		
					switch ((SUnitManage._this)._eKeep)
					{
						case SUnitManage.E_UNIT_KEEP.DEFAULT	:	ProtoHandler._this.ReqUnitKeepIn	( _listKeep );	break;
						case SUnitManage.E_UNIT_KEEP.KEEP		:	ProtoHandler._this.ReqUnitKeepOut	( _listKeep );	break;
					}					
		
				}
				break;
			case "SUnitDetail"		:	TweenInForUnitInfo(); break;
		}		
	}
	
	protected override void Awake()
	{
		_this		= this;
		
		base.Awake();
		
		_listKeep	= new List<long>();
	}
	
	public override void PreStart( params object [] aoParam )
	{
		_btnKeep.interactable = false;
		
		AppUI.SetText( _txtKeep,	TextManager.Get(4).strText			);
		
		List<CellUnitManger>	list	= (SUnitManage._this)._adapter._listCell;
		int		iTotal	= list.Count;
		for ( int i = 0; i < iTotal; i++ )
		{
			// Units that are in use or have a partner flag of 1 cannot be checked, so their cells
			// stop taking clicks.
			if ( list[i]._stData.bUsed == true || list[i]._stData.stUnit.iPartnerFlag == 1 )
			{
				list[i]._btnCell.interactable = false;
			}
		}
		
		DrawText();
		TweenIn();	
		
		Loading.HideSpin( false );	
	}
	
	public	void DrawText()
	{
		int	iKeepCnt	= _listKeep.Count;
		int iRemainCnt	= 0;
		
		switch ((SUnitManage._this)._eKeep)
		{
			case SUnitManage.E_UNIT_KEEP.DEFAULT	:	
				AppUI.SetText( _txt1, TextManager.Get(13059).strText );
				AppUI.SetText( _txt2, string.Format( TextManager.Get(13060).strText, iKeepCnt ) );
				iRemainCnt	= GetRemainCnt();
				// When no slots remain, the third line is wrapped in red color tags.
				if ( iRemainCnt == 0 )
					AppUI.SetText( _txt3, string.Format("<color=#ff0000>" + TextManager.Get(13061).strText + "</color>", iRemainCnt ) );
				else
					AppUI.SetText( _txt3, string.Format( TextManager.Get(13061).strText, iRemainCnt ) );
				
				break;
			case SUnitManage.E_UNIT_KEEP.KEEP	:
				AppUI.SetText( _txt1, TextManager.Get(13062).strText );
				AppUI.SetText( _txt2, string.Format( TextManager.Get(13063).strText, iKeepCnt ) );
				iRemainCnt	= GetRemainCnt();	
				if ( iRemainCnt == 0 )
					AppUI.SetText( _txt3, string.Format("<color=#ff0000>" + TextManager.Get(13064).strText + "</color>", iRemainCnt ) );
				else
					AppUI.SetText( _txt3, string.Format( TextManager.Get(13064).strText, iRemainCnt ) );
				
				break;

		}		
	}

	public int	GetRemainCnt()
	{
		int	iKeepCnt	= _listKeep.Count;
		int iRemainCnt	= 0;
		
		switch ((SUnitManage._this)._eKeep)
		{
			// Example: in DEFAULT mode with 30 keep slots, 25 units already stored and 3 checked,
			// the result is 30 - 25 - 3 = 2. KEEP mode does the same against the normal unit slots
			// and table, since those units move out of storage. The result can go below zero;
			// nothing here clamps it.
			case SUnitManage.E_UNIT_KEEP.DEFAULT	:	iRemainCnt	= SharedData.stPlayer.iKeepUnitSlot - SharedData.tableMyUnitKeep.GetCount() - iKeepCnt;	break;
			case SUnitManage.E_UNIT_KEEP.KEEP		:	iRemainCnt	= SharedData.stPlayer.iUnitSlot     - SharedData.tableMyUnit.GetCount() - iKeepCnt;			break;
		}
		
		return iRemainCnt;
	}	
	
	private	void	TweenIn()
	{
		// The panel starts at x -565, the same spot InstantiatePrefab uses, then slides to 0 after
		// TWEEN_DELAY.
		AppUI.SetLocalPosition( this.transform, -565f, float.NaN, float.NaN );
		iTween.MoveTo(this.gameObject, iTween.Hash( 
			"x",		0, 
			"time",		TWEEN_TIME,
			"delay",	TWEEN_DELAY
		));			
	}		

	private	void	TweenOut()
	{		
		iTween.MoveTo(this.gameObject, iTween.Hash( 
			"x",		-752, 
			"time",		TWEEN_TIME,
			"delay",	TWEEN_DELAY
		));				
		// OnDestroy is invoked by name after 0.4 seconds so the slide to -752 can play first.
		this.Invoke("OnDestroy", 0.4f);
	}	
	
	public	void	TweenInForUnitInfo()
	{
		// Brings the information and Keep children back into view and the manager's right panel to
		// 0; CoAppear shows the left panel again only after TWEEN_TIME.
		iTween.MoveTo(this.transform.FindChild("information").gameObject, iTween.Hash( 
			"x",		-229, 
			"time",		TWEEN_TIME
		));		
		iTween.MoveTo(this.transform.FindChild("Keep").gameObject, iTween.Hash( 
			"x",		-492, 
			"time",		TWEEN_TIME
		));		
		
		if ( null != SUnitManage._this )
		{
			iTween.MoveTo(SUnitManage._this._goRight, iTween.Hash( 
				"x",		0, 
				"time",		TWEEN_TIME
			));			
			StartCoroutine(CoAppear());					
		}
	}		
	
	IEnumerator	CoAppear()
	{
		yield return new WaitForSeconds( TWEEN_TIME );	
		SUnitManage._this._goLeft.SetActive( true );
		Loading.HideSpin(false);
		yield return null;
	}

	public	void	TweenOutForUnitInfo()
	{		
		// Reverse of TweenInForUnitInfo: the children move out after a TWEEN_TIME delay, while the
		// left panel hides at once.
		iTween.MoveTo(this.transform.FindChild("information").gameObject, iTween.Hash( 
			"x",		-754, 
			"time",		TWEEN_TIME,
			"delay",	TWEEN_TIME
		));				
		iTween.MoveTo(this.transform.FindChild("Keep").gameObject, iTween.Hash( 
			"x",		-658, 
			"time",		TWEEN_TIME,
			"delay",	TWEEN_TIME
		));							
		
		if ( null != SUnitManage._this )
		{
			iTween.MoveTo(SUnitManage._this._goRight, iTween.Hash( 
				"x",		582, 
				"time",		TWEEN_TIME
			));	
			SUnitManage._this._goLeft.SetActive( false );
		}		
		
	}			
	
	public	override void OnClickBack(bool bHardwareBackButton = false)
	{
		// Goes back a scene before OnPreDestroy starts the slide-out.
		App.sceneManager.BackScene2( bHardwareBackButton );
		OnPreDestroy();
	}
	
	//==================================================
	// 체크 리스트 정리
	//==================================================
	public	void	OnClickCell( bool bCheck, SUnitManage.EfficientAdapter.STData data )
	{
		// Checking adds the unit's serial and unchecking removes its first occurrence; the keep
		// button is enabled only while at least one serial is listed.
		if ( bCheck == true )
			_listKeep.Add( data.stUnit.lUnitSn );
		else
			_listKeep.Remove( data.stUnit.lUnitSn );
			
		if ( _listKeep.Count == 0 )
			_btnKeep.interactable = false;
		else
			_btnKeep.interactable = true;
			
		DrawText();
	}
	
	//==================================================
	// 리스트 초기화
	//==================================================	
	public	void	OnClickRightKeep()
	{
		_listKeep.Clear();
		_btnKeep.interactable = false;
		DrawText();
	}
	
	//==================================================
	// 보관함 보관/반출 요청
	//==================================================
	public	void	OnClickKeep()
	{
		int	iTotal	= _listKeep.Count;
		// An empty list sends nothing and shows no spinner.
		if ( iTotal == 0 )
			return;
			
		// The spinner stays up until ResUnitKeepIn or ResUnitKeepOut hides it.
		Loading.ShowSpin( false );	

		switch ((SUnitManage._this)._eKeep)
		{
			case SUnitManage.E_UNIT_KEEP.DEFAULT	:	ProtoHandler._this.ReqUnitKeepIn	( _listKeep );	break;
			case SUnitManage.E_UNIT_KEEP.KEEP		:	ProtoHandler._this.ReqUnitKeepOut	( _listKeep );	break;
		}
	}
	
	//==================================================
	// 보관함 유닛 보관
	//==================================================		
	public	void	ResUnitKeepIn(UnitKeepInRes res)
	{
		int	iTotal	= _listKeep.Count;
		
		for ( int i = 0; i < iTotal; i++ )
		{
			// Each checked serial is looked up in the normal table, removed, flagged as kept and
			// added to the keep table under the same serial; the response body res is not read.
			Defines.STUnitData	dataUnit	= SharedData.tableMyUnit.Find(_listKeep[i]);
			SharedData.tableMyUnit.Remove( dataUnit.lUnitSn, dataUnit );
			
			dataUnit.bKeep = true;	
			SharedData.tableMyUnitKeep.Add( dataUnit.lUnitSn, dataUnit );	
		}
		// Clearing the last cell data and redrawing the list colors updates the manager's view
		// before the list is emptied and the counts are redrawn.
		SUnitManage._this._stLastCellData		= null;
		SUnitManage._this.RedrawListColor( true );	
		_listKeep.Clear();

		DrawText();
		Loading.HideSpin(false);		
	}
	
	//==================================================
	// 보관함 유닛 반출
	//==================================================		
	public	void	ResUnitKeepOut(UnitKeepOutRes res)
	{
		int	iTotal	= _listKeep.Count;
		
		for ( int i = 0; i < iTotal; i++ )
		{
			// Mirror of ResUnitKeepIn: units leave the keep table, lose the keep flag and return
			// to the normal unit table.
			Defines.STUnitData	dataUnit	= SharedData.tableMyUnitKeep.Find(_listKeep[i]);
			SharedData.tableMyUnitKeep.Remove( dataUnit.lUnitSn, dataUnit );
			
			dataUnit.bKeep = false;	
			SharedData.tableMyUnit.Add( dataUnit.lUnitSn, dataUnit );	
		}
		SUnitManage._this._stLastCellData		= null;
		SUnitManage._this.RedrawListColor( true );	
		_listKeep.Clear();	
		
		DrawText();
		Loading.HideSpin(false);		
	}
		
}
