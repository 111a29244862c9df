/*
 * Lets the player browse owned units in a recycled scrolling list, preview one as adjutant, switch
 * its illustration and confirm the choice with the server. PreStart records the current adjutant
 * and seeds the shared selection in CellAdjutant. CoPreStart2 then waits for patching to finish
 * before it sorts the units and feeds them to EfficientAdapter. Clicking a cell updates the static
 * selection, previews the unit on BaseAdjutant and refreshes the illustration button through
 * SetChangeIllust. ResChangeAdjutant and ResUpdateUnitImage apply the replies to the two requests,
 * and TweenOut ends in OnTweenBack, which closes a sort popup or reopens PopupNotice and destroys
 * the scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class AdjutantList : NUIBaseScene
{
	/// <summary>
	/// Base text id for sort labels: sort index i shows text 2511 + i, the same ids AdjutantSort
	/// puts on its toggles.
	/// </summary>
	private	const	int				TEXT_UNIT_ID		= 2511;
	
	/// <summary>
	/// Set in PreStart so that cells, the sort popup and the adapter can call back into the live
	/// list.
	/// </summary>
	public static	AdjutantList	_this				= null;

	public			GameObject		_goLeft				;
	public			GameObject		_goRight			;
	public			Text			_textL				;
	public			Text			_textR				;
	public			Text			_textSort			;
	public			Text			_textChange			;
	public			Button			_btnChangeIllust	;
	public			BackFrameEx		_backFrame			;
	public			NUIListViewVertical	_listView		;
	private			EfficientAdapter _adapter			= null;
	/// <summary>
	/// Illustration button sprites indexed by SetChangeIllust: 0 and 1 for the two switchable
	/// states, 2 for the disabled look.
	/// </summary>
	private			Sprite[]		_asprIllutstButton	= null;

	/// <summary>
	/// Holds the open sort popup or null; OnClickSort uses it to choose between opening and
	/// closing, and AdjutantSort clears it when its close tween ends.
	/// </summary>
	[HideInInspector]
	public			AdjutantSort	_popSort			= null;
	/// <summary>
	/// Static, so the chosen sort survives closing and reopening this scene.
	/// </summary>
	private static	int				_iSortUnit			;

	/// <summary>
	/// Adjutant serial when the scene opened; OnClickBack restores it on BaseAdjutant if a
	/// different unit was previewed but not confirmed.
	/// </summary>
	private	long	_lOldUnitSn		;
	/// <summary>
	/// Set only by ResChangeAdjutant; it tells OnTweenBack to clear PopupNotice's unit text and
	/// redraw its list.
	/// </summary>
	private	bool	_bChanged		= false;

	public override bool OnPreDestroy()
	{
		// The cells are about to go away, so the shared highlighted-cell reference is dropped
		// before RedrawSelected or ResUpdateUnitImage can use it again.
		CellAdjutant._selected	= null;
		// The object itself is destroyed later, in OnTweenBack, once the slide-out finishes.
		TweenOut();
		return false;
	}

	public override void PreStart( params object[] aoParam )
	{
		_this			= this;
		base.PreStart( aoParam );

		_asprIllutstButton	= new Sprite[ 3 ];
		_asprIllutstButton[ 0 ] = AppUI.LoadSprite( "img/adjutant/icon_illustchange_A" );
		_asprIllutstButton[ 1 ] = AppUI.LoadSprite( "img/adjutant/icon_illustchange_B" );
		_asprIllutstButton[ 2 ] = AppUI.LoadSprite( "img/adjutant/icon_illustchange_off" );
		AppUI.SetText( _textChange, TextManager.Get( 1501, TextManager.E_TYPE.TEXT ) );

		_lOldUnitSn		= SharedData.stPlayer.lAdjutantUnitSn;

		// The shared selection starts at the current adjutant, so the matching cell is highlighted
		// when it scrolls into view.
		CellAdjutant._lUnitSn	= SharedData.stPlayer.lAdjutantUnitSn;

		StartCoroutine( CoPreStart2( aoParam ) );
	}

	IEnumerator CoPreStart2( params object[] aoParam )
	{
		// Nothing below runs until GamePatchManager reports completion; the check repeats at the
		// end of each frame.
		while ( GamePatchManager._bComplete == false )
		{
			yield return new WaitForEndOfFrame();
		}

		AppUI.SetText( _goLeft.transform.FindChild( "btnChangeIllust/Text" ).GetComponent< Text >(), TextManager.Get( 13035, TextManager.E_TYPE.TEXT ) );
		
		List<Defines.STUnitData> listUnit	= SharedData.tableMyUnit.GetList();
		// SortUnits casts the static index to E_SORT_UNIT and delegates to BaseSort.CompareUnit.
		listUnit.Sort( new SortUnits( _iSortUnit ) );

		_adapter			= new EfficientAdapter();
		_adapter.SetScrollView( _listView );
		_adapter.SetData( listUnit );
		// The adapter's OnCompleteDataSetChanged hides the loading spinner once the rebuild
		// finishes.
		_adapter.notifyDataSetChanged( true );
		
		AppUI.SetText( _textL, TextManager.Get( 1003, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _textR, SharedData.tableMyUnit.GetList().Count.ToString() );
		AppUI.SetText( _textSort, TextManager.Get( TEXT_UNIT_ID + _iSortUnit, TextManager.E_TYPE.TEXT ) );

		// Sets up the illustration button for the preselected unit.
		SetChangeIllust( CellAdjutant._lUnitSn );

		TweenIn();
	}

	/// <summary>
	/// 새 일러스트로 체인지 인지 판단해서 버튼 변경하고 이미지 아이디 리턴
	/// </summary>
	public int SetChangeIllust( long lUnitSn, bool bChangeAble = false )
	{
		// When bChangeAble is true the stored image flag is inverted, so the result describes the
		// state a switch would produce rather than the current one.
		STUnitData stUnit		= SharedData.tableMyUnit.Find( lUnitSn );
		bool	bNewImage		= stUnit.bEvolutionImgFlag;
		if ( bChangeAble )
		{
			bNewImage	= !stUnit.bEvolutionImgFlag;
		}

		bool	bCanChange		= false;
		int		iButtonSprite	= 2;
		int		iImgId			= stUnit.iImgId;
		// The last digit of the rarity value picks the comparison entry: rarity 23 gives 3, so the
		// base data of unit id iId - 3 is checked. A 0 leaves the button disabled on sprite 2.
		int		iAwakeCnt		= (int)stUnit.eRarity % 10;
		if ( 0 < iAwakeCnt )
		{
			UnitByteData.Param	stParam			= TeamDatabase.GetUnit( stUnit.iId - iAwakeCnt );
			int					iPrevImgId		= stParam.iImgId;

			// A second illustration exists only if that entry's image differs. Sprite 1 then marks
			// the new image; sprite 0 marks the previous one, and a positive iPrevEvolutionImageId
			// becomes the returned id.
			if ( iImgId != iPrevImgId )
			{
				bCanChange		= true;
				if ( bNewImage )
				{
					iButtonSprite	= 1;
				}
				else
				{
					iButtonSprite	= 0;
					if ( 0 < stUnit.iPrevEvolutionImageId )
					{
						iImgId		= stUnit.iPrevEvolutionImageId;
					}
				}
			}
		}
		_btnChangeIllust.interactable	= bCanChange;

		AppUI.SetImage( _btnChangeIllust.image, _asprIllutstButton[ iButtonSprite ] );

		// OnClickChangeIllust sends this id to the server.
		return	iImgId;
	}

	private	void	TweenIn()
	{
		_backFrame.TweenIn();

		// The panels start offscreen (left at -900, right at 600) and both slide in over 0.5 s
		// after TWEEN_TIME.
		AppUI.SetLocalPosition( _goLeft.transform, -900.0f );
		iTween.MoveTo( _goLeft, iTween.Hash( "x", -436, "easeType", iTween.EaseType.easeInQuart, "delay", TWEEN_TIME, "time", 0.5f ) );
		AppUI.SetLocalPosition( _goRight.transform, 600.0f );
		iTween.MoveTo( _goRight, iTween.Hash( "x", 0, "easeType", iTween.EaseType.easeInQuart, "delay", TWEEN_TIME, "time", 0.5f ) );
	}

	private	void	TweenOut()
	{
		_backFrame.TweenOut();

		iTween.MoveTo( _goLeft, iTween.Hash( "x", -900, "easeType", iTween.EaseType.easeOutQuart, "time", 0.5f ) );
		// Only the right panel's tween has a completion callback, so OnTweenBack runs once.
		iTween.MoveTo( _goRight, iTween.Hash( "x", 600, "easeType", iTween.EaseType.easeOutQuart, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "OnTweenBack" ) );
	}

	public	bool	OnClickCell( RectTransform rt )
	{
		CellAdjutant	cell	= rt.GetComponent< CellAdjutant >();
		// Selecting only previews: BaseAdjutant shows the unit, but nothing is stored until
		// ResChangeAdjutant runs.
		CellAdjutant._lUnitSn	= cell._stUnit.lUnitSn;
		cell.RedrawSelected();
		BaseAdjutant._this.SetAdjutant( CellAdjutant._lUnitSn );
		SetChangeIllust( CellAdjutant._lUnitSn );
		return	false;
	}

	public	void	OnClickChangeIllust()
	{
		Loading.ShowSpin();
		// Passing true flips the image flag, so the requested id is the illustration not currently
		// shown, and the button already shows that state.
		int		iNewImg		= SetChangeIllust( CellAdjutant._lUnitSn, true );
		ProtoHandler._this.ReqUpdateUnitImage( CellAdjutant._lUnitSn, ( short )iNewImg );
	}

	public	void	OnClickChange()
	{
		Loading.ShowSpin();
		// Stops the illustration switch from sending while the adjutant change is pending.
		_btnChangeIllust.interactable	= false;
		ProtoHandler._this.ReqChangeAdjutant( CellAdjutant._lUnitSn );
	}

	public	void	OnClickSort()
	{
		// Works as a toggle: it opens the popup with the current sort index, or asks the open one
		// to slide away.
		if ( null == _popSort )
		{
			_popSort	= App.sceneManager.AddSubScene( gameObject, "SBase/AdjutantSort", true, true, _iSortUnit ).GetComponent< AdjutantSort >();
		}
		else
		{
			_popSort.ClickBack();
		}
	}

	private	void	OnTweenBack()
	{
		// While the sort popup is still open, it is told to close and this scene stays in place.
		if ( null != _popSort )
		{
			OnClickSort();
			return;
		}

		// PopupNotice is shown again and this list destroyed only when the notice is currently
		// inactive.
		if ( PopupNotice._this.gameObject.activeSelf == false )
		{
			PopupNotice._this.gameObject.SetActive( true );
			PopupNotice._this.TweenIn( true );

			if ( _bChanged )
			{
				// After a confirmed change, the notice's unit text is emptied before its list
				// redraws.
				PopupNotice._strUnitText	= string.Empty;
				if ( null != PopupNotice._this )
				{
					PopupNotice._this.RedrawList();
				}
			}

			GameObject.Destroy( gameObject );
		}
	}

	public void OnToggleSort( int i, string strText, Toggle toggle )
	{
		// A toggle group also fires for the toggle being switched off; only the newly checked one
		// is handled.
		if ( toggle.isOn == true )
		{
			_iSortUnit	= i;
			AppUI.SetText( _textSort, TextManager.Get( TEXT_UNIT_ID + _iSortUnit, TextManager.E_TYPE.TEXT ) );
			// Closes the popup, because _popSort is still set.
			OnClickSort();

			// Re-sorting and handing the list to the adapter refreshes every visible cell.
			List<Defines.STUnitData> listUnit	= SharedData.tableMyUnit.GetList();
			listUnit.Sort( new SortUnits( _iSortUnit ) );
			_adapter.SetData( listUnit );
			_adapter.notifyDataSetChanged( true );
		}
	}

	public	override	void	OnClickBack( bool bHardwareBackButton = false )
	{
		Loading.ShowSpin();
		App.sceneManager.BackScene();

		// Undoes any unconfirmed preview.
		if ( CellAdjutant._lUnitSn != _lOldUnitSn )
		{
			BaseAdjutant._this.SetAdjutant( _lOldUnitSn );
		}
	}

	public	void	ResChangeAdjutant()
	{
		_bChanged					= true;
		Loading.HideSpin();

		// Records the selected serial as the player's adjutant, plays its change voice and leaves
		// the scene; _bChanged makes OnTweenBack redraw PopupNotice.
		SharedData.stPlayer.lAdjutantUnitSn	= CellAdjutant._lUnitSn;
		SoundOutputManager.PlayVoice( SharedData.stPlayer.lAdjutantUnitSn, SoundData.ADJUTANT.CHANGE );

		Loading.ShowSpin();
		App.sceneManager.BackScene();
	}

	public	void	ResUpdateUnitImage( UpdateUnitImageRes res )
	{
		// Refreshes the cached unit from the reply; if none is found, a new record is built and
		// filed in the kept or normal table by bKeep.
		STUnitData stUnit	= SharedData.tableMyUnit.Find( res.Unit.UnitSn );
		if ( stUnit != null )
		{
			stUnit.SetProto( res.Unit );
		}
		else
		{
			Debug.LogError( "여기 작동하면 문제 : 유닛데이타는 있어야 한다." );

			stUnit							= new STUnitData( res.Unit );
			if ( stUnit.bKeep == false )
			{
				SharedData.tableMyUnit.Add( stUnit.lUnitSn, stUnit );
			}
			else
			{
				SharedData.tableMyUnitKeep.Add( stUnit.lUnitSn, stUnit );
			}
		}
		// Reloads BaseAdjutant's display and the highlighted cell's icon so both show the new
		// image.
		BaseAdjutant._this.SetAdjutant( res.Unit.UnitSn );

		if ( null != CellAdjutant._selected )
		{
			CellAdjutant._selected.RedrawIcon();
		}
	}

	public class SortUnits : BaseSort, IComparer< STUnitData >
	{
		public SortUnits( int iSort )
		{
			_eSortUnit	= ( E_SORT_UNIT )iSort;
		}

		public int Compare( STUnitData a, STUnitData b )
		{
			return CompareUnit( a, b, 0 );
		}
	}

	/// <summary>
	/// Adapter for the recycled list view: seven cell instances 116 units wide are reused;
	/// EnterShuttle binds the unit at a list position to a cell and OutShuttle blanks it.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{
		private	List< STUnitData > _listData		= new List< STUnitData >();

		/// <summary>
		/// Keeps the list reference; callers pass a freshly sorted list and then call
		/// notifyDataSetChanged.
		/// </summary>
		public	void			SetData( List< STUnitData > listData ) { _listData = listData; }

		public override int getCount()
		{
			return _listData.Count;
		}

	    public override int getShuttleCount()
	    {
	        return 7;
	    }

		public override float	getShuttleWidth()
		{
			return 116.0f;
		}

		public override RectTransform	getPrefab(ref RectTransform rtProto)
		{
			// The prototype is loaded once and cached through the ref parameter.
			if ( null == rtProto )
			{
				rtProto	= ( ( GameObject )Resources.Load( "Prefab/Scene/SBase/CellAdjutant" ) ).GetComponent< RectTransform >();
			}
			return rtProto;
		}
		
		public override RectTransform	getShuttleView( ref RectTransform rtProto, int iShuttleIdx )
		{
			RectTransform	rt		= Instantiate< RectTransform >( rtProto );
			rt.name					= "c" + iShuttleIdx;

			CellAdjutant	cell	= rt.GetComponent< CellAdjutant >();
			// Every cell click goes to OnClickCell on the live list.
			cell.AddListener( AdjutantList._this.OnClickCell );

			return rt;
		}

		public override IEnumerator EnterShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			CellAdjutant	cell	= rtCell.GetComponent< CellAdjutant >();
		
			cell.Enter( _listData[ iPosition ] );
			yield return null;
		}

		public override IEnumerator OutShuttle( RectTransform rtCell, int iShuttleIdx, int iPosition )
		{
			CellAdjutant	cell	= rtCell.GetComponent< CellAdjutant >();

			cell.Out();
			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
			Debug.Log( "OnCompleteDataSetChanged" );
			Loading.HideSpin();
		}
    }
}
