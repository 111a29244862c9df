/*
 * Lets the player pick a material amount with four digit pickers (thousands, hundreds, tens,
 * ones), keeps the picked digits in four counters, and turns SDevelop's develop button on only
 * while every picker is still, enabled and the total is at least 2000. Awake builds the adapters
 * and sets the default of 2000, then PreStart names the per-player log file and starts coStart,
 * which fills each picker with ten entries, loads the saved log and applies the first parts
 * toggle. The picker adapters write selections back into the counters through the static _this,
 * while the plus/minus handlers step the counters and scroll the pickers. A development count from
 * 1 up to min(10, owned material / total) is kept in _iDevCnt. Recent development results are kept
 * newest first, at most ten, saved to a binary file and shown in a log list.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class DevelopRightFrameLuxury : NUIBase
{
	#region 개발 확률에 관한 정의

	/// <summary>
	/// 1000 소재 조합
	/// </summary>
	public NUIPickerView		_pickerview1000;
	/// <summary>
	/// Each picker has its own adapter, bound to its view in Awake and given data in coStart.
	/// </summary>
	private	EfficientAdapter	_adapter1000;
	/// <summary>
	/// 100 소재 조합
	/// </summary>
	public NUIPickerView		_pickerview100;
	private	EfficientAdapter	_adapter100;
	/// <summary>
	/// 10 소재 조합
	/// </summary>
	public NUIPickerView		_pickerview10;
	private	EfficientAdapter	_adapter10;
	/// <summary>
	/// 1 소재 조합
	/// </summary>
	public NUIPickerView		_pickerview1;
	private	EfficientAdapter	_adapter1;

	/// <summary>
	/// 로그
	/// </summary>
	public NUIListViewVertical	_lvLog;
	EfficientAdapterLog			_adapterLog;

	/// <summary>
	/// Set only in PreStart from the player's suid, so LoadLog and SaveLog must not run before
	/// PreStart.
	/// </summary>
	private string FILE_DEVELOP_LOG;

	// coin 계산
	int _iCount1000;
	/// <summary>
	/// With _iCount1000 above, each counter holds one decimal digit of the material amount that
	/// GetTotalMaterial combines.
	/// </summary>
	int _iCount100;
	int _iCount10;
	int _iCount1;

	/// <summary>
	/// 로그
	/// </summary>
	List<STDevelopLog> _listLog;
	#endregion 개발 확률에 관한 정의



	// Parts
	[HideInInspector]
	public int _iDevCnt;

	/// <summary>
	/// Set by OnTogglePartsType from the digits in the chosen toggle's name.
	/// </summary>
	[HideInInspector]
	public SDevelop.E_DEVELOP_PARTS _eDevPartsType;

	public Toggle						_toggle1;
	public Toggle						_toggle2;

	public Text							_txtDevCnt;



	#region enter
	/// <summary>
	/// Static handle that lets the nested adapters write the digit counters; each Awake replaces it
	/// with the newest instance.
	/// </summary>
	public static DevelopRightFrameLuxury _this { get; private set; }		

	public override void Awake()
	{
		_this = this;

		base.Awake();

		// log
		_listLog = new List<STDevelopLog>();

		// coin
		_iCount1000 = 2;
		// With the thousands digit set to 2 above, the starting total is 2000, the lowest amount
		// Update accepts.
		_iCount100 = 0;
		_iCount10 = 0;
		_iCount1 = 0;
		
		_adapter1000 = new EfficientAdapter();
		_adapter1000.SetScrollView(_pickerview1000);			
		_adapter100 = new EfficientAdapter();
		_adapter100.SetScrollView(_pickerview100);
		_adapter10 = new EfficientAdapter();	
		_adapter10.SetScrollView(_pickerview10);
		_adapter1 = new EfficientAdapter();	
		_adapter1.SetScrollView(_pickerview1);

		_adapterLog = new EfficientAdapterLog();
		_adapterLog.SetScrollView(_lvLog);

		// The development count starts at 1 and is shown by WriteDevCnt in PreStart.
		_iDevCnt = 1;
	}

	public override void PreStart(object[] aoParam)
	{		
		// The player's suid is the prefix, so each player gets a separate log file.
		FILE_DEVELOP_LOG = SharedData.stPlayer.lSuid + "developlog.sav";

		Text text21 = _toggle1.transform.FindChild("Text").GetComponent<Text>();
		Text text22 = _toggle2.transform.FindChild("Text").GetComponent<Text>();
		AppUI.SetText(text21, TextManager.Get(15012, TextManager.E_TYPE.TEXT));
		AppUI.SetText(text22, TextManager.Get(15011, TextManager.E_TYPE.TEXT));			

		WriteDevCnt ();


		StartCoroutine(coStart());
	}

	/// <summary>
	/// Setup that needs the adapters from Awake and the file name from PreStart: fills the four
	/// pickers with digits 0 to 9, loads the log and picks the default parts type.
	/// </summary>
	IEnumerator coStart()
	{					
		int iCount = 0;
		
		// coin
		iCount = 10;
		List<EfficientAdapter.STData> listData1000 = new List<EfficientAdapter.STData>();
		for(int i = 0; i < iCount; ++i) 
		{
			EfficientAdapter.STData stData = new EfficientAdapter.STData();
			stData.iIdx = i;
			stData.strName = "name" + i;
			// iCount is 10 here, so every entry gets bNew false; the same holds in the three loops
			// below.
			stData.bNew = (iCount % 2 == 0) ? false : true;
			listData1000.Add(stData);
		}		

		_adapter1000.SetData(SDevelop.E_TYPE.NUM1000, listData1000);
		_adapter1000.notifyDataSetChanged(true);
		
		// Scrolls the thousands picker to the digit 2 set in Awake, so the display matches the
		// starting total.
		_pickerview1000.MoveToVertical(_iCount1000);

		
		iCount = 10;
		List<EfficientAdapter.STData> listData100 = new List<EfficientAdapter.STData>();
		for(int i = 0; i < iCount; ++i) 
		{
			EfficientAdapter.STData stData = new EfficientAdapter.STData();
			stData.iIdx = i;
			stData.strName = "name" + i;
			stData.bNew = (iCount % 2 == 0) ? false : true;
			listData100.Add(stData);
		}
		
		_adapter100.SetData(SDevelop.E_TYPE.NUM100, listData100);
		_adapter100.notifyDataSetChanged(true);
		_pickerview100.MoveToVertical(_iCount100);

		iCount = 10;
		List<EfficientAdapter.STData> listData10 = new List<EfficientAdapter.STData>();
		for(int i = 0; i < iCount; ++i) 
		{
			EfficientAdapter.STData stData = new EfficientAdapter.STData();
			stData.iIdx = i;
			stData.strName = "name" + i;
			stData.bNew = (iCount % 2 == 0) ? false : true;
			listData10.Add(stData);
		}
		
		_adapter10.SetData(SDevelop.E_TYPE.NUM10, listData10);
		_adapter10.notifyDataSetChanged(true);

		iCount = 10;
		List<EfficientAdapter.STData> listData1 = new List<EfficientAdapter.STData>();
		for(int i = 0; i < iCount; ++i) 
		{
			EfficientAdapter.STData stData = new EfficientAdapter.STData();
			stData.iIdx = i;
			stData.strName = "name" + i;
			stData.bNew = (iCount % 2 == 0) ? false : true;
			listData1.Add(stData);
		}
		
		_adapter1.SetData(SDevelop.E_TYPE.NUM1, listData1);
		_adapter1.notifyDataSetChanged(true);

		LoadLog(_listLog);		
		_adapterLog.SetData(_listLog);
		_adapterLog.notifyDataSetChanged(true);
		
		// The lines after this still run, since they come before the coroutine's only yield.
		gameObject.SetActive(false);

		// A toggle named "Toggle1" yields digit 1, so the default parts type is enum value 1.
		Toggle toggleTemp = transform.FindChild("ToggleGroup/Toggle1").GetComponent<Toggle>();
		OnTogglePartsType(toggleTemp);


        yield return null;	
	}
	#endregion

	public override void Update()
	{
		// _fMovingPos of zero on all four pickers means none is scrolling; the button is judged
		// only then, so a total read mid-scroll never turns it on.
		if(_pickerview1._fMovingPos == 0
		   && _pickerview10._fMovingPos == 0
		   && _pickerview100._fMovingPos == 0
		   && _pickerview1000._fMovingPos == 0
		   && _pickerview1._IsDisable == false
		   && _pickerview10._IsDisable == false
		   && _pickerview100._IsDisable == false
		   && _pickerview1000._IsDisable == false)
		{	
			// Example: digits 1,9,9,9 give 1999, which keeps the button off, while 2,0,0,0 turns
			// it on.
			if(2000 <= GetTotalMaterial())
				SDevelop._this._btnDevelop.interactable = true;
			else
				SDevelop._this._btnDevelop.interactable = false;
		}
		else
		{
			SDevelop._this._btnDevelop.interactable = false;
		}
	}

	#region parts
	public void WriteDevCnt()
	{
		AppUI.SetText(_txtDevCnt, _iDevCnt.ToString());
	}

	/// <summary>
	/// Adds a result at the front, trims to the ten newest, rewrites the file and refreshes the log
	/// list.
	/// </summary>
	public void SaveLog(STDevelopLog stDev)
	{		
		_listLog.Insert(0, stDev);
		// Keeping at most ten entries also keeps the count within the single byte that the file
		// stores it in.
		while(10 < _listLog.Count)
		{
			_listLog.RemoveAt(_listLog.Count - 1);
		}
		SaveLog(_listLog);
		
		_adapterLog.SetData(_listLog);
		_adapterLog.notifyDataSetChanged(true);
	}

	/// <summary>
	/// Reads the layout written by SaveLog(List): the int 123456, a one-byte count, then nine ints
	/// per entry in field order. A different first int loads nothing; any exception is swallowed,
	/// so a cut-off file keeps the entries read before the error.
	/// </summary>
	void LoadLog(List<STDevelopLog> listLog)
	{
		ByteArrayManager byteArray = new ByteArrayManager();
		if(byteArray.IsExist(FILE_DEVELOP_LOG))
		{
			byteArray.Load(FILE_DEVELOP_LOG);
			try
			{
				if(byteArray.ReadInt() != 123456)
				{
					return;
				}
				
				// Read as one byte, so the count lies between 0 and 255.
				int iCount = byteArray.ReadByte();
				
				for(int i = 0; i < iCount; ++i)
				{
					STDevelopLog stDev = new STDevelopLog();

					stDev.base_iId = byteArray.ReadInt();
					stDev.base_iBaseLevel = byteArray.ReadInt();
					stDev.material_iMaterial = byteArray.ReadInt();
					stDev.parts_DevPartsType = byteArray.ReadInt();
					stDev.parts_NameiLibId = byteArray.ReadInt();
					stDev.parts_NameiPartsType = byteArray.ReadInt();
					stDev.parts_iLevel = byteArray.ReadInt();
					stDev.parts_iGrade = byteArray.ReadInt();
					stDev.parts_iRarity = byteArray.ReadInt();
					
					listLog.Add(stDev);
				}

			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// The nine fields must be written in the same order LoadLog reads them, or every later value
	/// shifts.
	/// </summary>
	void SaveLog(List<STDevelopLog> listLog)
	{
		ByteArrayManager byteArray = new ByteArrayManager();

		byteArray.AddInt(123456);
		byteArray.AddByte((byte)listLog.Count);						

		for(int i = 0; i < listLog.Count; ++i)
		{
			STDevelopLog stDev = listLog[i];

			byteArray.AddInt(stDev.base_iId);
			byteArray.AddInt(stDev.base_iBaseLevel);
			byteArray.AddInt(stDev.material_iMaterial);
			byteArray.AddInt(stDev.parts_DevPartsType);
			byteArray.AddInt(stDev.parts_NameiLibId);
			byteArray.AddInt(stDev.parts_NameiPartsType);
			byteArray.AddInt(stDev.parts_iLevel);
			byteArray.AddInt(stDev.parts_iGrade);
			byteArray.AddInt(stDev.parts_iRarity);
		}

		byteArray.Save(FILE_DEVELOP_LOG);
	}
	#endregion parts
	

	#region Event
	public void OnTogglePartsType(Toggle toggle)
	{
		// Strips all but digits and dots from the toggle name, e.g. "Toggle2" becomes "2";
		// int.Parse throws if nothing is left or a dot remains.
		int iValue = int.Parse(Regex.Replace(toggle.name, "[^0-9.]", string.Empty));
		
		Debug.LogGreen("OnTogglePartsType  " + iValue);
		
		_eDevPartsType = (SDevelop.E_DEVELOP_PARTS)iValue;
	}

	/// <summary>
	/// Cycles the count upward within 1 to the max. Example: 5000 material and a total of 2000 give
	/// a max of 2, so taps go 1, 2, 1; with less material than the total the max is 0 and the count
	/// stays 1.
	/// </summary>
	public void OnClickDevCntPlus()
	{
		// Stops a division by zero when all digits are 0.
		if(GetTotalMaterial() <= 0)
		{
			return;
		}
		
		int iMaxDev = SharedData.stProperty.iMaterial / GetTotalMaterial();
		
		if(iMaxDev > 10)
		{
			iMaxDev = 10;
		}
		
		_iDevCnt = _iDevCnt + 1;
		
		if(_iDevCnt > iMaxDev)
		{
			_iDevCnt = 1;
		}
		
		WriteDevCnt();
	}
	
	/// <summary>
	/// Steps the count down and wraps from 1 to the max, or to 1 when the max is 0.
	/// </summary>
	public void OnclickDevCntMinus()
	{
		if(GetTotalMaterial() <= 0)
		{
			return;
		}
		
		int iMaxDev = SharedData.stProperty.iMaterial / GetTotalMaterial();
		
		if(iMaxDev > 10)
		{
			iMaxDev = 10;
		}
		
		_iDevCnt = _iDevCnt - 1;
		
		if(_iDevCnt < 1)
		{
			_iDevCnt = iMaxDev;
			if(_iDevCnt <= 0)
			{
				_iDevCnt = 1;
			}
		}
		
		WriteDevCnt();
	}

	/// <summary>
	/// The tag's sign picks the direction and its size picks the digit. The thousands digit wraps
	/// within 2 to 9 (9 goes to 2, 2 goes to 9), the others within 0 to 9. The development count is
	/// then lowered to fit the new max.
	/// </summary>
	public void OnClickPlusMinus(NUIObject obj)
	{
		Debug.LogGreen(obj);

		switch(obj.iTag)
		{
		case 1000:
			_iCount1000 = _iCount1000 + 1;
			if(9 < _iCount1000)
			{
				_iCount1000 = 2;
			}
			_adapter1000.GetScrollView().MoveToVertical(_iCount1000);
			break;
		case -1000:
			_iCount1000 = _iCount1000 - 1;
			if(2 > _iCount1000)
			{
				_iCount1000 = 9;
			}
			_adapter1000.GetScrollView().MoveToVertical(_iCount1000);
			break;
		case 100:
			_iCount100 = _iCount100 + 1;
			if(9 < _iCount100)
			{
				_iCount100 = 0;
			}
			_adapter100.GetScrollView().MoveToVertical(_iCount100);
			break;
		case -100:
			_iCount100 = _iCount100 - 1;
			if(0 > _iCount100)
			{
				_iCount100 = 9;
			}
			_adapter100.GetScrollView().MoveToVertical(_iCount100);
			break;
		case 10:
			_iCount10 = _iCount10 + 1;
			if(9 < _iCount10)
			{
				_iCount10 = 0;
			}
			_adapter10.GetScrollView().MoveToVertical(_iCount10);
			break;
		case -10:
			_iCount10 = _iCount10 - 1;
			if(0 > _iCount10)
			{
				_iCount10 = 9;
			}
			_adapter10.GetScrollView().MoveToVertical(_iCount10);
			break;
		case 1:
			_iCount1 = _iCount1 + 1;
			if(9 < _iCount1)
			{
				_iCount1 = 0;
			}
			_adapter1.GetScrollView().MoveToVertical(_iCount1);
			break;
		case -1:
			_iCount1 = _iCount1 - 1;
			if(0 > _iCount1)
			{
				_iCount1 = 9;
			}
			_iCount1 = Mathf.Clamp(_iCount1, 0, 9);
			_adapter1.GetScrollView().MoveToVertical(_iCount1);
			break;
		}

		if(GetTotalMaterial() <= 0)
		{
			return;
		}

		int iMaxDev = SharedData.stProperty.iMaterial / GetTotalMaterial();

		if(iMaxDev > 10)
		{
			iMaxDev = 10;
		}

		// Only lowers the count; a count below the new max is left unchanged.
		if(_iDevCnt > iMaxDev)
		{
			_iDevCnt = iMaxDev;
			if(_iDevCnt <= 0)
			{
				_iDevCnt = 1;
			}
		}

		WriteDevCnt();
	}

	#endregion

	#region Coin
	/// <summary>
	/// Supplies ten CellDevelop cells, 88 units apart, for one digit picker; _eType, set in
	/// SetData, selects which counter OnGetNumber writes.
	/// </summary>
	public class EfficientAdapter : NUIShuttleAdapter
	{		
		SDevelop.E_TYPE _eType;
		public class STData
		{
			public int			iIdx;
			public bool			bNew;
			public string		strName;
		}
		List<STData>			_listData;
		
		public EfficientAdapter()
		{
		}
		
		public void SetData(SDevelop.E_TYPE eType, List<STData> listData)
		{
			_eType = eType;
			_listData = listData;
		}
		
		public override int getCount()
		{
			// Throws NullReferenceException if called before SetData has given a list.
			return _listData.Count;
		}
		
		public override int getShuttleCount()
		{
			return 10;
		}
		
		public override float getShuttleWidth() 
		{
			return 88f;
		}
		
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if(null == rtProto) 
			{ 
				// Loaded only while the prototype is null; the ref parameter hands the loaded
				// prototype back to the caller for later calls.
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SDevelop/CellDevelop")).GetComponent<RectTransform>();
			}
			
			return rtProto;
		}
		
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rtGo = GameObject.Instantiate<RectTransform>(rtProto);
			rtGo.name = "c" + iShuttleIdx;
			
			CellDevelop cellRight = rtGo.GetComponent<CellDevelop>();
			cellRight.Init(iShuttleIdx);

			return rtGo;
		}

		/// <summary>
		/// Called with the number a picker has selected, so counters track drags as well as button
		/// taps.
		/// </summary>
		public override void OnGetNumber(int iNumber)
		{
			switch(_eType)
			{
			case SDevelop.E_TYPE.NUM1:
				_this._iCount1 = iNumber;
				break;
			case SDevelop.E_TYPE.NUM10:
				_this._iCount10 = iNumber;
				break;
			case SDevelop.E_TYPE.NUM100:
				_this._iCount100 = iNumber;
				break;
			case SDevelop.E_TYPE.NUM1000:
				_this._iCount1000 = iNumber;
				break;		
			}
		}

		public override void OnCompleteDataSetChanged()
		{
			Debug.Log("OnCompleteDataSetChanged");
		}

	}
	
	/// <summary>
	/// Example: digits 2,5,0,3 give 2000+500+0+3 = 2503.
	/// </summary>
	public int GetTotalMaterial()
	{
		return _iCount1000*1000 + _iCount100*100 + _iCount10*10 + _iCount1;
	}

	#endregion

	#region Log
	/// <summary>
	/// Shows the log list through six reusable cells 250 units apart; EnterShuttle fills a cell
	/// from the entry at iPosition and OutShuttle clears it.
	/// </summary>
	public class EfficientAdapterLog : NUIShuttleAdapter
	{		
		public class STData
		{
			public int		iIdx;
			public bool		bNew;
			public string	strName;
		}
		List<STDevelopLog>	_listData;
		
		public EfficientAdapterLog()
		{
		}
		
		public void SetData(List<STDevelopLog> listData)
		{
			_listData = listData;
		}
		
		public override int getCount()
		{
			return _listData.Count;
		}
		
		public override int getShuttleCount()
		{
			return 6;
		}
		
		public override float getShuttleWidth() 
		{
			return 250f;
		}
		
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			if(null == rtProto) 
			{ 
				rtProto = ((GameObject)Resources.Load("Prefab/Scene/SDevelop/CellDevelopLog")).GetComponent<RectTransform>();
			}
			
			return rtProto;
		}
		
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rtGo = GameObject.Instantiate<RectTransform>(rtProto);
			rtGo.name = "c" + iShuttleIdx;
			
			return rtGo;
		}
		
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellDevelopLog cell = rtCell.GetComponent<CellDevelopLog>();
			cell.Enter(_listData[iPosition]);
			
			yield return null;
		}
		
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellDevelopLog cell = rtCell.GetComponent<CellDevelopLog>();	
			cell.Out();
			
			yield return null;
		}

		public override void OnCompleteDataSetChanged()
		{
			Debug.Log("OnCompleteDataSetChanged");

			// 로그 완료 이벤트 끝나서 조합 버튼 활성화
			int ifinish0 = 16;
			// Only while tutorial bit 16 is unset does SDevelop get Enable_ChangeRecruitButton
			// called one second later.
			if(TutorialManager.ReqTutorialBitCheck(ifinish0) == false)
			{	
				SDevelop._this.Invoke("Enable_ChangeRecruitButton", 1f);
			}
		}
	}
	#endregion
}
