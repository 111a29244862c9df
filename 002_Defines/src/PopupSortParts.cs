/*
 * Shows a popup that edits sort and filter settings for one part kind (WEAPON, TOP or LEG), chosen
 * by the int in aoParam[0]. PreStart creates fresh settings objects, and CoPreStart2 copies
 * SortBar's current settings for that kind into them. It then builds each toggle group by reusing
 * and cloning its Toggle1 and sets every toggle's state with its listener muted. The OnToggle
 * handlers write the selections back into the working copy as bitmasks or indexes. OnClickOK hands
 * the copy to SortBar and BackScene and then saves it to a normal or keep file; OnClickCancel just
 * goes back. The static Save and Load pairs share one ByteArrayManager and must write and read
 * fields in the same order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

public class PopupSortParts : NUIBaseScene
{
	/// <summary>
	/// Basic sort choices are indexes 0 to 7, and the label for index i is text id TEXT_BASIC_ID +
	/// i. An iBasic of TEXT_BASIC_COUNT or more belongs to the advanced list instead.
	/// </summary>
	private const int TEXT_BASIC_ID = 31200;
	private const int TEXT_BASIC_COUNT = 8;
	/// <summary>
	/// The first advanced label for each part kind; advanced index k in iBasic uses text id
	/// TEXT_TOP_ID_x + k - TEXT_BASIC_COUNT, so a weapon iBasic of 10 gives 31250 + 2 = 31252.
	/// </summary>
	private const int TEXT_TOP_ID_WEAPON = 31250;
	private const int TEXT_TOP_ID_TOP = 31300;
	private const int TEXT_TOP_ID_LEG = 31350;

	/// <summary>
	/// Files written by Save and read by Load; OnClickOK picks these when the keep mode resolves to
	/// DEFAULT.
	/// </summary>
	private const string FILE_SORT_WEAPON = "sortweapon2.sav";
	private const string FILE_SORT_TOP = "sorttop3.sav";
	private const string FILE_SORT_LEG = "sortleg3.sav";

	/// <summary>
	/// Files written by SaveKeep and read by LoadKeep, picked when the keep mode resolves to
	/// ALL_KEEP.
	/// </summary>
	private const string FILE_SORT_WEAPON_KEEP = "sortweaponkeep.sav";
	private const string FILE_SORT_TOP_KEEP = "sorttopkeep.sav";
	private const string FILE_SORT_LEG_KEEP = "sortlegkeep.sav";

	/// <summary>
	/// Working copies edited by the popup. Only the one matching _eParts is filled from SortBar and
	/// changed; the other two keep their defaults.
	/// </summary>
	private STSortWeapon _stSortWeapon = null;
	private STSortTop _stSortTop = null;
	private STSortLeg _stSortLeg = null;
	
	public UnityEngine.UI.Text	_textLeft;
	public UnityEngine.UI.Text	_textRight;
	public UnityEngine.UI.Text	_textOK;
	public UnityEngine.UI.Text	_textCancel;

	/// レアリティ 
	public GameObject			_goRarity;
	public UnityEngine.UI.Text	_textRarity;
	public GameObject			_goCategory;
	public UnityEngine.UI.Text	_textCategory;
	public GameObject			_goType;
	public UnityEngine.UI.Text	_textType;
	public GameObject			_goBasic;
	public UnityEngine.UI.Text	_textBasic;
	public GameObject			_goParameter;
	public UnityEngine.UI.Text	_textParameter;
	public GameObject			_goTop;
	public UnityEngine.UI.Text	_textTop;
	public GameObject			_goSetHagane;
	public UnityEngine.UI.Text	_txtSetHagane;

	/// <summary>
	/// iBasic is one index shared by the basic group (0 to 7) and the advanced group (8 and up).
	/// iParameter is the index of the selected parameter toggle. eRarity and eSetHagane are
	/// bitmasks in which bit i mirrors the toggle named Toggle(i+1).
	/// </summary>
	public class STSortBase
	{
		public int iBasic = 0;		///< 基本ソート
		public int iParameter = 0;	///< パラメータで絞る

		public Defines.E_SORT_PARTS_RARITY			eRarity = Defines.E_SORT_PARTS_RARITY.ALL;		///< 装備のレアリティで絞る
		public Defines.E_SORT_SETHAGANE_CATEGORY	eSetHagane = Defines.E_SORT_SETHAGANE_CATEGORY.ALL;		///< 設定鋼板で絞る
		/// <summary>
		/// No toggle in this popup changes this flag; it is only copied in CopySortBase and written
		/// by Save, read by Load, and shown through SetUpDown.
		/// </summary>
		public bool bUpDown = true;		///< パラメータの大小 true 大 false 小 デフォルト大
	}

	public class STSortWeapon : STSortBase
	{
		public Defines.E_SORT_WEAPON_CATEGORY	eCategory = Defines.E_SORT_WEAPON_CATEGORY.ALL;		///< ジャンルで絞る
		public Defines.E_SORT_WEAPON_AMMO		eAmmo = Defines.E_SORT_WEAPON_AMMO.ALL;			///< 弾倉タイプで絞る
	}

	public class STSortTop : STSortBase
	{
		public Defines.E_SORT_TOP_CATEGORY	eCategory = Defines.E_SORT_TOP_CATEGORY.ALL;		///< ジャンルで絞る
		public Defines.E_SORT_TOP_SEARCH	eSearch = Defines.E_SORT_TOP_SEARCH.ALL;			///< 索敵タイプで絞る
	}

	public class STSortLeg : STSortBase
	{
		public Defines.E_SORT_LEG_CATEGORY	eCategory = Defines.E_SORT_LEG_CATEGORY.ALL;		///< ジャンルで絞る
	}

	/// <summary>
	/// Set once from aoParam[0] in CoPreStart2; each toggle handler and OnClickOK branch on it to
	/// choose which working copy to touch.
	/// </summary>
	private Defines.E_PARTS_TYPE _eParts = Defines.E_PARTS_TYPE.WEAPON;

	/// <summary>
	/// Plays the window-close sound and destroys this popup's own GameObject, then returns true.
	/// </summary>
	public override bool OnPreDestroy()
	{
		SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_window_off );

		GameObject.Destroy(gameObject);
		return true;
	}

	/// <summary>
	/// The working objects must exist before the coroutine starts, because CoPreStart2 copies
	/// values into them field by field rather than replacing them.
	/// </summary>
	public override void PreStart( object[] aoParam )
	{
		_stSortWeapon = new STSortWeapon();
		_stSortTop = new STSortTop();
		_stSortLeg = new STSortLeg();

		SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_window_on );

		StartCoroutine( CoPreStart2( aoParam ) );
	}

	/// <summary>
	/// Copies only the shared base fields; callers copy the subclass fields themselves. Copying
	/// field by field keeps the working object separate from SortBar's object, so edits made here
	/// do not reach SortBar until OnClickOK, and Cancel discards them.
	/// </summary>
	private static void CopySortBase( STSortBase stSrc, STSortBase stDst )
	{
		stDst.iBasic = stSrc.iBasic;
		stDst.iParameter = stSrc.iParameter;
		stDst.eRarity = stSrc.eRarity;
		stDst.eSetHagane = stSrc.eSetHagane;
		stDst.bUpDown = stSrc.bUpDown;
	}

	/// <summary>
	/// The only yield is at the end, so StartCoroutine runs all of this setup straight away in its
	/// first step. Each switch case loads its part's settings, shows or hides the type group, and
	/// sets the toggle counts and base text ids that the loops below use.
	/// </summary>
	public IEnumerator CoPreStart2( object[] aoParam )
	{
		int iCategoryCount = 0;
		int iCategoryTextId = 0;
		int iTypeCount = 0;
		int iTypeTextId = 0;
		int iTopCount = 0;
		int iTopTextId = 0;
		// The count of 2 is used by both the parameter group and the SetHagane group; their labels
		// come from consecutive text ids starting at the two ids set here.
		int iParameterCount = 2;
		int iParameterTextId = 31150;
		int iTextId = 0;
		int iSetHaganeTextId = 31152;

		// aoParam[0] is unboxed as an int and then cast to the enum; for any value outside the
		// three cases, no settings are copied and the counts stay 0.
		_eParts = (Defines.E_PARTS_TYPE)(int)aoParam[ 0 ];
		switch( _eParts )
		{
			case Defines.E_PARTS_TYPE.WEAPON:
				CopySortBase( SortBar._stSortWeapon, _stSortWeapon );
				_stSortWeapon.eCategory = SortBar._stSortWeapon.eCategory;
				_stSortWeapon.eAmmo = SortBar._stSortWeapon.eAmmo;
				// The type group is shown only for WEAPON and TOP; the section that builds the
				// type toggles checks activeSelf, so it is skipped for LEG.
				_goType.SetActive( true );
				AppUI.SetText( _textType, TextManager.Get( 30108, TextManager.E_TYPE.TEXT ) );
				iCategoryCount = 8;
				iCategoryTextId = 31000;
				iTypeCount = 3;
				iTypeTextId = 31100;
				iTopCount = 6;
				iTopTextId = TEXT_TOP_ID_WEAPON;
				iTextId = 30111;
				break;
			case Defines.E_PARTS_TYPE.TOP:
				CopySortBase( SortBar._stSortTop, _stSortTop );
				_stSortTop.eCategory = SortBar._stSortTop.eCategory;
				_stSortTop.eSearch = SortBar._stSortTop.eSearch;
				_goType.SetActive( true );
				AppUI.SetText( _textType, TextManager.Get( 30109, TextManager.E_TYPE.TEXT ) );
				iCategoryCount = 5;
				iCategoryTextId = 33000;
				iTypeCount = 2;
				iTypeTextId = 31110;
				iTopCount = 5;
				iTopTextId = TEXT_TOP_ID_TOP;
				iTextId = 30105;
				break;
			case Defines.E_PARTS_TYPE.LEG:
				CopySortBase( SortBar._stSortLeg, _stSortLeg );
				_stSortLeg.eCategory = SortBar._stSortLeg.eCategory;
				// LEG has no type filter, so iTypeCount stays 0 and its type group is hidden.
				_goType.SetActive( false );
				iCategoryCount = 5;
				iCategoryTextId = 33005;
				iTopCount = 4;
				iTopTextId = TEXT_TOP_ID_LEG;
				iTextId = 30113;
				break;
		}

		AppUI.SetText( _textLeft, TextManager.Get( 30100, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _textRight, TextManager.Get( 30101, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _textOK, TextManager.Get( 4, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _textCancel, TextManager.Get( 5, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _textRarity, TextManager.Get( 30102, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _textCategory, TextManager.Get( 30103, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _textBasic, TextManager.Get( 30104, TextManager.E_TYPE.TEXT ) );
		// iTextId comes from the switch, so the heading of the advanced group differs per part
		// kind.
		AppUI.SetText( _textTop, TextManager.Get( iTextId, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _textParameter, TextManager.Get( 30106, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _txtSetHagane, TextManager.Get( 30202, TextManager.E_TYPE.TEXT ) );

		// レアリティ 
		for( int i = 0; i < 6; i++ )
		{
			// The six rarity toggles already exist as Toggle1 to Toggle6. Toggle(i+1) is on when
			// bit i of eRarity is set; for example, an eRarity of 5 (binary 101) turns on Toggle1
			// and Toggle3.
			int iRarity;

			switch( _eParts )
			{
				case Defines.E_PARTS_TYPE.WEAPON:	iRarity = (int)_stSortWeapon.eRarity;		break;
				case Defines.E_PARTS_TYPE.TOP:		iRarity = (int)_stSortTop.eRarity;			break;
				default:							iRarity = (int)_stSortLeg.eRarity;			break;
			}

			Toggle toggle = _goRarity.transform.FindChild( "Toggle" + ( i + 1 ) ).GetComponent< Toggle >();

			// Muting persistent listener 0 stops the isOn change from calling its handler.
			// Otherwise the handler would rebuild the mask from toggles that are only partly set
			// and overwrite the working copy.
			toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.Off ); // イベントを一時的に解除
			
			if( 0 != ( iRarity & ( 1 << i ) ) )
			{ 
				toggle.isOn = true;
			}
			else
			{
				toggle.isOn = false;
			}
			
			// 再登録
			toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.RuntimeOnly );
		}

		// Category bit i mirrors category toggle i, in the same way as rarity.
		int iCategory = 0;

		// ジャンル表示 
		GameObject goToggle = _goCategory.transform.FindChild( "Toggle1" ).gameObject;

		// Toggle1 is reused for i = 0, and the rest are cloned from it and named Toggle(i+1) on a
		// three-column grid. The x position is -465 + (i % 3) * 150 and the y position is 74 - (i
		// / 3) * 69; for example, i = 4 lands at (-315, 5). SetParent appends each clone as the
		// last child, so hierarchy order matches bit order for OnToggleCategory.
		for( int i = 0; i < iCategoryCount; i++ )
		{
			GameObject goInstan = null;

			if( 0 < i )
			{
				goInstan = GameObject.Instantiate( goToggle ) as GameObject;
				goInstan.name = "Toggle" + ( i + 1 );
				goInstan.transform.SetParent( _goCategory.transform );
				AppUI.SetLocalPosition( goInstan.transform, ( -465 + ( i % 3 ) * 150 ), ( 74 - ( i / 3 ) * 69 ) );
			}
			else
			{
				goInstan = goToggle;
			}
			Text text = goInstan.transform.FindChild( "Text" ).GetComponent< Text >();
			AppUI.SetText( text, TextManager.Get( iCategoryTextId + i, TextManager.E_TYPE.TEXT ) );
			
			Sprite sprGenre = null;

			switch( _eParts )
			{
				case Defines.E_PARTS_TYPE.WEAPON:
					iCategory = (int)_stSortWeapon.eCategory;
					// The genre sprite getters take a 1-based index, so toggle i shows sprite i +
					// 1.
					sprGenre = SharedData.GetGenreW( i + 1 );
					break;
				case Defines.E_PARTS_TYPE.TOP:
					iCategory = (int)_stSortTop.eCategory;
					sprGenre = SharedData.GetGenreT( i + 1 );
					break;
				case Defines.E_PARTS_TYPE.LEG:
					iCategory = (int)_stSortLeg.eCategory;
					sprGenre = SharedData.GetGenreL( i + 1 );
					break;
			}

			Image imgIcon = goInstan.transform.FindChild( "icon" ).GetComponent<Image>();
			AppUI.SetImage( imgIcon, sprGenre, true );

			Toggle toggle = goInstan.GetComponent< Toggle >();
			toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.Off ); // イベントを一時的に解除
			if( 0 != ( iCategory & ( 1 << i ) ) )
			{ 
				toggle.isOn = true;
			}
			else
			{
				toggle.isOn = false;
			}
			
			// 再登録
			toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.RuntimeOnly );
		}

		// 弾倉表示 
		if( _goType.activeSelf )
		{
			// This section runs only when the switch above activated _goType, which happens for
			// WEAPON and TOP.
			int iType = 0;

			
			goToggle = _goType.transform.FindChild( "Toggle1" ).gameObject;
			
			for( int i = 0; i < iTypeCount; i++ )
			{
				GameObject goInstan = null;

				if( 0 < i )
				{
					goInstan = GameObject.Instantiate( goToggle ) as GameObject;
					goInstan.name = "Toggle" + ( i + 1 );
					goInstan.transform.SetParent( _goType.transform );
					AppUI.SetLocalPosition( goInstan.transform, ( -465 + ( i % 3 ) * 150 ), ( 74 - ( i / 3 ) * 69 ) );
				}
				else
				{
					goInstan = goToggle;
				}
				Text text = goInstan.transform.FindChild( "Text" ).GetComponent< Text >();
				AppUI.SetText( text, TextManager.Get( iTypeTextId + i, TextManager.E_TYPE.TEXT ) );
				
				// Weapon ammo toggle i maps to bit i, while top search toggle i maps to bit i + 1,
				// so bit 0 of eSearch has no toggle. For example, an eSearch of 6 (binary 110)
				// turns on both top toggles.
				int iBitPos = 0;

				switch( _eParts )
				{
					case Defines.E_PARTS_TYPE.WEAPON:
						iBitPos = 1 << i;
						iType = (int)_stSortWeapon.eAmmo;
						break;
					default:
						iBitPos = 1 << ( i + 1 );
						iType = (int)_stSortTop.eSearch;
						break;
				}
				
				Toggle toggle = goInstan.GetComponent< Toggle >();
				toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.Off ); // イベントを一時的に解除
				if( 0 != ( iType & iBitPos ) )
				{
					toggle.isOn = true;
				}
				else
				{
					toggle.isOn = false;
				}
				
				// 再登録
				toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.RuntimeOnly );
			}
		}

		// 基本ソート
		goToggle = _goBasic.transform.FindChild( "Toggle1" ).gameObject;

		// Eight basic toggles are laid out on a four-column grid at x = -540 + (i % 4) * 150 and y
		// = 75 - (i / 4) * 69; for example, i = 5 lands at (-390, 6). This is a single choice, so
		// only the toggle whose index equals iBasic is turned on.
		for( int i = 0; i < TEXT_BASIC_COUNT; i++ )
		{
			GameObject goInstan = null;

			if( 0 < i )
			{
				goInstan = GameObject.Instantiate( goToggle ) as GameObject;
				goInstan.name = "Toggle" + ( i + 1 );
				goInstan.transform.SetParent( _goBasic.transform );
				AppUI.SetLocalPosition( goInstan.transform, ( -540 + ( i % 4 ) * 150 ), ( 75 - ( i / 4 ) * 69 ) );
			}
			else
			{
				goInstan = goToggle;
			}
			Text text = goInstan.transform.FindChild( "Text" ).GetComponent< Text >();
			AppUI.SetText( text, TextManager.Get( TEXT_BASIC_ID + i, TextManager.E_TYPE.TEXT ) );

			int iBasic = 0;

			switch( _eParts )
			{
				case Defines.E_PARTS_TYPE.WEAPON:	iBasic = _stSortWeapon.iBasic;	break;
				case Defines.E_PARTS_TYPE.TOP:		iBasic = _stSortTop.iBasic;		break;
				case Defines.E_PARTS_TYPE.LEG:		iBasic = _stSortLeg.iBasic;		break;
			}
			Toggle toggle = goInstan.GetComponent< Toggle >();
			toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.Off ); // イベントを一時的に解除
			if( iBasic == i )
			{
				toggle.isOn = true;
			}
			else
			{
				toggle.isOn = false;
			}
			
			// 再登録
			toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.RuntimeOnly );
		}

		// 上級ソート 
		goToggle = _goTop.transform.FindChild( "Toggle1" ).gameObject;

		// Advanced toggles use the same four-column grid as the basic ones, but their indexes
		// continue after the basic range.
		for( int i = 0; i < iTopCount; i++ )
		{
			GameObject goInstan = null;

			if( 0 < i )
			{
				goInstan = GameObject.Instantiate( goToggle ) as GameObject;
				goInstan.transform.SetParent( _goTop.transform );
				AppUI.SetLocalPosition( goInstan.transform, ( -540 + ( i % 4 ) * 150 ), ( 75 - ( i / 4 ) * 69 ) );
			}
			else
			{
				goInstan = goToggle;
			}
			// Every advanced toggle is renamed, including the reused first one, to Toggle(i + 9).
			// OnToggleTop then parses the name back to iBasic = i + 8; for example, i = 2 gives
			// "Toggle11" and an index of 10, which matches the check below.
			goInstan.name = "Toggle" + ( i + TEXT_BASIC_COUNT + 1 );
			Text text = goInstan.transform.FindChild( "Text" ).GetComponent< Text >();
			AppUI.SetText( text, TextManager.Get( iTopTextId + i, TextManager.E_TYPE.TEXT ) );

			// This reads the same iBasic as the basic group, so across both groups at most one
			// toggle starts on.
			int iBasic = 0;

			switch( _eParts )
			{
				case Defines.E_PARTS_TYPE.WEAPON:	iBasic = _stSortWeapon.iBasic;	break;
				case Defines.E_PARTS_TYPE.TOP:		iBasic = _stSortTop.iBasic;		break;
				case Defines.E_PARTS_TYPE.LEG:		iBasic = _stSortLeg.iBasic;		break;
			}
			Toggle toggle = goInstan.GetComponent< Toggle >();
			toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.Off ); // イベントを一時的に解除
			if( iBasic == ( TEXT_BASIC_COUNT + i ) )
			{
				toggle.isOn = true;
			}
			else
			{
				toggle.isOn = false;
			}
			
			// 再登録
			toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.RuntimeOnly );
		}

		// パラメータ
		goToggle = _goParameter.transform.FindChild( "Toggle1" ).gameObject;

		// There are two parameter toggles, and the one whose index equals iParameter is turned on.
		for( int i = 0; i < iParameterCount; i++ )
		{
			GameObject goInstan = null;

			if( 0 < i )
			{
				goInstan = GameObject.Instantiate( goToggle ) as GameObject;
				goInstan.name = "Toggle" + ( i + 1 );
				goInstan.transform.SetParent( _goParameter.transform );
				AppUI.SetLocalPosition( goInstan.transform, ( -540 + ( i % 4 ) * 150 ), ( 75 - ( i / 4 ) * 69 ) );
			}
			else
			{
				goInstan = goToggle;
			}
			Text text = goInstan.transform.FindChild( "Text" ).GetComponent< Text >();
			AppUI.SetText( text, TextManager.Get( iParameterTextId + i, TextManager.E_TYPE.TEXT ) );

			int iParameter = 0;

			switch( _eParts )
			{
				case Defines.E_PARTS_TYPE.WEAPON:	iParameter = _stSortWeapon.iParameter;	break;
				case Defines.E_PARTS_TYPE.TOP:		iParameter = _stSortTop.iParameter;		break;
				case Defines.E_PARTS_TYPE.LEG:		iParameter = _stSortLeg.iParameter;		break;
			}
			Toggle toggle = goInstan.GetComponent< Toggle >();
			toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.Off ); // イベントを一時的に解除
			if( iParameter == i )
			{
				toggle.isOn = true;
			}
			else
			{
				toggle.isOn = false;
			}
			
			// 再登録
			toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.RuntimeOnly );
		}

		// 設定鋼板
		goToggle = _goSetHagane.transform.FindChild( "Toggle1" ).gameObject;

		// iParameterCount is reused here, so there are two SetHagane toggles, which map to bits 0
		// and 1 of eSetHagane.
		for( int i = 0; i < iParameterCount; i++ )
		{
			GameObject goInstan = null;

			if( 0 < i )
			{
				goInstan = GameObject.Instantiate( goToggle ) as GameObject;
				goInstan.name = "Toggle" + ( i + 1 );
				goInstan.transform.SetParent( _goSetHagane.transform );
				AppUI.SetLocalPosition( goInstan.transform, ( -540 + ( i % 4 ) * 150 ), ( 75 - ( i / 4 ) * 69 ) );
			}
			else
			{
				goInstan = goToggle;
			}
			Text text = goInstan.transform.FindChild( "Text" ).GetComponent< Text >();
			AppUI.SetText( text, TextManager.Get( iSetHaganeTextId + i, TextManager.E_TYPE.TEXT ) );

			// 設定鋼板
			Defines.E_SORT_SETHAGANE_CATEGORY eSetHagane = 0;

			switch( _eParts )
			{
				case Defines.E_PARTS_TYPE.WEAPON:	eSetHagane = _stSortWeapon.eSetHagane;	break;
				case Defines.E_PARTS_TYPE.TOP:		eSetHagane = _stSortTop.eSetHagane;		break;
				case Defines.E_PARTS_TYPE.LEG:		eSetHagane = _stSortLeg.eSetHagane;		break;
			}
			Toggle toggle = goInstan.GetComponent< Toggle >();
			toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.Off ); // イベントを一時的に解除
			if( 0 != ( (int)eSetHagane & ( 1 << i ) ) )
			{
				toggle.isOn = true;
			}
			else
			{
				toggle.isOn = false;
			}

			// 再登録
			toggle.onValueChanged.SetPersistentListenerState( 0, UnityEngine.Events.UnityEventCallState.RuntimeOnly );
		}

		// All setup is done before this point; the single yield only ends the coroutine.
		yield return null;
	}

	/// <summary>
	/// A static lookup that returns the label for a stored iBasic and matches the labels
	/// CoPreStart2 puts on the toggles. For example, iBasic 3 gives text id 31203, and TOP with
	/// iBasic 9 gives 31300 - 8 + 9 = 31301, the second advanced label. For any other eParts value
	/// iTextId stays 0.
	/// </summary>
	public static string GetTitleText( Defines.E_PARTS_TYPE eParts, int iBasic )
	{
		string sTitle = string.Empty;

		// ソートの基本要素かどうか
		if( TEXT_BASIC_COUNT > iBasic )
		{
			// 基本ソート
			sTitle = TextManager.Get( TEXT_BASIC_ID + iBasic, TextManager.E_TYPE.TEXT ).strText;
		}
		else
		{
			// 拡張ソート
			int iTextId = 0;

			switch( eParts )
			{
				case Defines.E_PARTS_TYPE.WEAPON:	iTextId = PopupSortParts.TEXT_TOP_ID_WEAPON;	break;
				case Defines.E_PARTS_TYPE.TOP:		iTextId = TEXT_TOP_ID_TOP;						break;
				case Defines.E_PARTS_TYPE.LEG:		iTextId = TEXT_TOP_ID_LEG;						break;
			}

			sTitle = TextManager.Get( iTextId - TEXT_BASIC_COUNT + iBasic, TextManager.E_TYPE.TEXT ).strText;
		}

		return sTitle;
	}

	/// <summary>
	/// A static helper for callers elsewhere: true shows the btn_high image with text 30200, and
	/// false shows btn_low with text 30201.
	/// </summary>
	public static void SetUpDown( UnityEngine.UI.Image img, Text text, bool bUpDown )
	{
		if( bUpDown )
		{
			AppUI.SetImage( img, "img/organize/btn_high", false );
			AppUI.SetText( text, TextManager.Get( 30200, TextManager.E_TYPE.TEXT ) );
		}
		else
		{
			AppUI.SetImage( img, "img/organize/btn_low", false );
			AppUI.SetText( text, TextManager.Get( 30201, TextManager.E_TYPE.TEXT ) );
		}
	}

	/// <summary>
	/// The passed toggle is used only for logging. The mask is rebuilt from every toggle under
	/// _goRarity in GetComponentsInChildren order, which must match the Toggle1 to Toggle6 order
	/// read in CoPreStart2. Masking with 0x1f keeps the shift count between 0 and 31. For example,
	/// if the second and fourth toggles are on, the mask is 2 | 8 = 10.
	/// </summary>
	public void OnToggleRarity( UnityEngine.UI.Toggle toggle )
	{
		Debug.Log( "OnToggleRarity  " + toggle.name );

		int iRarity = 0;

		Toggle[] toggleList = _goRarity.GetComponentsInChildren< Toggle >();

		for( int i = 0; i < toggleList.Length; i++ )
		{
			if( toggleList[ i ].isOn )
			{
				iRarity |= ( 1 << ( i & 0x1f ) );
			}
		}
		
		Debug.LogCyan( iRarity + "   " + (int)iRarity );
		switch( _eParts )
		{
			case Defines.E_PARTS_TYPE.WEAPON:	_stSortWeapon.eRarity = (Defines.E_SORT_PARTS_RARITY)iRarity;	break;
			case Defines.E_PARTS_TYPE.TOP:		_stSortTop.eRarity = (Defines.E_SORT_PARTS_RARITY)iRarity;		break;
			case Defines.E_PARTS_TYPE.LEG:		_stSortLeg.eRarity = (Defines.E_SORT_PARTS_RARITY)iRarity;		break;
		}
	}

	/// <summary>
	/// Builds the mask the same way as OnToggleRarity. Because clones are appended after Toggle1,
	/// position i in the list is category bit i.
	/// </summary>
	public void OnToggleCategory( UnityEngine.UI.Toggle toggle )
	{
		Debug.Log( "OnToggleCategory  " + toggle.name );
		int iCategory = 0;

		Toggle[] toggleList = _goCategory.GetComponentsInChildren< Toggle >();

		for( int i = 0; i < toggleList.Length; i++ )
		{
			if( toggleList[ i ].isOn )
			{
				iCategory |= ( 1 << ( i & 0x1f ) );
			}
		}
		
		switch( _eParts )
		{
			case Defines.E_PARTS_TYPE.WEAPON:	_stSortWeapon.eCategory = (Defines.E_SORT_WEAPON_CATEGORY)iCategory;	break;
			case Defines.E_PARTS_TYPE.TOP:		_stSortTop.eCategory = (Defines.E_SORT_TOP_CATEGORY)iCategory;		break;
			case Defines.E_PARTS_TYPE.LEG:		_stSortLeg.eCategory = (Defines.E_SORT_LEG_CATEGORY)iCategory;		break;
		}

	}

	/// <summary>
	/// For WEAPON, the mask is built like rarity. For TOP, the mask starts at 1 so bit 0 is always
	/// set, and toggle i sets bit i + 1; for example, only the first toggle on gives 1 | 2 = 3. LEG
	/// has no case, so nothing changes for it.
	/// </summary>
	public void OnToggleType( UnityEngine.UI.Toggle toggle )
	{
		switch( _eParts )
		{
			case Defines.E_PARTS_TYPE.WEAPON:
				int iAmmo = 0;

				Toggle[] toggleList = _goType.GetComponentsInChildren< Toggle >();

				for( int i = 0; i < toggleList.Length; i++ )
				{
					if( toggleList[ i ].isOn )
					{
						iAmmo |= ( 1 << ( i & 0x1f ) );
					}
				}
				_stSortWeapon.eAmmo = (Defines.E_SORT_WEAPON_AMMO)iAmmo;
				break;
			case Defines.E_PARTS_TYPE.TOP:
				int iType = 1;
				
				Toggle[] toggleList2 = _goType.GetComponentsInChildren< Toggle >();
				
				for( int i = 0; i < toggleList2.Length; i++ )
				{
					if( toggleList2[ i ].isOn )
					{
						iType |= ( 1 << ( ( i + 1 ) & 0x1f ) );
					}
				}
				_stSortTop.eSearch = (Defines.E_SORT_TOP_SEARCH)iType;
				break;
		}
	}

	/// <summary>
	/// Only a toggle turning on updates iBasic; a toggle turning off returns early and leaves the
	/// value alone. The index comes from the toggle's name with every character except digits and
	/// '.' removed, minus one; for example, "Toggle3" gives 3 - 1 = 2. int.Parse throws if the name
	/// has no digits.
	/// </summary>
	public void OnToggleBasic( UnityEngine.UI.Toggle toggle )
	{
		Debug.Log( "OnToggleBasic  " + toggle.name );

		if( !toggle.isOn )
		{
			return;
		}

		int i = int.Parse(  Regex.Replace( toggle.name , @"[^0-9.]", "") ) - 1;
		switch( _eParts )
		{
			case Defines.E_PARTS_TYPE.WEAPON:	_stSortWeapon.iBasic = i;	break;
			case Defines.E_PARTS_TYPE.TOP:		_stSortTop.iBasic = i;		break;
			case Defines.E_PARTS_TYPE.LEG:		_stSortLeg.iBasic = i;		break;
		}
	}

	/// <summary>
	/// Uses the same name parsing as OnToggleBasic, but advanced toggles are named from Toggle9
	/// upward, so "Toggle9" gives 8. The result goes into the same iBasic, which makes the basic
	/// and advanced groups one shared choice.
	/// </summary>
	public void OnToggleTop( UnityEngine.UI.Toggle toggle )
	{
		Debug.Log( "OnToggleTop  " + toggle.name );

		if( !toggle.isOn )
		{
			return;
		}

		int i = int.Parse(  Regex.Replace( toggle.name , @"[^0-9.]", "") ) - 1;
		switch( _eParts )
		{
			case Defines.E_PARTS_TYPE.WEAPON:	_stSortWeapon.iBasic = i;	break;
			case Defines.E_PARTS_TYPE.TOP:		_stSortTop.iBasic = i;		break;
			case Defines.E_PARTS_TYPE.LEG:		_stSortLeg.iBasic = i;		break;
		}
	}

	/// <summary>
	/// Parses the index from the name the same way; for example, "Toggle2" sets iParameter to 1.
	/// </summary>
	public void OnToggleParameter( UnityEngine.UI.Toggle toggle )
	{
		Debug.Log( "OnToggleParameter  " + toggle.name );

		if( !toggle.isOn )
		{
			return;
		}

		int i = int.Parse(  Regex.Replace( toggle.name , @"[^0-9.]", "") ) - 1;
		switch( _eParts )
		{
			case Defines.E_PARTS_TYPE.WEAPON:	_stSortWeapon.iParameter = i;	break;
			case Defines.E_PARTS_TYPE.TOP:		_stSortTop.iParameter = i;		break;
			case Defines.E_PARTS_TYPE.LEG:		_stSortLeg.iParameter = i;		break;
		}
	}

	/// <summary>
	/// Rebuilds the two-bit SetHagane mask from the toggles under _goSetHagane, where position i
	/// sets bit i.
	/// </summary>
	public void OnToggleSetHagane( UnityEngine.UI.Toggle toggle )
	{
		Debug.Log( "OnToggleSetHagane  " + toggle.name );
		
		int eSetHagane = 0;

		Toggle[] toggleList = _goSetHagane.GetComponentsInChildren< Toggle >();

		for( int i = 0; i < toggleList.Length; i++ )
		{
			if( toggleList[ i ].isOn )
			{
				eSetHagane |= ( 1 << ( i & 0x1f ) );
			}

		}
		
		switch( _eParts )
		{
			case Defines.E_PARTS_TYPE.WEAPON:	_stSortWeapon.eSetHagane = (Defines.E_SORT_SETHAGANE_CATEGORY)eSetHagane;	break;
			case Defines.E_PARTS_TYPE.TOP:		_stSortTop.eSetHagane = (Defines.E_SORT_SETHAGANE_CATEGORY)eSetHagane;		break;
			case Defines.E_PARTS_TYPE.LEG:		_stSortLeg.eSetHagane = (Defines.E_SORT_SETHAGANE_CATEGORY)eSetHagane;		break;
		}
	}

	/// OKボタン押下 
	public void OnClickOK()
	{
		// If the SOrganizeUnit instance exists, the chart is brought to the front, or the stats
		// frame if the chart is off. Calling SetAsLastSibling makes that object the last child, so
		// it draws above its siblings.
		Debug.Log( "OnClickOK" );

		// ユニット整備ルートならばチャート・パルス有効化
		if( null != SOrganizeUnit._this )
		{
			if( SOrganize._this._IsRadarChartOn )
			{
				SOrganize._this._goChart.transform.SetAsLastSibling();
			}
			else if( SOrganize._this._IsStatsFrameOn )
			{
				SOrganize._this._goFrame.transform.SetAsLastSibling();
			}
		}

		// 戻る
		switch( _eParts )
		{
			case Defines.E_PARTS_TYPE.WEAPON:
				// SortBar receives the working object itself, so SortBar and the value passed to
				// BackScene share one instance. Saving happens after BackScene returns.
				SortBar._stSortWeapon = _stSortWeapon;
				App.sceneManager.BackScene( _stSortWeapon );
				// The keep mode defaults to ALL_KEEP. It becomes DEFAULT when the SOrganizeParts
				// instance exists, or otherwise takes _eKeep from the SPartsManage instance.
				// DEFAULT writes the normal file and ALL_KEEP writes the keep file; any other mode
				// saves nothing.
				Defines.E_PARTS_KEEP eKeepW = Defines.E_PARTS_KEEP.ALL_KEEP;
				if( null != SOrganizeParts._this )
				{
					eKeepW = Defines.E_PARTS_KEEP.DEFAULT;
				}
				else if( null != SPartsManage._this )
				{
					eKeepW = SPartsManage._this._eKeep;
				}
				switch( eKeepW )
				{
					case Defines.E_PARTS_KEEP.DEFAULT:		Save( SortBar._stSortWeapon );			break;
					case Defines.E_PARTS_KEEP.ALL_KEEP:		SaveKeep( SortBar._stSortWeapon );		break;
				}
				break;
			case Defines.E_PARTS_TYPE.TOP:
				SortBar._stSortTop = _stSortTop;
				App.sceneManager.BackScene( _stSortTop );
				Defines.E_PARTS_KEEP eKeepT = Defines.E_PARTS_KEEP.ALL_KEEP;
				if( null != SOrganizeParts._this )
				{
					eKeepT = Defines.E_PARTS_KEEP.DEFAULT;
				}
				else if( null != SPartsManage._this )
				{
					eKeepT = SPartsManage._this._eKeep;
				}
				switch( eKeepT )
				{
					case Defines.E_PARTS_KEEP.DEFAULT:		Save( SortBar._stSortTop );				break;
					case Defines.E_PARTS_KEEP.ALL_KEEP:		SaveKeep( SortBar._stSortTop );			break;
				}
				break;
			case Defines.E_PARTS_TYPE.LEG:
				SortBar._stSortLeg = _stSortLeg;
				App.sceneManager.BackScene( _stSortLeg );
				Defines.E_PARTS_KEEP eKeepL = Defines.E_PARTS_KEEP.ALL_KEEP;
				if( null != SOrganizeParts._this )
				{
					eKeepL = Defines.E_PARTS_KEEP.DEFAULT;
				}
				else if( null != SPartsManage._this )
				{
					eKeepL = SPartsManage._this._eKeep;
				}
				switch( eKeepL )
				{
					case Defines.E_PARTS_KEEP.DEFAULT:		Save( SortBar._stSortLeg );				break;
					case Defines.E_PARTS_KEEP.ALL_KEEP:		SaveKeep( SortBar._stSortLeg );			break;
				}
				break;
		}

	}

	/// キャンセル 
	public void OnClickCancel()
	{
		// Nothing is written back, so SortBar keeps its settings and the edited working copy is
		// dropped.
		Debug.Log( "OnClickCancel" );
		
		// ユニット整備ルートならばチャート・パルス有効化
		if( null != SOrganizeUnit._this )
		{
			if( SOrganize._this._IsRadarChartOn )
			{
				SOrganize._this._goChart.transform.SetAsLastSibling();
			}
			else if( SOrganize._this._IsStatsFrameOn )
			{
				SOrganize._this._goFrame.transform.SetAsLastSibling();
			}
		}
		
		App.sceneManager.BackScene();
	}

	
	/// <summary>
	/// Writes the fields in this order: a byte for rarity, an int for basic, an int for parameter,
	/// a bool for the direction flag, then bytes for category, ammo and SetHagane. Load(ref
	/// STSortWeapon) must read them in the same order. Each byte cast keeps the low eight bits of
	/// its mask, which is enough for bits 0 to 7, such as the eight weapon category toggles.
	/// </summary>
	public static void Save( STSortWeapon stSort )
	{
		_managerBA.AddByte( (byte)stSort.eRarity );						// レアリティ
		_managerBA.AddInt( stSort.iBasic );							// 基本
		_managerBA.AddInt( stSort.iParameter );						// パラメータ
		_managerBA.AddBool( stSort.bUpDown );							// 降順,昇順
		_managerBA.AddByte( (byte)stSort.eCategory );					// カテゴリ
		_managerBA.AddByte( (byte)stSort.eAmmo );						// 弾倉
		_managerBA.AddByte( (byte)stSort.eSetHagane );					// 設定
	
		_managerBA.Save( FILE_SORT_WEAPON );
	}

	/// <summary>
	/// Uses the same layout as the weapon Save, with eSearch in the ammo slot; the top Load reads
	/// it back in this order.
	/// </summary>
	public static void Save( STSortTop stSort )
	{
		_managerBA.AddByte( (byte)stSort.eRarity );						// レアリティ
		_managerBA.AddInt( stSort.iBasic );							// 基本
		_managerBA.AddInt( stSort.iParameter );						// パラメータ
		_managerBA.AddBool( stSort.bUpDown );							// 降順,昇順
		_managerBA.AddByte( (byte)stSort.eCategory );					// カテゴリ
		_managerBA.AddByte( (byte)stSort.eSearch );					// 手動・自動
		_managerBA.AddByte( (byte)stSort.eSetHagane );					// 設定
		_managerBA.Save( FILE_SORT_TOP );

		Debug.LogError( "stSort.iBasic " + stSort.iBasic  );
	}

	/// <summary>
	/// Uses the same layout without the ammo or search byte, so the leg record is one byte shorter
	/// than the weapon and top records.
	/// </summary>
	public static void Save( STSortLeg stSort )
	{
		_managerBA.AddByte( (byte)stSort.eRarity );						// レアリティ
		_managerBA.AddInt( stSort.iBasic );							// 基本
		_managerBA.AddInt( stSort.iParameter );						// パラメータ
		_managerBA.AddBool( stSort.bUpDown );							// 降順,昇順
		_managerBA.AddByte( (byte)stSort.eCategory );					// カテゴリ
		_managerBA.AddByte( (byte)stSort.eSetHagane );					// 設定
		_managerBA.Save( FILE_SORT_LEG );
	}

	/// <summary>
	/// Uses exactly the same layout as Save(STSortWeapon) but writes to the keep file, which
	/// LoadKeep reads with the matching order.
	/// </summary>
	public static void SaveKeep( STSortWeapon stSort )
	{
		_managerBA.AddByte( (byte)stSort.eRarity );						// レアリティ
		_managerBA.AddInt( stSort.iBasic );							// 基本
		_managerBA.AddInt( stSort.iParameter );						// パラメータ
		_managerBA.AddBool( stSort.bUpDown );							// 降順,昇順
		_managerBA.AddByte( (byte)stSort.eCategory );					// カテゴリ
		_managerBA.AddByte( (byte)stSort.eAmmo );						// 弾倉
		_managerBA.AddByte( (byte)stSort.eSetHagane );					// 設定
		_managerBA.Save( FILE_SORT_WEAPON_KEEP );
	}

	/// <summary>
	/// Uses the top layout, with eSearch before SetHagane, and writes to the top keep file.
	/// </summary>
	public static void SaveKeep( STSortTop stSort )
	{
		_managerBA.AddByte( (byte)stSort.eRarity );						// レアリティ
		_managerBA.AddInt( stSort.iBasic );							// 基本
		_managerBA.AddInt( stSort.iParameter );						// パラメータ
		_managerBA.AddBool( stSort.bUpDown );							// 降順,昇順
		_managerBA.AddByte( (byte)stSort.eCategory );					// カテゴリ
		_managerBA.AddByte( (byte)stSort.eSearch );					// 手動・自動
		_managerBA.AddByte( (byte)stSort.eSetHagane );					// 設定
		_managerBA.Save( FILE_SORT_TOP_KEEP );
	}

	/// <summary>
	/// Uses the leg layout, with no ammo or search byte, and writes to the leg keep file.
	/// </summary>
	public static void SaveKeep( STSortLeg stSort )
	{
		_managerBA.AddByte( (byte)stSort.eRarity );						// レアリティ
		_managerBA.AddInt( stSort.iBasic );							// 基本
		_managerBA.AddInt( stSort.iParameter );						// パラメータ
		_managerBA.AddBool( stSort.bUpDown );							// 降順,昇順
		_managerBA.AddByte( (byte)stSort.eCategory );					// カテゴリ
		_managerBA.AddByte( (byte)stSort.eSetHagane );					// 設定
		_managerBA.Save( FILE_SORT_LEG_KEEP );
	}

	/// <summary>
	/// Fills the passed object only when the file exists; otherwise its current values, such as the
	/// constructor defaults, stay as they are. After _managerBA.Load, each Read call takes the next
	/// field in sequence, so the read order must match the write order in Save.
	/// </summary>
	public static void Load( ref STSortWeapon stSort )
	{
		if( _managerBA.IsExist( FILE_SORT_WEAPON ) )
		{
			_managerBA.Load( FILE_SORT_WEAPON );
			stSort.eRarity = (Defines.E_SORT_PARTS_RARITY)_managerBA.ReadByte();						// レアリティ
			stSort.iBasic = _managerBA.ReadInt();							// 基本
			stSort.iParameter = _managerBA.ReadInt();							// パラメータ
			stSort.bUpDown = _managerBA.ReadBool();							// 降順,昇順
			stSort.eCategory = (Defines.E_SORT_WEAPON_CATEGORY)_managerBA.ReadByte();					// カテゴリ
			stSort.eAmmo = (Defines.E_SORT_WEAPON_AMMO)_managerBA.ReadByte();					// 弾倉
			stSort.eSetHagane = (Defines.E_SORT_SETHAGANE_CATEGORY)_managerBA.ReadByte();					// 設定
		}
	}

	/// <summary>
	/// Reads the top record in the order the top Save wrote it, with eSearch before SetHagane.
	/// </summary>
	public static void Load( ref STSortTop stSort )
	{
		if( _managerBA.IsExist( FILE_SORT_TOP ) )
		{
			_managerBA.Load( FILE_SORT_TOP );
			stSort.eRarity = (Defines.E_SORT_PARTS_RARITY)_managerBA.ReadByte();						// レアリティ
			stSort.iBasic = _managerBA.ReadInt();							// 基本
			stSort.iParameter = _managerBA.ReadInt();							// パラメータ
			stSort.bUpDown = _managerBA.ReadBool();							// 降順,昇順
			stSort.eCategory = (Defines.E_SORT_TOP_CATEGORY)_managerBA.ReadByte();					// カテゴリ
			stSort.eSearch = (Defines.E_SORT_TOP_SEARCH)_managerBA.ReadByte();					// 手動・自動
			stSort.eSetHagane = (Defines.E_SORT_SETHAGANE_CATEGORY)_managerBA.ReadByte();					// 設定
		}
	}

	/// <summary>
	/// Reads the shorter leg record; reading a weapon or top layout here would misplace every field
	/// after category.
	/// </summary>
	public static void Load( ref STSortLeg stSort )
	{
		if( _managerBA.IsExist( FILE_SORT_LEG ) )
		{
			_managerBA.Load( FILE_SORT_LEG );
			stSort.eRarity = (Defines.E_SORT_PARTS_RARITY)_managerBA.ReadByte();						// レアリティ
			stSort.iBasic = _managerBA.ReadInt();							// 基本
			stSort.iParameter = _managerBA.ReadInt();							// パラメータ
			stSort.bUpDown = _managerBA.ReadBool();							// 降順,昇順
			stSort.eCategory = (Defines.E_SORT_LEG_CATEGORY)_managerBA.ReadByte();					// カテゴリ
			stSort.eSetHagane = (Defines.E_SORT_SETHAGANE_CATEGORY)_managerBA.ReadByte();					// 設定
		}
	}

	/// <summary>
	/// Reads the weapon keep file written by SaveKeep; if that file is missing, the object is left
	/// unchanged.
	/// </summary>
	public static void LoadKeep( ref STSortWeapon stSort )
	{
		if( _managerBA.IsExist( FILE_SORT_WEAPON_KEEP ) )
		{
			_managerBA.Load( FILE_SORT_WEAPON_KEEP );
			stSort.eRarity = (Defines.E_SORT_PARTS_RARITY)_managerBA.ReadByte();						// レアリティ
			stSort.iBasic = _managerBA.ReadInt();							// 基本
			stSort.iParameter = _managerBA.ReadInt();							// パラメータ
			stSort.bUpDown = _managerBA.ReadBool();							// 降順,昇順
			stSort.eCategory = (Defines.E_SORT_WEAPON_CATEGORY)_managerBA.ReadByte();					// カテゴリ
			stSort.eAmmo = (Defines.E_SORT_WEAPON_AMMO)_managerBA.ReadByte();					// 弾倉
			stSort.eSetHagane = (Defines.E_SORT_SETHAGANE_CATEGORY)_managerBA.ReadByte();					// 設定
		}
	}

	/// <summary>
	/// Reads the top keep file in the top layout order.
	/// </summary>
	public static void LoadKeep( ref STSortTop stSort )
	{
		if( _managerBA.IsExist( FILE_SORT_TOP_KEEP ) )
		{
			_managerBA.Load( FILE_SORT_TOP_KEEP );
			stSort.eRarity = (Defines.E_SORT_PARTS_RARITY)_managerBA.ReadByte();						// レアリティ
			stSort.iBasic = _managerBA.ReadInt();							// 基本
			stSort.iParameter = _managerBA.ReadInt();							// パラメータ
			stSort.bUpDown = _managerBA.ReadBool();							// 降順,昇順
			stSort.eCategory = (Defines.E_SORT_TOP_CATEGORY)_managerBA.ReadByte();					// カテゴリ
			stSort.eSearch = (Defines.E_SORT_TOP_SEARCH)_managerBA.ReadByte();					// 手動・自動
			stSort.eSetHagane = (Defines.E_SORT_SETHAGANE_CATEGORY)_managerBA.ReadByte();					// 設定
		}
	}

	/// <summary>
	/// Reads the leg keep file in the leg layout order.
	/// </summary>
	public static void LoadKeep( ref STSortLeg stSort )
	{
		if( _managerBA.IsExist( FILE_SORT_LEG_KEEP ) )
		{
			_managerBA.Load( FILE_SORT_LEG_KEEP );
			stSort.eRarity = (Defines.E_SORT_PARTS_RARITY)_managerBA.ReadByte();						// レアリティ
			stSort.iBasic = _managerBA.ReadInt();							// 基本
			stSort.iParameter = _managerBA.ReadInt();							// パラメータ
			stSort.bUpDown = _managerBA.ReadBool();							// 降順,昇順
			stSort.eCategory = (Defines.E_SORT_LEG_CATEGORY)_managerBA.ReadByte();					// カテゴリ
			stSort.eSetHagane = (Defines.E_SORT_SETHAGANE_CATEGORY)_managerBA.ReadByte();					// 設定
		}
	}
	/// <summary>
	/// One static buffer manager shared by every Save and Load. Each Save adds its fields and then
	/// calls Save with a file name, and each Load calls Load and then reads in sequence.
	/// </summary>
	private static ByteArrayManager _managerBA = new ByteArrayManager();
}
