/*
 * Loads the gacha settings table from the preloaded byte blob in SharedData.dicDatas into a Table
 * keyed by gacha id, with one Param per row. The constructor reads a row count and a column count,
 * skips the column size header, rejects any table whose column count is not 54, then reads each
 * row's fields in a fixed order and width. Param also carries state filled in after loading
 * (dtExpire and iSSRCount through SetSSR, iBuyCnt, bSelected, dtCellUnlockEnd, bUnLock). Its time
 * checks compare stored ticks against SharedData.lServerTimeTick. GetPickupList reaches into
 * GatyaUnitByteManager, so that manager's Init must have run first.
 */
using System;

public class GatyaSettingByteData
{
	public class Param
	{
		//!< book1

		public int iGatyaId;
		public bool bReSale;
		/// <summary>
		/// Read from a single byte and cast without a range check, so any value 0 to 255 becomes an
		/// enum value even if it has no name.
		/// </summary>
		public Defines.E_GACHA_TYPE eGachaType;	//!< 0 : FP, 1 : Tamahagane
		public int iTarget;
		/// <summary>
		/// Read as a signed 16-bit value, so ids above 32767 cannot be stored in the file.
		/// </summary>
		public int iLinkGatyaId;


		//!< book2

		public bool bRealMoneyTH;		// TH를 RealMoney로 구매할 수 있는지 (구동전: true, 구동후: false)
		public bool bTamahagane;		// TH를 loginData.Tamahagane에서 차감할 수 있는지 (구동전: false, 구동후: true)
		/// <summary>
		/// Each cost field is read as a short and each round field as a byte, so costs fall in
		/// -32768..32767 and rounds in 0..255.
		/// </summary>
		public int iTamahaganeCost;
		public int iTamahaganeRound;
		public bool bTamahaganes;       //!< TH를 loginData.Tamahaganes에서 차감할 수 있는지 (구동전: false, 구동후: true)
		public int iTamahaganesCost;
		public int iTamahaganesRound;

		public bool bTicket;            //!< 이용권
		public int iTicketCost;
		public int iTicketRound;
		public bool bSSRTicket;         //!< 재경 S7에서 추가된 SSR 전용 이용권
		public int iSSRticketCost;
		public int iSSRticketRound;

		public bool bFp;
		public int iFpCost;
		public int iFpRound;

		public bool bFame;
		public int iFameCost;
		public int iFameRound;

		public bool bFames;
		public int iFamesCost;
		public int iFamesRound;

		public bool bConsiderationTamahagane;
		public int iConsiderationTamahaganeCost;



		//!< 결과창에서의 보장이랑은 별도로 진행됨.
		public int iSSRMaxCount;
		public int iRank1;
		public int iRank2;
		public int iRank3;
		public int iRank4;
		public int iRank5;
		public int iRank6;

		public int iExtRank1;
		public int iExtRank2;
		public int iExtRank3;
		public int iExtRank4;
		public int iExtRank5;
		public int iExtRank6;

		public DateTime dtStart;
		public DateTime dtEnd;
		public DateTime dtUnlockStart;
		public DateTime dtUnlockEnd;
		public int iDurationTime;
		/// <summary>
		/// Read as a short like the costs.
		/// </summary>
		public int iBuyMaxCnt;              //!< -1무한, 0이면 snd받아서 _iBuyMaxCnt이관

		public int iCardImageCount;
		public string strBtnRecruit_n;
		public string strBtnRecruit_p;
		public string strBtnTopRecruit;

		public int iOrderId;                //!< 출력 순서

		public bool bShowForLimit;

		public Defines.E_GACHA_CATEGORY eCategory;

		// ExtBook
		public bool bSelected;  //!< Cell에서 쓰기때문에 여기서 결정합니다.

		public DateTime dtCellUnlockEnd;
		public bool bUnLock;

		// Server
		// 아래 2개는 SND로 받아오기 때문에 외부에서 변경이 일어난다.
		public DateTime dtExpire;		// ServerTime
		public int iSSRCount;
        public int iBuyCnt;             //!< 외부에서 받아서 처리되므로 여기 두는게 맞다. 서버에서 사용되는 카운트

		/// <summary>
		/// Example: with iBuyMaxCnt 3 and iBuyCnt 1 this gives 2. With iBuyMaxCnt -1 it gives -1 or
		/// less, so callers have to look at iBuyMaxCnt itself before treating this as a count.
		/// </summary>
		public int iRemainBuyCnt
		{
			get { return iBuyMaxCnt - iBuyCnt; }
		}

		/// <summary>
		/// Overwrites both values from the server flag each time it is called; earlier values are
		/// not kept.
		/// </summary>
		public void SetSSR(GatyaUnlockFlag GatyaInfo)
		{
			dtExpire = GatyaInfo.ExpireDate;
			iSSRCount = GatyaInfo.SSRCount;
		}


		/// <summary>
		/// The loader never sets dtCellUnlockEnd, so until it is assigned it holds a default
		/// DateTime with 0 ticks and this returns false for any non-negative server tick.
		/// </summary>
		public bool IsLimitOnTime()
		{
			if (dtCellUnlockEnd.Ticks > SharedData.lServerTimeTick)
				return true;
			return false;
		}
		/// <summary>
		/// Half-open window: with start tick 100 and end tick 200, server tick 100 is on sale and
		/// server tick 200 is not.
		/// </summary>
		public bool IsSaleOnTime()
		{
			if (dtStart.Ticks <= SharedData.lServerTimeTick && dtEnd.Ticks > SharedData.lServerTimeTick)
				return true;
			return false;
		}
		/// <summary>
		/// Uses the same half-open rule as IsSaleOnTime, applied to the unlock window.
		/// </summary>
		public bool IsUnlockOnTime()
		{
			if (dtUnlockStart.Ticks <= SharedData.lServerTimeTick && dtUnlockEnd.Ticks > SharedData.lServerTimeTick)
				return true;
			return false;
		}

		/// <summary>
		/// Returns null when no unit rows were loaded for this gacha id.
		/// </summary>
		public GatyaUnitByteData.Param GetPickupList()
		{
			return GatyaUnitByteManager.Find(iGatyaId);
		}
	}

	public Table<int, Param> param = new Table<int, Param>();


	public GatyaSettingByteData()
	{
		string strFileName = "GatyaSettingData";
		// A missing blob only raises the popup, and the table stays empty with no exception.
		if (SharedData.dicDatas.ContainsKey(strFileName) == false)
		{
			string strErrMsg = strFileName + ".bytes is null";
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", strErrMsg), PopupError.E_ACTION.NONE); 
		}
		else
		{
			// Declared outside the try so the catch can report the row index that failed.
			int i = 0;
			try
			{
				byte[]	bytes = SharedData.dicDatas[strFileName];
				CIn cin = new CIn(bytes);
				
				int rowCnt = cin.ReadInt();
				int colCnt = cin.ReadInt();
				// Skips two bytes per column; for 54 columns that is 108 bytes.
				cin.ReadBytes(colCnt * sizeof(ushort));	//!< 컬럼 크기 만큼 건너 뛰는것. 컬럼 정보만 주고 빠진다.

				// The 54 must match the number of reads in the loop below. On a mismatch the popup
				// is shown and the table stays empty.
				if (colCnt != 54)
				{
					string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 54);
					PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), string.Format("{0}", strTmp), PopupError.E_ACTION.NONE);
					return;
				}
				// Fields are read back to back with no per-field markers, so one wrong read width
				// shifts every later field and row.
				for (i = 0 ; i < rowCnt ; ++i)
				{
					Param p = new Param();

					p.iGatyaId = cin.ReadInt();
					p.bReSale = cin.ReadBool();

					p.eGachaType = (Defines.E_GACHA_TYPE)cin.ReadByte();
					p.iTarget = cin.ReadByte();
					p.iLinkGatyaId = cin.ReadShort();
					
					p.bRealMoneyTH = cin.ReadBool();
					p.bTamahagane = cin.ReadBool();
					p.iTamahaganeCost = cin.ReadShort();
					p.iTamahaganeRound = cin.ReadByte();
					p.bTamahaganes = cin.ReadBool();
					p.iTamahaganesCost = cin.ReadShort();
					p.iTamahaganesRound = cin.ReadByte();

					p.bTicket = cin.ReadBool();
					p.iTicketCost = cin.ReadShort();
					p.iTicketRound = cin.ReadByte();

					p.bSSRTicket = cin.ReadBool();
					p.iSSRticketCost = cin.ReadShort();
					p.iSSRticketRound = cin.ReadByte();

					p.bFp = cin.ReadBool();
					p.iFpCost = cin.ReadShort();
					p.iFpRound = cin.ReadByte();

					p.bFame = cin.ReadBool();
					p.iFameCost = cin.ReadShort();
					p.iFameRound = cin.ReadByte();

					p.bFames = cin.ReadBool();
					p.iFamesCost = cin.ReadShort();
					p.iFamesRound = cin.ReadByte();

					p.bConsiderationTamahagane = cin.ReadBool();
					p.iConsiderationTamahaganeCost = cin.ReadShort();

					p.iSSRMaxCount = cin.ReadInt();
					p.iRank1 = cin.ReadInt();
					p.iRank2 = cin.ReadInt();
					p.iRank3 = cin.ReadInt();
					p.iRank4 = cin.ReadInt();
					p.iRank5 = cin.ReadInt();
					p.iRank6 = cin.ReadInt();
					
					p.iExtRank1 = cin.ReadInt();
					p.iExtRank2 = cin.ReadInt();
					p.iExtRank3 = cin.ReadInt();
					p.iExtRank4 = cin.ReadInt();
					p.iExtRank5 = cin.ReadInt();
					p.iExtRank6 = cin.ReadInt();

					p.dtStart = cin.ReadDateTime();
					p.dtEnd = cin.ReadDateTime();
					p.dtUnlockStart = cin.ReadDateTime();
					p.dtUnlockEnd = cin.ReadDateTime();
					p.iDurationTime = cin.ReadInt();

					p.iBuyMaxCnt = cin.ReadShort();
					
					// Read and discarded only to keep the stream aligned with the next column.
					cin.ReadInt();	// 화면에서 매일매일 축소되는 시간이 나타나는데 12시로 표시됨. Book에 있으므로 사용 안하겠음

					p.iCardImageCount = cin.ReadInt();

					p.strBtnRecruit_n = cin.ReadString();
					p.strBtnRecruit_p = cin.ReadString();
					p.strBtnTopRecruit = cin.ReadString();

					p.iOrderId = cin.ReadByte();

					// A row is added only after all its fields are read. An exception mid-row
					// drops that row, but rows added earlier remain.
					param.Add(p.iGatyaId ,p);
				}
			}
			catch(Exception e)
			{
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE); 
			}
		}
	}
}
