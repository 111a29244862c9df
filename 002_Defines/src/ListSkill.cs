/*
 * Shows a picker of the skills that the current team's commander, attacker and driver can use, and
 * writes the chosen one into one of two team skill slots held by SOrganize. PreStart takes the
 * slot index and SOrganize's shared team-skill dictionary, then starts coStart, which builds the
 * list through ExtractSkillData and SetListData and slides the frame in. Each STData records
 * whether its skill already sits in the slot being edited or in the other slot, and
 * EfficientAdapter hands these records to CellSkill views. A click goes to OnClickCell, which
 * rewrites the slot entries in the shared dictionary and goes back with the slot index; the lock
 * button goes back with -1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ga.util;

public class ListSkill : NUIGameScene
{
	/// <summary>
	/// Set in Awake so that cell views created by the adapter can reach OnClickCell; only the most
	/// recent instance is held.
	/// </summary>
	public static ListSkill _this;
	
	public NUIListViewVertical _listView;
	/// <summary>
	/// Holds 0 or 1, the slot this picker edits, read from PreStart's first parameter.
	/// </summary>
	private int _iSkillIdx = 0; 	// secondSkill 에 대한 내용인지 구분하기 위한 Idx
	/// <summary>
	/// The same list object is handed to _adapter through SetData, so adding to it and calling
	/// notifyDataSetChanged refreshes the view.
	/// </summary>
	private List<EfficientAdapter.STData> _listData;
	/// <summary>
	/// Starts as an empty STData rather than null, so OnClickCell can test its stUnitSkilldat for
	/// null before anything has been marked.
	/// </summary>
	private EfficientAdapter.STData _stLastCellData;
	private EfficientAdapter _adapter;
	private GameObject _goImgLock;
	public class UnitSkillData
	{
		public Defines.E_UNIT_TYPE eType;
		public int iSkillId;
		public long lUnitSn;

		//스킬 데이터 얻기
		public SkillGroupData.Param GetSkillData()
		{
			var data = SkillManager.instance.GetSkillGroupData( iSkillId );
			return data;
		}
	}

	//==quad의 전체를 쓰는 전체 패널필요.
	private GameObject _goFrame;

	/// <summary>
	/// Keyed by party index, then team index, then slot 0 or 1, each entry holding a SkillId and a
	/// UnitSn; it refers to SOrganize's own dictionary, so writes here change SOrganize's data.
	/// </summary>
	private Dictionary<int, SOrganize.STTeamsSkills> _dicTotalTeamSkill = null;

	public override bool OnPreDestroy()
	{
		// Delays OnDestroy by 0.2 seconds with Invoke instead of calling it at once.
		Invoke( "OnDestroy", 0.2f );
		return true;
	}
	
	protected override void Awake()
	{
		_this = this;
		
		// Both children are looked up by name, so a prefab without "frame" or "lock" throws here.
		_goFrame = transform.FindChild( "frame" ).gameObject;
		_goImgLock = transform.FindChild( "lock" ).gameObject;
		
		// x 758 is the same x that TweenOut moves the frame back to; coStart slides it from here
		// to 273.
		AppUI.SetAnchoredPos( _goFrame.GetComponent<RectTransform>(), 758, -9 );
		AppUI.SetAnchoredPos( _goImgLock.GetComponent<RectTransform>(), float.NaN, 15 );
		_listData = new List<EfficientAdapter.STData>( );
		_adapter = new EfficientAdapter( );
		_adapter.SetScrollView( _listView );
		_adapter.SetData( _listData );
		_stLastCellData = new EfficientAdapter.STData();
	}

	public override void PreStart( object[] aoParam )
	{
		if ( aoParam != null )
		{
			// aoParam[0] must be a boxed int, and SOrganize._this must already exist because its
			// dictionary is read next.
			_iSkillIdx = ( int )aoParam[0];
			_goImgLock.SetActive( false );
			_dicTotalTeamSkill = SOrganize._this._dicTotalTeamSkill;
			StartCoroutine( coStart( ) );
		}
	}
	
	IEnumerator coStart( )
	{
		_goImgLock.SetActive( true );

		// The list is filled before the slide-in starts, so the frame arrives already populated.
		ExtractSkillData( );

		iTween.MoveTo( _goFrame, iTween.Hash( "x", 273.0f, "easyType", iTween.EaseType.easeInBounce, "time", 0.2f ) );
		
		yield return null;
	}

	//=== skill을 원래 있던거 쓸지 , 혹은 새롭게 사용을 할지.
	//== tank 안에 유닛 아바타데이터, 파츠데이터 ,총 3가지의 그룹이 존재하므로. 
	//== 첫번째 그룹에는 유닛 아바타 데이터에 스킬 데이터가 존재한다. 
	private void ExtractSkillData( )
	{
		// Nothing is listed when SOrganize._this is null, and a team is listed only when its state
		// entry is 0. Units are added in commander, attacker, driver order, which becomes the list
		// order.
		if ( null != SOrganize._this )
		{
			int partyIdx = SOrganize._this._iPartyIdx;
			int teamIdx = SOrganize._this._iTeamIdx;
		
			long teamSn = SharedData.listMyParty[ partyIdx ].alTeamSn[ teamIdx ];
			int state = SharedData.listMyParty[ partyIdx ].aiTeamStats[ teamIdx ];

			if ( state == 0 )
			{
				// 팀의 유닛 정보 찾기
				Defines.STTeamData team = SharedData.FindTeam( teamSn );
				Defines.STUnitData commander = SharedData.FindUnit( team.lUnitCommanderSn );
				Defines.STUnitData attacker = SharedData.FindUnit( team.lUnitAttackerSn );
				Defines.STUnitData driver = SharedData.FindUnit( team.lUnitDriverSn );
				
				SetListData( commander , Defines.E_UNIT_TYPE.COMMANDER );
				SetListData( attacker , Defines.E_UNIT_TYPE.ATTACKER );
				SetListData( driver , Defines.E_UNIT_TYPE.DRIVER );
			}
		}
	}
	
	/// <summary>
	/// The skill id is chosen by the unit's skill level: levels 0, 1 and 2 read aiSkillID at that
	/// index. For example, level 1 with aiSkillID {11, 12, 13} lists skill 12. Any other level
	/// leaves the id at 0, so no cell is added, although the adapter is still refreshed.
	/// </summary>
	private void SetListData( Defines.STUnitData stUnit, Defines.E_UNIT_TYPE eUnitType )
	{
		int partyIdx = SOrganize._this._iPartyIdx;
		int teamIdx = SOrganize._this._iTeamIdx;
		int iDevMode = stUnit.GetSkillLevel( );
		int iSkillId = 0;
		switch ( iDevMode )
		{
			case 0:
				iSkillId = stUnit.aiSkillID[0];
				break;
			case 1:
				iSkillId = stUnit.aiSkillID[1];
				break;
			case 2:
				iSkillId = stUnit.aiSkillID[2];
				break;
		}

		if ( iSkillId > 0 )
		{
			EfficientAdapter.STData cellData = new EfficientAdapter.STData( );
			// Always true for a freshly built STData, because stUnitSkilldat has no initializer.
			if ( null == cellData.stUnitSkilldat ) 
			{
				cellData.stUnitSkilldat = new UnitSkillData( );
			}
			//==Data에 생성될때 항상 셋팅해줘야 하는 정보.
			cellData.stUnitSkilldat.eType = eUnitType;
			cellData.stUnitSkilldat.iSkillId = iSkillId;
			cellData.stUnitSkilldat.lUnitSn = stUnit.lUnitSn;

			// A cell matches a slot only when both skill id and unit serial agree. A match in the
			// edited slot marks bCurrentUsed and remembers the cell; a match in the other slot
			// marks bIsUsed. For example, editing slot 1 while slot 0 holds this unit's skill
			// gives bIsUsed.
			for ( int i = 0; i < 2; i++ )
			{
				if ( _dicTotalTeamSkill[partyIdx].dicTeamSkill[teamIdx][i].SkillId 
				    == cellData.stUnitSkilldat.iSkillId
				    && _dicTotalTeamSkill[partyIdx].dicTeamSkill[teamIdx][i].UnitSn 
				    == cellData.stUnitSkilldat.lUnitSn )
				{
					if ( i == _iSkillIdx )
					{
						cellData.bCurrentUsed = true;
						
						_stLastCellData = cellData;
					}
					else
					{
						cellData.bIsUsed = true;
					}
				}
			}
			_listData.Add( cellData );
		}
		// Runs once for each of the three units, so the adapter is refreshed three times per
		// build.
		_adapter.SetData( _listData );
		_adapter.notifyDataSetChanged( );
	}

	public void OnClickLock( )
	{
		TweenOut();

		int iFirstSkill = -1;
		// Goes back passing -1 instead of the slot index.
		App.sceneManager.BackScene( new object[] { iFirstSkill} );
	}
	
	private void TweenOut( )
	{
		iTween.MoveTo( _goFrame, iTween.Hash( "x", 758.0f, "time", TWEEN_TIME ) );
		_goImgLock.SetActive( false );
	}

	//==체크
	public bool OnClickCell( RectTransform rt )
	{
		//=== 마지막 선택한 셀에 대한 정보
		if ( _stLastCellData.stUnitSkilldat != null )
		{
			//=== 처음 게임시작 _stLastCellData == null 이니까 그건 건너뛴다.
			int cnt = _listView._rtContent.childCount;
			// Only the cell views that currently exist are scanned. The view matching the last
			// marked cell by skill id and unit serial is set back to current and repainted.
			for ( int i = 0; i < cnt; i++ )
			{	
				CellSkill cell = _listView._rtContent.GetChild( i ).GetComponent<CellSkill>(); 
				if ( _stLastCellData.stUnitSkilldat.iSkillId == cell._stData.stUnitSkilldat.iSkillId && _stLastCellData.stUnitSkilldat.lUnitSn == cell._stData.stUnitSkilldat.lUnitSn )
				{
					cell._stData.bCurrentUsed = true;
					cell._stData.bIsUsed = false;
					cell.SetCellImage( cell._stData.GetCheckType() );
				}
			}

		}
		//=== 리스트에 있는 각각의 cell 클릭.
		CellSkill cellSkill = rt.GetComponent<CellSkill>( );
		
		// The dictionary is edited only when SOrganize exists; the clicked cell is still repainted
		// below either way.
		if ( null != SOrganize._this )
		{
			int partyIdx = SOrganize._this._iPartyIdx;
			int teamIdx = SOrganize._this._iTeamIdx;
			// A skill found in the other slot is moved: the edited slot takes it and the other
			// slot is reset to 0/0, so one skill never fills both slots.
			if ( cellSkill._stData.bIsUsed  )
			{
				//== 2. 만약 이 스킬이 quad안에 이미 있는 스킬이라면. 
				//== 현재 공격용 스킬에 등록하고 이 스킬을 기존의 있던 보조 스킬에 체크가 되있으면 없애고 
				//== quad에 있었던 체크만 표시한다. 
				for ( int i = 0; i < 2; i++ )
				{
					if ( i == _iSkillIdx )
					{
						_dicTotalTeamSkill[partyIdx].dicTeamSkill[teamIdx][ _iSkillIdx ].SkillId = cellSkill._stUnitSkillData.iSkillId;
						_dicTotalTeamSkill[partyIdx].dicTeamSkill[teamIdx][ _iSkillIdx ].UnitSn = cellSkill._stUnitSkillData.lUnitSn;
					}
					else
					{
						_dicTotalTeamSkill[partyIdx].dicTeamSkill[teamIdx][ i ].SkillId = 0;
						_dicTotalTeamSkill[partyIdx].dicTeamSkill[teamIdx][ i ].UnitSn = 0;
					}
				}
			}
			else 
			{
				if ( cellSkill._stData.bCurrentUsed ) // 이미 가지고 있고 가지고 있는 스킬을 선택시 없앤다. 없앤다...
				{
					// Uses 0/0 as the empty marker; SetListData only lists ids above 0, so an
					// emptied slot matches no cell.
					_dicTotalTeamSkill[partyIdx].dicTeamSkill[teamIdx][ _iSkillIdx ].SkillId = 0;
					_dicTotalTeamSkill[partyIdx].dicTeamSkill[teamIdx][ _iSkillIdx ].UnitSn = 0;
				}
				else // 3. 현재 quad에 없는 스킬과, 유닛에 없는 스킬. 
				{
					// The clicked skill replaces whatever the edited slot held.
					_dicTotalTeamSkill[partyIdx].dicTeamSkill[teamIdx][ _iSkillIdx ].SkillId = cellSkill._stUnitSkillData.iSkillId;
					_dicTotalTeamSkill[partyIdx].dicTeamSkill[teamIdx][ _iSkillIdx ].UnitSn = cellSkill._stUnitSkillData.lUnitSn;
				}
			}			
		}
		
		// Whichever branch ran, the clicked cell is marked current and repainted before the scene
		// goes back.
		cellSkill._stData.bCurrentUsed = true;
		cellSkill.SetCellImage( cellSkill._stData.GetCheckType() );

		//--- 넘어가기전에  lastSelectCell를 건네주자. 
		_stLastCellData = cellSkill._stData;

		StartCoroutine( coBack( ) );

		return true;
	}

	private IEnumerator coBack()
	{
		TweenOut();
		
		// Passes the edited slot index as the scene parameter.
		App.sceneManager.BackScene( new object[] {  _iSkillIdx } );
		
		yield return null;
	}
	
	//==좌우의 리스트.
	public class EfficientAdapter : NUIShuttleAdapter
	{
		/// <summary>
		/// Replaced by SetData with the list owned by ListSkill.
		/// </summary>
		List<STData>		_listData = new List<STData>( );

		public class STData
		{
			public UnitSkillData stUnitSkilldat;
			public bool bIsUsed = false; //== 해당스킬이 유닛스킬/ 파츠 스킬 출력 및 체크 표시
			public bool bCurrentUsed = false; // quad에 현재 등록 중인 스킬과 같은거
			public int iCheckType = 0;

			/// <summary>
			/// bCurrentUsed wins over bIsUsed: both true gives 1, only bIsUsed gives 2, and neither
			/// gives 0. The result is also cached in iCheckType.
			/// </summary>
			public int GetCheckType()
			{

				if ( bIsUsed )
				{
					iCheckType = 2;  // 이 스킬이 이미 체크된 스킬이 있는 상태임을 체크시켜줌.
				}
				if ( bCurrentUsed )
				{
					iCheckType = 1;
				}
				if ( !bIsUsed && !bCurrentUsed )
				{
					iCheckType = 0;
				}

				return iCheckType;
			}
		}
		
		public void SetData( List<STData> listData )
		{
			_listData = listData;
		}
		
		public override int getCount( )
		{
			return _listData.Count;
		}
		
		public override int getShuttleCount( )
		{
			// Seven views are reused for however many data items there are.
			return 7;
		}
		
		public override float getShuttleWidth( )
		{
			return 110f;
		}
		
		public override RectTransform getPrefab( ref RectTransform rtProto )
		{
			if ( null == rtProto )
			{
				// The prefab is loaded only while the caller's reference is null; later calls
				// reuse the same prototype.
				rtProto = ( ( GameObject )Resources.Load( "Prefab/Scene/SOrganize/CellSkill" ) ).GetComponent<RectTransform>( );
			}
			
			return rtProto;
		}
		
		//~뷰를 가져온다.
		public override RectTransform getShuttleView (ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rt = GameObject.Instantiate( rtProto );
			rt.name = "c" + iShuttleIdx;
			CellSkill cell = rt.GetComponent<CellSkill>( );
			// Goes through the static _this, so ListSkill's Awake must have run before views are
			// created.
			cell.AddListener( ListSkill._this.OnClickCell );
			return rt;
		}
		
		//~리스트뷰가 들어갈대 Shuttle 및 count
		public override IEnumerator EnterShuttle (RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellSkill cell = rtCell.GetComponent<CellSkill>( );

			cell.Enter( _listData[ iPosition ] );

			yield return null;
		}
		
		//~ 셔틀이 빠져나간다.
		public override IEnumerator OutShuttle (RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			
			yield return null;
		}
		
		//변경이 일어났을때 한다. (Notify의 끝)
		public override void OnCompleteDataSetChanged ()
		{	
		}
		
	}
}
