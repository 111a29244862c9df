using System;

/// <summary>
/// The item definition table, keyed by item id.
/// </summary>
public class ItemByteData
{
    /// <summary>
    /// The values start at 1 and match the usage category numbers in the table. eSetUpgrade and
    /// eEventBuff are not assigned by the loader shown here.
    /// </summary>
    public enum ItemCategory
    {
        eBattleItem = 1,
        eCommanderItem,
        eSuccessionItem,
        eUsingItem,
        eAutoApplyBattleItem,
        ePartsItem,

        eSetUpgrade,		//!< 아이템 세트를 완성하면 업그레이드 아이템을 제작할 수 있다.	//!< Server에만 있는 코드
        eEventBuff,			//!< 이벤트에서 받을 수 있는 버프 아이템										//!< 혹시 몰라 서버 코드는 적어둔다.
    }

    public class Param
    {
        //----------------- Variables
        //! Key
        public int iId;                     // 아아템 고유번호

		public int iImgId;
        public int iListID;                 // 화면의 리스팅 순서에 사용
        public int iSkillID;                // 스킬과 연동되어 있는 아이템인 경우 스킬테이블 인덱스 입력
        public int iDuration;               // 버프아이템일 경우 버프 유지시간. 무한대는 0 선언
        public int iUsage;                  // 1회용/무제한용
        public ItemCategory itemCategory;   // 사용처 분류. 1 : 배틀용, 2 : 편성용, 3 : 계승용, 4 : 사용아이템(인벤에서 바로 사용), 5 : 배틀 자동 사용 아이템(인벤에서만 출력, 레벨정보를 분석함), 6 : 파츠

        //! Don't touch..
        //! 
        //! 이펙트 종류별 보정치
        public int iEffSuccessionProbability;   // 확률 보정치
        public int iEffSuccessionBreak;         // 파괴 방어 보정치
        public int iEffGetExperience;           // 경험치 획득 보정치
        public int iEventId;                    // 이벤트 아이템인 경우 이벤트 고유 식별 인덱스		//!< event 테이블과 연동된 값.

        public Defines.E_ITEM_EFFECT_TYPE eEffectType;      // 아이템 적용 타입. (1 : 공격력, 2 : 체력, 3 : 테이밍, 4 : 스킬 발동률, 5 : 주는 대미지, 6 : 받는 대미지, 7 : 행군속도 8 : 임의 유닛 id
        public int iEffectValue;

		public int iFriendShipType;				// 교우관계 점수 적용 타입 (주인공 설정 아이템 동일효과 true), 1 : 설정 상관없이, 2 : (FriendShip_Data.xls의 eType으로 설정된것만) 3 우정,4 교우,5 친구
		public int iEffGetFriendShipPoint1;		// 교우관계 점수 획득 보정치 FriendShip_Data.xls의 eType으로 설정된것
		public int iEffGetFriendShipPoint2;		// 교우관계 점수 획득 보정치 (주인공 설정 아이템 업데이트)
		public int iEffMinimumPoint;				// (iEffMinimumPoint <= val <= iEffMaximumPoint) MinVal = iEffMinimumPoint, MaxVal = iEffMaximumPoint
		public int iEffMaximumPoint;

        string strName;
        string strDesc;
        string strDetail;

        //----------------- Method Zone
        //! Text
        public string GetName()
        {
            // The cache is keyed on strName alone. If the name text is empty, the lookup is
            // repeated on every call.
            if (string.IsNullOrEmpty(strName) == true)
            {
                TextManager.Data stData = TextManager.Get(iId, TextManager.E_TYPE.ITEM);
                strName = stData.strText;
                strDesc = stData.strText2;
                strDetail = stData.strText3;

                if (string.IsNullOrEmpty(strDesc) == true)
                {
                    strDesc = string.Empty;
                }

                if (string.IsNullOrEmpty(strDetail) == true)
                {
                    strDetail = string.Empty;
                }
            }

            return strName;
        }

        /// <summary>
        /// Shares the lazy load with GetName, so whichever accessor is called first fills in all
        /// three texts.
        /// </summary>
        public string GetDesc()
        {
            if (string.IsNullOrEmpty(strName) == true)
            {
                TextManager.Data stData = TextManager.Get(iId, TextManager.E_TYPE.ITEM);
                strName = stData.strText;
                strDesc = stData.strText2;
                strDetail = stData.strText3;

                if (string.IsNullOrEmpty(strDesc) == true)
                {
                    strDesc = string.Empty;
                }

                if (string.IsNullOrEmpty(strDetail) == true)
                {
                    strDetail = string.Empty;
                }
            }

            return strDesc;
        }

        /// <summary>
        /// This follows the same lazy-load rule as GetName and GetDesc.
        /// </summary>
        public string GetDetail()
        {
            if (string.IsNullOrEmpty(strName) == true)
            {
                TextManager.Data stData = TextManager.Get(iId, TextManager.E_TYPE.ITEM);
                strName = stData.strText;
                strDesc = stData.strText2;
                strDetail = stData.strText3;
                 
                if (string.IsNullOrEmpty(strDesc) == true)
                {
                    strDesc = string.Empty;
                }
                
                if (string.IsNullOrEmpty(strDetail) == true)
                {
                    strDetail = string.Empty;
                }
            }

            return strDetail;
        }
    }

    //----------------- Variables
    public Table<int, Param> param = new Table<int, Param>();

    //----------------- Method Zone

    public ItemByteData()
    {
        string strFileName = "ItemData";
        if (SharedData.dicDatas.ContainsKey(strFileName) == false)
        {
            string strErrMsg = strFileName + ".bytes is null";
            PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", strErrMsg), PopupError.E_ACTION.NONE); 
        }
        else
        {
            // Declared outside the try block so the error popup can report the failing row.
            int i = 0;
            try
            {
                byte[]	bytes = SharedData.dicDatas[strFileName];
                CIn cin = new CIn(bytes);
                
                int rowCnt = cin.ReadInt();
                int colCnt = cin.ReadInt();
                // Skips one ushort per column from the header.
                cin.ReadBytes(colCnt * sizeof(ushort));	//!< 컬럼 크기 만큼 건너 뛰는것. 컬럼 정보만 주고 빠진다.

                // On a mismatch the table stays empty, and Get returns null for every id.
                if (colCnt != 17)
                {
                    string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 17);
                    PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
                    return;
                }
                // The read order and widths must match the file's columns. A change shifts every
                // following field.
                for (i = 0; i < rowCnt; ++i)
                {
                    Param p = new Param();
                    p.iId = cin.ReadInt();

                    // The image id always equals the item id. It is not a column in the file.
                    p.iImgId = p.iId;

                    p.iListID = cin.ReadShort();				//!< 배틀 가방의 순서 정렬
                    p.iSkillID = cin.ReadInt();
                    // This is a byte column, so values range from 0 to 255. A value of 0 means the
                    // buff has no time limit.
                    p.iDuration = cin.ReadByte();				//!< 버프의 경우 적용 시간
                    p.iUsage = cin.ReadByte();					//!< 배틀에서 사용 회수 제한
                    p.itemCategory = (ItemCategory)cin.ReadShort();			//!< 사용되는 곳

                    p.iEffSuccessionProbability = cin.ReadShort();
                    p.iEffSuccessionBreak = cin.ReadShort();
                    p.iEffGetExperience = cin.ReadShort();
                    p.iFriendShipType = cin.ReadByte();	    // 교우 타입 (지금은 주인공설정만 있어서 안쓰임.)
                    p.iEffGetFriendShipPoint1 = cin.ReadShort();
                    p.iEffGetFriendShipPoint2 = cin.ReadShort();
                    p.iEventId = cin.ReadShort();

					p.eEffectType = (Defines.E_ITEM_EFFECT_TYPE)cin.ReadByte();
                    p.iEffectValue = cin.ReadInt();
					p.iEffMinimumPoint = cin.ReadShort();
					p.iEffMaximumPoint = cin.ReadShort();	
                    param.Add(p.iId, p);
                }
            }
            catch (Exception e)
            {
                PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"),  this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE); 
            }
        }
    }
}
