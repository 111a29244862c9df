/*
 * Keeps game-wide session state in one singleton: a bit-flag set, the current battle's counters
 * and speech-balloon grid, and the drop-item and bonus-enemy records collected for a battle. Drop
 * and bonus-enemy records are built from DropObjectData and keyed by TargetSn. bIsUsed starts
 * false and nothing here sets it, so only callers holding the returned record objects can mark
 * them. build_DropItem_BonusEnemyData_ForServer then turns the used records into two flat lists.
 * Balloon calls work on the per-tank grid inside the current Battle: one reserved type is parked,
 * moved to STANDBY for a tank, and later promoted to SHOW in bulk.
 */
using System.Collections.Generic;

public class GameManager : ga.util.Singleton<GameManager>
{
    public static readonly float    BORDER_PLAYER_PINCH_RATE    = 0.5f;

    private eFlag       m_Flag;
    private bool        m_IsFirstConnect;
    public int 			m_InheritAbilityAddIndex;
    public float        m_FriendScrollPos;

    // ここから任務用
    [System.Serializable]
    public class Battle
    {
        /// <summary>
        /// ResetBattleData builds a fresh Battle, so these initializers are the values every new
        /// battle starts from: every counter zero, the time zone NOON and _bFailed false.
        /// </summary>
        public Defines.E_STAGE_TIME_ZONE m_StageTimeZone = Defines.E_STAGE_TIME_ZONE.NOON;

        public float        _fCurrentTime = 0f;

        public int          _iCurrentPlayerDefeat = 0;
        public int          _iCurrentPlayerFieldObjectDefeat = 0;

        public int          _iEnemyCount = 0;
        public int          _iMissionEnemyCount = 0;
        public int          _iCurrentEnemyDefeat = 0;
        public int          _iCurrentMissionEnemyDefeat = 0;
        public int          _iCurrentMissionStepEnemyDefeat = 0;

        public int          _iEnemyFieldObjectCount = 0;
        public int          _iMissionEnemyFieldObjectCount = 0;
        public int          _iCurrentEnemyFieldObjectDefeat = 0;
        public int          _iCurrentMissionEnemyFieldObjectDefeat = 0;
        public int          _iCurrentMissionStepEnemyFieldObjectDefeat = 0;

        public int          _iNPCCount = 0;
        public int          _iMissionNPCCount = 0;
        public int          _iCurrentNPCDefeat = 0;
        public int          _iCurrentMissionNPCDefeat = 0;

        public bool         _bFailed       = false;


        //吹き出しセット用
        public eBalloonFlag[,]   _aeBalloon = new eBalloonFlag[Defines.Define.MAX_PARTY_NUM, (int)eBalloonType.MAX];
        /// <summary>
        /// _aeBalloon above is indexed [party slot, balloon type], and its cells start as 0, which
        /// is HIDE. _curBalloon needs the constructor loop, because its zero default would
        /// otherwise read as PLAYER_DEFEAT instead of NULL.
        /// </summary>
        public eBalloonType[]    _curBalloon = new eBalloonType[Defines.Define.MAX_PARTY_NUM];

        public Battle()
        {
            for(int i = 0; i < Defines.Define.MAX_PARTY_NUM; i++){
                _curBalloon[i] = eBalloonType.NULL;
            }
        }
    }

    public List<long> _dropItemList_ForServer = new List<long>();
    public List<int>  _bonusEnemyList_ForServer = new List<int>();

    /// <summary>
    /// Rebuilds both server lists from scratch, so calling it twice does not duplicate entries. The
    /// order of entries follows the dictionaries' enumeration order.
    /// </summary>
    public void build_DropItem_BonusEnemyData_ForServer()
    {
        _dropItemList_ForServer.Clear();
        _bonusEnemyList_ForServer.Clear();

        Dictionary<int, DropItemData> dicAllDropItems = ga.util.Singleton<GameManager>.instance.GetDropItemDataList();

        foreach ( KeyValuePair<int, DropItemData> ele in dicAllDropItems )
        {
            // Only records whose bIsUsed was set to true are sent. The value sent is lDropSn, not
            // the dictionary key.
            if (ele.Value.bIsUsed)
            {
                this._dropItemList_ForServer.Add(ele.Value.lDropSn);
            }
        }

        Dictionary<int, BonusEnemyData> boEnemies = ga.util.Singleton<GameManager>.instance.GetBonusEnemyDataList();

        foreach (KeyValuePair<int, BonusEnemyData> ele in boEnemies )
        {
            // The value sent is the bonus enemy's own iSerial (its BonusEnemySn), not the owner
            // serial used as the key.
            if (ele.Value.bIsUsed)
            {
                this._bonusEnemyList_ForServer.Add(ele.Value.iSerial);
            }
        }
    }

    /// <summary>
    /// Returns the live dictionary itself. Changes that callers make to its entries are what
    /// build_DropItem_BonusEnemyData_ForServer later reads.
    /// </summary>
    public Dictionary<int, DropItemData> GetDropItemDataList()
    {
        return this._dropItemDataList;
    }
    public void ResetDropItemData() {
        this._dropItemDataList.Clear();
    }
    /// <summary>
    /// The key is TargetSn, so a second drop for the same target is ignored and the first record is
    /// kept. The early return also keeps Dictionary.Add from throwing on a duplicate key.
    /// </summary>
    public void AddDropItemData( DropObjectData data ) {
        if (_dropItemDataList.ContainsKey(data.TargetSn)) {
            return;
        }

        DropItemData dropItemData = new DropItemData();
        dropItemData.iSerial = data.TargetSn;
        dropItemData.iGrade = data.ObjectRarity;
        dropItemData.iCount = data.ObjectCount;
        dropItemData.iObjectKind = data.ObjectKind;
        dropItemData.iObjectID = data.ObjectId;
        dropItemData.bIsUsed = false;
        dropItemData.lDropSn = data.DropSn;

        this._dropItemDataList.Add( dropItemData.iSerial, dropItemData );
    }
    /// <summary>
    /// Returns null instead of throwing when the serial is unknown.
    /// </summary>
    public DropItemData GetDropItemData(int iSerial)
    {
        if ( this._dropItemDataList.ContainsKey( iSerial ) )
        {
            return this._dropItemDataList[ iSerial ];
        }

        return null;
    }

    public void ResetBonusEnemyDataList()
    {
        this._bonusEnemyDataList.Clear();
    }
    public Dictionary<int, BonusEnemyData> GetBonusEnemyDataList()
    {
        return this._bonusEnemyDataList;
    }
    public void AddBonusEnemyData(DropObjectData data)
    {
        // A BonusEnemySn of zero or less means the drop carries no bonus enemy, so no record is
        // made.
        if ( 0 >= data.BonusEnemySn ) return;

        // Keyed by the owner's TargetSn, like the drop items. A duplicate owner is ignored and
        // keeps the first record.
        if ( this._bonusEnemyDataList.ContainsKey( data.TargetSn ) ) return;

        BonusEnemyData bonusEnemyData = new BonusEnemyData();
        bonusEnemyData.iOwnerSerial = data.TargetSn;
        bonusEnemyData.iSerial = data.BonusEnemySn;
        bonusEnemyData.iEnemyDataID = data.BonusEnemyId;
        bonusEnemyData.iItemGrade = data.BonusObjectRarity;
        bonusEnemyData.iItemCount = data.BonusObjectCount;
        bonusEnemyData.bIsUsed = false;

        this._bonusEnemyDataList.Add(bonusEnemyData.iOwnerSerial, bonusEnemyData);
    }
    public BonusEnemyData GetBonusEnemyData(int iOwnerSerial)
    {
        if ( this._bonusEnemyDataList.ContainsKey( iOwnerSerial ) )
        {
            return this._bonusEnemyDataList[ iOwnerSerial ];
        }

        return null;
    }
    /// <summary>
    /// Looks up by the bonus enemy's own serial, not the key, so it scans every entry. It returns
    /// the first match in enumeration order, or null if there is none.
    /// </summary>
    public BonusEnemyData GetBonusEnemyData_By_SelfSerial(int iSerial)
    {
        foreach ( KeyValuePair<int, BonusEnemyData> pair in this._bonusEnemyDataList )
        {
            if ( pair.Value.iSerial == iSerial )
            {
                return pair.Value;
            }
        }

        return null;
    }

    public bool IsFlag( eFlag i_Flag )
    {
        // Returns true if any bit of i_Flag is set, not all of them. For example, asking for
        // GARAGE_SELECT_FRIEND | GARAGE_SELECT_RAID returns true when only RAID is on. Passing
        // NONE always yields false.
        return ( m_Flag & i_Flag ) != 0 ? true : false;
    }
    public void OnFlag( eFlag i_Flag )
    {
        m_Flag |= i_Flag;
    }
    public void OffFlag( eFlag i_Flag )
    {
        // Clears only the bits given in i_Flag and leaves the other bits unchanged. The int casts
        // are needed because ~ is applied to the underlying integer.
        m_Flag = ( eFlag )( ( int )m_Flag & ~( int )i_Flag );
    }

    public bool IsFirstConnect
    {
        get
        {
            return m_IsFirstConnect;
        }

        set
        {
            m_IsFirstConnect = value;
        }
    }

    /// <summary>
    /// The values are distinct powers of two, so several flags can be held at once in m_Flag.
    /// </summary>
    public enum eFlag
    {
        NONE                    = 0,
        GARAGE_SELECT_FRIEND    = 1 << 0,
        GARAGE_SELECT_RAID      = 1 << 1,
        FRIEND_SELECT_DETAIL    = 1 << 2,
    }

    private Battle      _battleData      = new Battle();

    public Battle BattleData
    {
        get
        {
            return _battleData;
        }
    }

    public void ResetBattleData()
    {
        // Replaces the whole object instead of clearing it. Any Battle reference a caller took
        // from BattleData earlier still points to the old data.
        _battleData = new Battle();
    }

    /// <summary>
    /// The order matters: Battle_Add_ReservedBalloon lets a lower-valued STANDBY type block a
    /// higher one, and Battle_GetBalloonType reports the lowest STANDBY type. MAX sizes the grid's
    /// second dimension, and NULL lies past MAX so the range checks reject it.
    /// </summary>
    public enum eBalloonType
    {
        PLAYER_DEFEAT,      //プレイヤーが全滅。
        PLAYER_PINCH,       //危険信号。
        ENEMY_REINFORCEMENT,//敵の増援出現。
        ENEMY_DEFEAT,       //敵全滅。
        FIGHTING,           //戦闘開始。
        ENEMY_FOUND,        //敵発見。
        MOVE_COMPLETE,      //移動完了。
        SORTIE,             //出撃！
        MAX,
        NULL = 0x7FFFFFFF
    }
    public enum eBalloonFlag
    {
        /// <summary>
        /// HIDE is 0, the value every new grid cell starts with. NOT_USING is another name for it.
        /// </summary>
        HIDE,
        STANDBY,
        SHOW,
        NOT_USING = HIDE,
        NULL        = 0x7FFFFFFF//最大値。
    }

    /// <summary>
    /// Only one reservation is held at a time, and a later Battle_ReserveBalloon overwrites an
    /// unused one.
    /// </summary>
    protected eBalloonType	_reserveBalloonType = eBalloonType.NULL;

    public bool HasBattle_ReserveBalloon()
    {
        return _reserveBalloonType != eBalloonType.NULL ? true : false;
    }
    public void Battle_ReserveBalloon(eBalloonType eBalloonType)
    {
        _reserveBalloonType = eBalloonType;
    }
    /// <summary>
    /// Adds the reserved type to a tank only if no lower-valued type is still on STANDBY for that
    /// tank. For example, with ENEMY_DEFEAT reserved and PLAYER_PINCH on STANDBY, it returns false
    /// and the reservation stays for a later retry. Types equal to or above the reserved one do not
    /// block it.
    /// </summary>
    public bool Battle_Add_ReservedBalloon(int iTankID)
    {
        if(_reserveBalloonType == eBalloonType.NULL){
            return false;
        }

        for(int i = 0; i < (int)_reserveBalloonType; i++){
            //まだ使用していないバルーンがあったら・・・・
            if(_battleData._aeBalloon[iTankID, i] == eBalloonFlag.STANDBY){
                return false;
            }
        }

        Battle_ChangeBalloonFlag(iTankID, _reserveBalloonType, eBalloonFlag.STANDBY);

        //マーク表示を使ったのでクリアする
        _reserveBalloonType = eBalloonType.NULL;

        return true;
    }

    //現在設定されているバルーンの設定
    public void Battle_SetCurrentBalloon(int iTankId, eBalloonType curBalloonType)
    {
        _battleData._curBalloon[ iTankId ] = curBalloonType;
    }

    public eBalloonType Battle_GetCurrentBalloon(int iTankId)
    {
        return _battleData._curBalloon[ iTankId ];
    }

    /// <summary>
    /// Out-of-range tanks or types are ignored silently. SHOW and NULL are refused, so a cell
    /// reaches SHOW only through Battle_SetShowBalloonFlag.
    /// </summary>
    public void Battle_ChangeBalloonFlag(int iTankId, eBalloonType eBalloonType, eBalloonFlag eBalloonFlag)
    {
        if(iTankId < 0 || iTankId >= _battleData._aeBalloon.GetLength(0)){
            return;
        }
        if((int)eBalloonType >= (int)eBalloonType.MAX){
            return;
        }
        if(eBalloonFlag == eBalloonFlag.SHOW || eBalloonFlag == eBalloonFlag.NULL){
            return;
        }
        _battleData._aeBalloon[iTankId, (int)eBalloonType] = eBalloonFlag;
    }

    //待機中のマークを全て表示中に設定する
    public void Battle_SetShowBalloonFlag(int iTankId)
    {
        if(iTankId < 0 || iTankId >= _battleData._aeBalloon.GetLength(0)){
            return;
        }

        // Promotes every STANDBY cell of the tank at once. HIDE and SHOW cells are left as they
        // are.
        for(int i = 0; i < (int)eBalloonType.MAX; i++){
            if(_battleData._aeBalloon[iTankId, i] == eBalloonFlag.STANDBY){
                _battleData._aeBalloon[iTankId, i] = eBalloonFlag.SHOW;
            }
        }
    }

    //使用しているバルーンタイプを返す
    public eBalloonType Battle_GetBalloonType(int iTankId)
    {
        if(iTankId < 0 || iTankId >= _battleData._aeBalloon.GetLength(0)){
            return eBalloonType.NULL;
        }
        // Returns the lowest-valued type on STANDBY, which matches the priority used when adding
        // reservations. It returns NULL if none is waiting or the tank index is invalid.
        for(int i = 0; i < (int)eBalloonType.MAX; i++){
            if(_battleData._aeBalloon[iTankId, i] == eBalloonFlag.STANDBY){
                return ((eBalloonType)i);
            }
        }
        return eBalloonType.NULL;
    }

    public eBalloonFlag Battle_GetBalloonFlag(int iTankId, eBalloonType eBalloonType)
    {
        if(iTankId < 0 || iTankId >= _battleData._aeBalloon.GetLength(0)){
            return eBalloonFlag.NULL;
        }
        // NULL is returned for invalid input, so callers can tell a bad index from a real HIDE.
        if((int)eBalloonType >= (int)eBalloonType.MAX){
            return eBalloonFlag.NULL;
        }
        return _battleData._aeBalloon[iTankId, (int)eBalloonType];
    }

    // ここから進化用
    public long			m_EvolveMemberUniqueId = Defines.Define.UNDEFINED_CARD_PARTS;
    public long			m_AwakeMemberUniqueId = Defines.Define.UNDEFINED_CARD_PARTS;
    public long			m_InheritMemberUniqueId = Defines.Define.UNDEFINED_CARD_PARTS;

    /**
	 * ドロップしたアイテムのデータクラス。
	 * @param iSerial ユニークID
	 * @param iGrade  アイテムのレアリティ
	 * @param iCount  アイテムの所持数
	 * @param iObjectKind アイテムの種類
	 * @param iObjectID アイテムのID
	 * @param bIsUsed 使用中か
	 */
    public class DropItemData {
        public int  iSerial;
        public int  iGrade;
        public int  iCount;
        public int  iObjectKind;
        public int  iObjectID;
        public bool bIsUsed;
        /// <summary>
        /// lDropSn is what goes to _dropItemList_ForServer, while iSerial (the TargetSn) is the
        /// dictionary key.
        /// </summary>
        public long lDropSn;
    }

    // ドロップしたアイテムのデータリスト
    private Dictionary<int, DropItemData> _dropItemDataList = new Dictionary<int, DropItemData>();

    /**
	 * ドロップした敵のデータクラス。
	 * @param iSerial ユニークID
	 * @param iEnemyDataID ドロップした敵のID
	 * @param iItemGrade アイテムのレアリティ
	 * @param iItemCount アイテムの個数
	 * @param bIsUsed 使用中か
	 */
    public class BonusEnemyData {
        /// <summary>
        /// iOwnerSerial holds the TargetSn and is the dictionary key. iSerial holds the
        /// BonusEnemySn, which is searched by GetBonusEnemyData_By_SelfSerial and sent in
        /// _bonusEnemyList_ForServer.
        /// </summary>
        public int iOwnerSerial;
        public int iSerial;
        public int iEnemyDataID;
        public int iItemGrade;
        public int iItemCount;
        public bool bIsUsed;
    }

    // ドロップした敵のデータリスト
    private Dictionary<int, BonusEnemyData> _bonusEnemyDataList = new Dictionary<int, BonusEnemyData>();

}
