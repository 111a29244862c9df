/*
 * Popup listing what one fame gacha can give. PreStart reads the setting from aoParam[0], writes
 * the title and rank rates, and then builds one flat list of row descriptors. The list holds rank
 * headers and prizes from the object table filtered by gacha id, then a separator row, then one
 * row per notice segment. EfficientAdapterTop feeds that list to the vertical list view, which
 * streams it through a fixed pool of recycled CellRecruitFameGetList cells. The adapter calls
 * Enter when a cell takes a position and Out when it leaves. _this points at the most recently
 * started instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class PopupRecruitFameGetList : NUIPopupScene
{
	public static PopupRecruitFameGetList _this = null;
	
	public RectTransform _rtPopup;
	
	public UnityEngine.UI.Button _btnConfirm;

	public UnityEngine.UI.Text		_textTop;
	
	public Transform _trPercent1;

	public Transform _trPercent2;
	
	public NUIListViewVertical _lv = null;

	EfficientAdapterTop _adapter = null;
	
	public static PopupRecruitFameGetList InstantiatePopup(GameObject goParent, bool bIgnoreBackbutton = false, FameGatyaSettingByteData.Param param = null)
	{
		return App.sceneManager.AddSubScene(goParent, "SUnitRecruitFame/PopupRecruitFameGetList", true, false, new object[]{param}).GetComponent<PopupRecruitFameGetList>();
	}
	
	public override bool OnPreDestroy ()
	{
		DestroyImmediate(gameObject);
		return true;
	}
	
	public override void PreStart (object[] aoParam)
	{
		_this = this;

		base.PreStart (aoParam);
		// Moves the popup to the world origin before its contents are filled.
		transform.position = Vector3.zero;

		FameGatyaSettingByteData.Param stSetting = (FameGatyaSettingByteData.Param) aoParam[0];

		TextManager.Data txtData = TextManager.Get( 2, TextManager.E_TYPE.TEXT_IN_GAME );
		AppUI.SetText( _btnConfirm.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>() , txtData ); 
		
		TextManager.FameGatyaText stFameGatyaText = TextManager.GetFameGatya( stSetting.iGatyaId );
		AppUI.SetText( _textTop, stFameGatyaText.strName + TextManager.Get(48002, TextManager.E_TYPE.TEXT).strText  );

		AppUI.SetText( _trPercent1.FindChild("Text").GetComponent<Text>(), TextManager.Get( 13106, TextManager.E_TYPE.TEXT ).strText  );
		AppUI.SetText( _trPercent2.FindChild("Text1").GetComponent<Text>(), stFameGatyaText.strRank1 + " : " + (stSetting.iRank1*0.01f).ToString("0.00") + "%"  );
		AppUI.SetText( _trPercent2.FindChild("Text2").GetComponent<Text>(), stFameGatyaText.strRank2 + " : " + (stSetting.iRank2*0.01f).ToString("0.00") + "%" );
		AppUI.SetText( _trPercent2.FindChild("Text3").GetComponent<Text>(), stFameGatyaText.strRank3 + " : " + (stSetting.iRank3*0.01f).ToString("0.00") + "%" );

		List<STFameGatyaGetList> listData = new List<STFameGatyaGetList>();
		List<FameGatyaObjectByteData.Param> listObj = FameGatyaObjectManager.GetList();

		STFameGatyaGetList stFGGetList = null;
		// A header row is added whenever a record's rank differs from the previous one. The header
		// gets rank 1 + previous rank, not the record's own rank, so headers match only when ranks
		// rise by one from 1 in table order. E.g. records ranked 1,1,2 give header 1, two prizes,
		// header 2, one prize.
		int iBeforeRank = 0;
		foreach( FameGatyaObjectByteData.Param stData in listObj )
		{
			if( stData.iGatyaId != stSetting.iGatyaId )
				continue;
				
			if( stData.iRank != iBeforeRank )
			{
				stFGGetList = new STFameGatyaGetList( stSetting );
				stFGGetList.iType = 1;
				stFGGetList.iRank = 1 + iBeforeRank;
				listData.Add(stFGGetList);
			}

			iBeforeRank = stData.iRank;

			// Prize rows keep the constructor's default iType of 2.
			listData.Add( new STFameGatyaGetList( stSetting, stData) );
		}

		//빈줄 생성
		stFGGetList = new STFameGatyaGetList( stSetting );
		stFGGetList.iType = 3;	
		listData.Add(stFGGetList); 

		//뽑기 text 정보
		TextManager.FameGatyaText stGetFameGatyaText = TextManager.GetFameGatya( stSetting.iGatyaId ); 
		// Splitting drops the bullet, so it is added back to each row, and empty segments are
		// skipped. E.g. "・A・B" splits into "", "A", "B" and yields rows "・A" and "・B".
		string[] arrNotice =	stGetFameGatyaText.strNotice.Split('・');
		for( int i = 0; i < arrNotice.Length; i++ )
		{
			if( string.IsNullOrEmpty( arrNotice[i] ) )
				continue;

			stFGGetList = new STFameGatyaGetList( stSetting );
			stFGGetList.iType = 4;	
			stFGGetList.strNotice = "・" + arrNotice[i];
			listData.Add(stFGGetList); 
		}

		
		_adapter = new EfficientAdapterTop();
		_adapter.SetScrollView(_lv);
		// The adapter keeps a reference to this list rather than a copy.
		_adapter.SetData( listData );
		_adapter.notifyDataSetChanged( true );

		// The list is filled before the loading indicator is hidden.
		Loading.HideAbsolute();
	}
	
	/// <summary>
	/// Adapter between the row list and NUIListViewVertical. The view asks for a count and a
	/// prototype, creates a fixed number of cells, and calls EnterShuttle/OutShuttle as positions
	/// scroll in and out.
	/// </summary>
	public class EfficientAdapterTop : NUIShuttleAdapter
	{
		List<STFameGatyaGetList> _listData = new List<STFameGatyaGetList>();
	
		public EfficientAdapterTop ()
		{
		}
		
		public void SetData( List<STFameGatyaGetList> listData )
		{
			_listData = listData;
		}
		
		public override int getCount ()
		{
			return _listData.Count;
		}
		
		public override int getShuttleCount ()
		{
			// Seven cells are created and reused for every row, however long the list is.
			return 7;
		}

		public override float getShuttleWidth ()
		{
			return 75f;
		}
		
		public override RectTransform getPrefab (ref RectTransform rtProto)
		{
			// The prototype is loaded from Resources once and cached through the ref parameter.
			// Later calls return the same object.
			if( null == rtProto )
			{
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SUnitRecruitFame/CellRecruitFameGetList")).GetComponent<RectTransform>();
			}
			return rtProto;
		}
		
		public override RectTransform getShuttleView (ref RectTransform rtProto, int iShuttleIdx)
		{
			//iShuttleIdx : 현재 streaming 할 cell 에 순서값
			RectTransform rt =(RectTransform)Object.Instantiate(rtProto);
			rt.name = "c" + iShuttleIdx;
			return rt;
		}
		
		public override IEnumerator EnterShuttle (RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			//iPosition : 실제 불러와서 들어가는 cell의 데이터 순서값( 중복 발생함 )
			CellRecruitFameGetList cell = rtCell.GetComponent<CellRecruitFameGetList>();

			// iPosition indexes the row list, so each recycled cell shows whichever row the view
			// has scrolled to.
			cell.Enter( _listData[iPosition] );
	
			yield return null;
		}
		
		public override IEnumerator OutShuttle (RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			//iShuttleIdx : 현재 streaming 할 cell 에 순서값, iPosition : 실제 불러와서 나가는 cell의 데이터 순서값( 중복 발생함 )
			CellRecruitFameGetList cell= rtCell.GetComponent<CellRecruitFameGetList>();

			cell.Out();

			yield return null;
		}
		
		public override void OnCompleteDataSetChanged ()
		{
		}
	}

	/// <summary>
	/// One row descriptor. iType picks the layout in CellRecruitFameGetList, and only the fields
	/// that layout reads need to be set.
	/// </summary>
	public class STFameGatyaGetList
	{
		public FameGatyaSettingByteData.Param stData = null;
		public FameGatyaObjectByteData.Param stObj = null;
		public int iRank = 0;
		public string strNotice;

		public int iType = 2;
		
		public STFameGatyaGetList( FameGatyaSettingByteData.Param stData = null, FameGatyaObjectByteData.Param stObj = null)
		{
			this.stData = stData;
			this.stObj = stObj;
		}
	}
}
