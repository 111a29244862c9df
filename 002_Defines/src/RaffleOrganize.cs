/*
 * Automatically picks a weapon, top and leg part plus a commander, attacker and driver unit for
 * the currently selected party and team. InitRaffleOrganize must run first: it resets the cursors
 * and flags and fills candidate lists from the owned-parts table, leaving out parts already in
 * use. It has two modes: a weapon-led mode, and a search-top mode that has no weapon. StartSearch
 * then runs one synchronous chain of calls in which each stage sorts its list, moves an index
 * cursor until weight or identity rules hold, and calls the next stage, so the lists, cursors and
 * _IsSearchEnd are shared state passed down the chain. Most failing stages show an error balloon
 * through AutoOrganize and set _IsSearchEnd, and callers read the outcome through
 * IsSearchingComplete, IsSearchingSuccess and the GetResultParts methods.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Defines;


public class RaffleOrganize : MonoBehaviour
{
    /// <summary>
    /// Comparer for one part kind, chosen at construction; Compare forwards to the inherited
    /// AutoOrganizeSort comparison for that kind, and any other kind returns 0, which makes every
    /// pair equal so List.Sort gives no defined order.
    /// </summary>
    public class SortAutoParts : AutoOrganizeSort, IComparer<STPartsForAutoOrganize>
    {
        E_TANK_PARTS ePartsType;
        public SortAutoParts(E_TANK_PARTS ePartsType)
        {
            this.ePartsType = ePartsType;
        }

        public int Compare(STPartsForAutoOrganize a, STPartsForAutoOrganize b)
        {
            switch (ePartsType)
            {
                case E_TANK_PARTS.WEAPON:
                    return __CompareWeapon(a, b);
                case E_TANK_PARTS.TOP:
                    return __CompareTop(a, b);
                case E_TANK_PARTS.LEG:
                    return __CompareLeg(a, b);
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Same dispatch for units: the role given at construction picks which inherited comparison
    /// ranks the shared unit list, and each of the three unit stages sorts with its own role before
    /// scanning.
    /// </summary>
    public class SortAutoUnits : AutoOrganizeSort, IComparer<STUnitsForAutoOrganize>
    {
        E_UNIT_TYPE eUnitType;
        public SortAutoUnits(E_UNIT_TYPE eUnitType)
        {
            this.eUnitType = eUnitType;
        }

        public int Compare(STUnitsForAutoOrganize a, STUnitsForAutoOrganize b)
        {
            switch (eUnitType)
            {
                case E_UNIT_TYPE.COMMANDER:
                    return __CompareCommander(a, b);
                case E_UNIT_TYPE.ATTACKER:
                    return __CompareAttacker(a, b);
                case E_UNIT_TYPE.DRIVER:
                    return __CompareDriver(a, b);
                default:
                    return 0;
            }
        }
    }

    /// <summary>
    /// Used only by the search-mode path to order _listAutoTop with the inherited search
    /// comparison; it takes no part kind because only that list is sorted with it.
    /// </summary>
    public class SortAutoSearch : AutoOrganizeSort, IComparer<STPartsForAutoOrganize>
    {
        public int Compare(STPartsForAutoOrganize a, STPartsForAutoOrganize b)
        {
            return __CompareSearch(a, b);
        }
    }

    /// <summary>
    /// Candidate parts per slot, filled by SetList or SetListForSearch and later sorted in place,
    /// so the _iResultIdx cursors below are positions in their sorted order.
    /// </summary>
    List<STPartsForAutoOrganize> _listAutoWeapon;
    List<STPartsForAutoOrganize> _listAutoTop;
    List<STPartsForAutoOrganize> _listAutoLeg;

    /// <summary>
    /// Unit candidates shared by all three roles; each role stage re-sorts it, so a cursor into it
    /// only means something until the next sort.
    /// </summary>
    List<STUnitsForAutoOrganize> _listAutoUnits;

    /// <summary>
    /// Units and parts already assigned elsewhere in the party, keyed by serial number, used to
    /// keep them out of the candidate lists.
    /// </summary>
    Dictionary<long, STUnitData> _dicUsingUnits;
    Dictionary<long, STPartsData> _dicUsingParts;

    /// <summary>
    /// Cursors into the candidate lists; the search stages advance them and the GetResultParts
    /// methods read their final positions.
    /// </summary>
    int _iResultIdxWeapon;
    int _iResultIdxTop;
    int _iResultIdxLeg;
    int _iResultIdxCommander;
    int _iResultIdxAttacker;
    int _iResultIdxDriver;

    /// <summary>
    /// Library ids of the chosen attacker and driver, compared so that the driver and the commander
    /// differ from the earlier picks.
    /// </summary>
    int _iAttackerLibId;
    int _iDriverLibId;

    /// <summary>
    /// Balloon texts: the first is shown for the team-state error in SetUnitList, the other two for
    /// part and unit failures, looked up with an offset from the player's base id.
    /// </summary>
    string _strErrorCommon;
    string _strErrorPartsCommon;
    string _strErrorUnitsCommon;

    /// <summary>
    /// Set once the search can go no further, whether it succeeded or failed; public but hidden in
    /// the Unity inspector, and read through IsSearchingComplete.
    /// </summary>
    [HideInInspector]
    public bool _IsSearchEnd;

    /// <summary>
    /// Chosen units are kept here rather than only as cursors because the unit list is re-sorted
    /// for the next role right after each pick.
    /// </summary>
    STUnitData _stResultCommander;
    STUnitData _stResultAttacker;
    STUnitData _stResultDriver;

    /// <summary>
    /// Weapon genre given to InitRaffleOrganize; ReRaffle_Leg reads this field to choose its ranked
    /// leg genres.
    /// </summary>
    E_WEAPON_GENRE _eWeaponGenre;

    /// <summary>
    /// True only when the commander stage found a unit distinct from the attacker and the driver;
    /// every earlier failure leaves it false.
    /// </summary>
    bool _IsSearchingSuccess;

    /// <summary>
    /// Must run before StartSearch. It replaces every list and dictionary, zeros all cursors and
    /// flags, then fills the candidate lists for the chosen mode, and it is the only place these
    /// are reset between searches. The defaults give the weapon-led mode with genre NONE.
    /// </summary>
    public void InitRaffleOrganize(E_WEAPON_GENRE eWeaponGenre = E_WEAPON_GENRE.NONE, E_AUTO_SEARCH_TYPE eSearchType = E_AUTO_SEARCH_TYPE.WEAPON_START)
    {
        _eWeaponGenre = eWeaponGenre;

        _listAutoWeapon = new List<STPartsForAutoOrganize>();
        _listAutoTop = new List<STPartsForAutoOrganize>();
        _listAutoLeg = new List<STPartsForAutoOrganize>();
        _listAutoUnits = new List<STUnitsForAutoOrganize>();
        _dicUsingUnits = new Dictionary<long, STUnitData>();
        _dicUsingParts = new Dictionary<long, STPartsData>();

        _iResultIdxWeapon = 0;
        _iResultIdxTop = 0;
        _iResultIdxLeg = 0;
        _iResultIdxCommander = 0;
        _iResultIdxAttacker = 0;
        _iResultIdxDriver = 0;

        _iAttackerLibId = 0;
        _iDriverLibId = 0;
        _IsSearchEnd = false;
        _IsSearchingSuccess = false;

        // Texts are fetched once here so the search stages can show them without further lookups.
        _strErrorCommon = TextManager.Get(3507, TextManager.E_TYPE.TEXT).strText;
        _strErrorPartsCommon = TextManager.Get(SharedData.stPlayer.iBaseId + 902, TextManager.E_TYPE.BASEMENT).strText;
        _strErrorUnitsCommon = TextManager.Get(SharedData.stPlayer.iBaseId + 903, TextManager.E_TYPE.BASEMENT).strText;

        // Any mode other than these two leaves every candidate list empty.
        switch (eSearchType)
        {
            case E_AUTO_SEARCH_TYPE.WEAPON_START:
                SetList(eWeaponGenre);
                break;
            case E_AUTO_SEARCH_TYPE.SEARCH_START: 
                SetListForSearch(); 
                break;
        }
    }

    /// <summary>
    /// Builds weapon, top and leg candidates for the weapon-led mode from the owned-parts table,
    /// skipping parts that the current party and team already use.
    /// </summary>
    void SetList(E_WEAPON_GENRE eWeaponGenre)
    {
        _IsSearchEnd = false;

        if(_listAutoWeapon.Count > 0)
        {
            _listAutoWeapon.Clear();
        }
        if(_listAutoTop.Count > 0)
        {
            _listAutoTop.Clear();
        }
        if(_listAutoLeg.Count > 0)
        {
            _listAutoLeg.Clear();
        }

        // Party and team come from the shared organize screen and decide which parts count as in
        // use.
        int _iParty = SOrganize._this._iPartyIdx;
        int _iTeam = SOrganize._this._iTeamIdx;

        int _iTableCount = SharedData.tableMyParts.GetCount();

        if(_dicUsingParts.Count > 0)
        {
            _dicUsingParts.Clear();
        }

        SharedData.GetUsingParts(ref _dicUsingParts, _iParty, _iTeam, true);

        for (int i = 0; i < _iTableCount; i++)
        {
            STPartsData stTable = SharedData.tableMyParts.GetList()[i];
            // Integer division strips the low digits of the part id, and the -1 shifts the result
            // onto the enum; with a divisor of 1000, for example, id 2005 gives 2 - 1 = 1.
            E_TANK_PARTS ePartsType = (E_TANK_PARTS)(stTable.iPartsId / Define.CIPHER_OF_PARTSID - 1);

            switch (ePartsType)
            {
                case E_TANK_PARTS.WEAPON:
                    STPartsForAutoOrganize weaponData = new STPartsForAutoOrganize(stTable, E_AUTO_SEARCH_TYPE.WEAPON_START);
                    // Only unused weapons of exactly the requested genre become candidates.
                    if (!_dicUsingParts.ContainsKey(weaponData.stParts.lPartsSn) && weaponData.eWeaponGenre == eWeaponGenre)
                    {
                        _listAutoWeapon.Add(weaponData);
                    }
                    break;

                case E_TANK_PARTS.TOP:
                    STPartsForAutoOrganize topData = new STPartsForAutoOrganize(stTable, E_AUTO_SEARCH_TYPE.WEAPON_START);
                    // SEARCH-genre tops belong to the search mode, so they are dropped here.
                    if (topData.eTopGenre != E_TOP_GENRE.SEARCH && !_dicUsingParts.ContainsKey(topData.stParts.lPartsSn))
                    {
                        _listAutoTop.Add(topData);
                    }
                    break;

                case E_TANK_PARTS.LEG:
                    STPartsForAutoOrganize legData = new STPartsForAutoOrganize(stTable, E_AUTO_SEARCH_TYPE.WEAPON_START);
                    if (!_dicUsingParts.ContainsKey(legData.stParts.lPartsSn))
                    {
                        // Legs are limited to two genres for each weapon genre; continue here
                        // moves the outer for loop to the next table entry and so skips the Add.
                        // Weapon genres not listed, such as SHOT_GUN, accept every leg genre.
                        switch (eWeaponGenre)
                        {
                            case E_WEAPON_GENRE.CLOSE:
                            case E_WEAPON_GENRE.HAND_GUN:
                                if (legData.eLegGenre != E_LEG_GENRE.LEG2 && legData.eLegGenre != E_LEG_GENRE.INVERSE)
                                {
                                    continue;
                                }
                                break;
                            case E_WEAPON_GENRE.ASSULT:
                            case E_WEAPON_GENRE.BUSTER:
                                if (legData.eLegGenre != E_LEG_GENRE.CATERPILLER && legData.eLegGenre != E_LEG_GENRE.LEG2)
                                {
                                    continue;
                                }
                                break;
                            case E_WEAPON_GENRE.ROCKET:
                            case E_WEAPON_GENRE.MISSILE:
                            case E_WEAPON_GENRE.SNIPER:
                                if (legData.eLegGenre != E_LEG_GENRE.LEG4 && legData.eLegGenre != E_LEG_GENRE.CATERPILLER)
                                {
                                    continue;
                                }
                                break;
                        }

                        _listAutoLeg.Add(legData);
                    }
                    break;

                default:
                    break;
            }
        }

        // The three checks are independent, so the same balloon may be set up to three times, and
        // the method still returns normally; StartSearch checks only the weapon list before
        // searching.
        if(_listAutoWeapon.Count == 0)
        {
            Debug.LogRed("해당 장르의 무기가 없습니다");

            AutoOrganize._this.ChangeBalloonText(_strErrorPartsCommon, 11.0f, -183.0f);

            _IsSearchEnd = true;
        }
        if(_listAutoTop.Count == 0)
        {
            Debug.LogRed("해당 장르의 상부가 없습니다");

            AutoOrganize._this.ChangeBalloonText(_strErrorPartsCommon, 11.0f, -183.0f);

            _IsSearchEnd = true;
        }
        if(_listAutoLeg.Count == 0)
        {
            Debug.LogRed("해당 장르의 각부가 없습니다");

            AutoOrganize._this.ChangeBalloonText(_strErrorPartsCommon, 11.0f, -183.0f);

            _IsSearchEnd = true;
        }
    }

    /// <summary>
    /// Builds candidates for the search mode: the weapon list stays empty, tops must be unused and
    /// of SEARCH genre, and any unused leg qualifies.
    /// </summary>
    void SetListForSearch()
    {
        if (_listAutoWeapon.Count > 0)
        {
            _listAutoWeapon.Clear();
        }
        if (_listAutoTop.Count > 0)
        {
            _listAutoTop.Clear();
        }
        if (_listAutoLeg.Count > 0)
        {
            _listAutoLeg.Clear();
        }

        int _iTableCount = SharedData.tableMyParts.GetCount();
        int _iParty = SOrganize._this._iPartyIdx;
        int _iTeam = SOrganize._this._iTeamIdx;

        if (_dicUsingParts.Count > 0)
        {
            _dicUsingParts.Clear();
        }
        SharedData.GetUsingParts(ref _dicUsingParts, _iParty, _iTeam, true);

        for (int i = 0; i < _iTableCount; i++)
        {
            STPartsData stTable = SharedData.tableMyParts.GetList()[i];
            E_TANK_PARTS ePartsType = (E_TANK_PARTS)(stTable.iPartsId / Define.CIPHER_OF_PARTSID - 1);

            switch (ePartsType)
            {
                case E_TANK_PARTS.TOP:
                    STPartsForAutoOrganize topData = new STPartsForAutoOrganize(stTable, E_AUTO_SEARCH_TYPE.SEARCH_START);
                    if (!_dicUsingParts.ContainsKey(topData.stParts.lPartsSn) && topData.eTopGenre == E_TOP_GENRE.SEARCH)
                    {
                        _listAutoTop.Add(topData);
                    }
                    break;
                case E_TANK_PARTS.LEG:
                    STPartsForAutoOrganize legData = new STPartsForAutoOrganize(stTable, E_AUTO_SEARCH_TYPE.SEARCH_START);
                    if (!_dicUsingParts.ContainsKey(legData.stParts.lPartsSn))
                    {
                        _listAutoLeg.Add(legData);
                    }
                    break;
                default:
                    break;
            }

            // The empty-top check runs on the last table entry, so an empty parts table skips it;
            // Search_HighLevelLegForSearch then reports the empty lists.
            if (i == _iTableCount - 1 && _listAutoTop.Count == 0)
            {
                AutoOrganize._this.ChangeBalloonText(_strErrorPartsCommon, 11.0f, -183.0f);

                _IsSearchEnd = true;

                return;
            }
        }
    }

    /// <summary>
    /// Called after InitRaffleOrganize with the same mode; the whole chain of stages finishes
    /// before this returns.
    /// </summary>
    public void StartSearch(E_AUTO_SEARCH_TYPE eStartType)
    {
        switch (eStartType)
        {
            case E_AUTO_SEARCH_TYPE.WEAPON_START:
                // An empty weapon list was already flagged by SetList, so this branch only logs
                // and hides the loading spinner.
                if (_listAutoWeapon.Count > 0)
                {
                    Debug.LogBlue("무기로 검색 시작");
                    WeaponStart_AutoSearch();
                }
                else
                {
                    Debug.LogRed("리스트에 충분한 파츠가 없음! 검색 중지");
                    Loading.HideSpin(false);
                }
                break;
            case E_AUTO_SEARCH_TYPE.SEARCH_START:
                Debug.LogBlue("색적타입으로 검색 시작");
                SearchSeart_AutoSearch();
                break;
        }
    }

    void WeaponStart_AutoSearch()
    {
        Search_HighLevelWeapon();
    }

    /// <summary>
    /// 무기 검색전에 리스트 정렬 으로 고레벨 순으로 정렬합니다.
    /// </summary>
    void Search_HighLevelWeapon()
    {
        // Weapons are sorted once here, and every later move of the weapon cursor steps through
        // this order.
        _listAutoWeapon.Sort(new SortAutoParts(E_TANK_PARTS.WEAPON));

        Search_HighLevelLeg();
    }

    /// <summary>
    /// 추첨된 무기에 맞는 각부를 추첨.
    /// </summary>
    void Search_HighLevelLeg()
    {
        // Tries weapons in sorted order from the current cursor until ReRaffle_Leg finds a leg
        // that can carry one; the leg cursor is passed in as the start position and only a
        // successful raffle moves it.
        _listAutoLeg.Sort(new SortAutoParts(E_TANK_PARTS.LEG));

        int _iCount = _listAutoWeapon.Count;
        bool _IsBool = false;    // 무기리스트가 다 끝날때까지 검색했는지 체크용
        bool _IsSearchWeapon = false;

        while (!_IsBool)
        {
            if (_listAutoWeapon.Count > 0 && _listAutoLeg.Count > 0)
            {
                // A null result means no leg from the start position onwards can carry this
                // weapon, so the next weapon is tried.
                STPartsForAutoOrganize stResult = ReRaffle_Leg(_eWeaponGenre, _listAutoWeapon[_iResultIdxWeapon].iWeight, _iResultIdxLeg);

                if (stResult == null)
                {
                    _iResultIdxWeapon++;

                    if (_iResultIdxWeapon >= _iCount)
                    {
                        _IsSearchWeapon = false;
                        _IsBool = true;
                    }
                }
                else
                {
                    _IsSearchWeapon = true;
                    _IsBool = true;
                }
            }
            else
            {
                // Empty lists end this path without setting _IsSearchEnd here; SetList has already
                // set it in these cases.
                if (_listAutoWeapon.Count == 0)
                {
                    AutoOrganize._this.ChangeBalloonText(_strErrorPartsCommon, 11.0f, -183.0f);
                }

                else if (_listAutoLeg.Count == 0)
                {
                    AutoOrganize._this.ChangeBalloonText(_strErrorPartsCommon, 11.0f, -183.0f);
                }

                return;
            }
        }

        // _IsSearchWeapon is still false here only after every weapon has been tried.
        if(!_IsSearchWeapon)
        {
            Debug.LogRed("현재 무기를 탑재 할 수 있는 적재량을 가진 각부가 없음");
            AutoOrganize._this.ChangeBalloonText(_strErrorPartsCommon, 11.0f, -183.0f);
            _IsSearchEnd = true;
        }
        else
        {
            Search_HighLevelTop();
        }
    }

    /// <summary>
    /// 추첨된 무기에 해당하는 각부의 이동방식과 스펙까지 고려해서 각부를 다시 추첨합니다.
    /// </summary>
    STPartsForAutoOrganize ReRaffle_Leg(E_WEAPON_GENRE eWeaponGenre, int iWeight, int iResultIdx)
    {
        // eKey and eValue are the first- and second-ranked leg genres for the genre held in
        // _eWeaponGenre; for HAND_GUN they are LEG2, then INVERSE. Genres not listed log an error
        // and keep CATERPILLER for both.
        E_LEG_GENRE eKey = E_LEG_GENRE.CATERPILLER;
        E_LEG_GENRE eValue = E_LEG_GENRE.CATERPILLER;

        switch (_eWeaponGenre)
        {
            case E_WEAPON_GENRE.HAND_GUN:
                eKey = E_LEG_GENRE.LEG2;
                eValue = E_LEG_GENRE.INVERSE;
                break;
            case E_WEAPON_GENRE.CLOSE:
                eKey = E_LEG_GENRE.INVERSE;
                eValue = E_LEG_GENRE.LEG2;
                break;
            case E_WEAPON_GENRE.SHOT_GUN:
            case E_WEAPON_GENRE.ASSULT:
                eKey = E_LEG_GENRE.LEG2;
                eValue = E_LEG_GENRE.CATERPILLER;
                break;
            case E_WEAPON_GENRE.BUSTER:
                eKey = E_LEG_GENRE.CATERPILLER;
                eValue = E_LEG_GENRE.LEG2;
                break;
            case E_WEAPON_GENRE.ROCKET:
                eKey = E_LEG_GENRE.CATERPILLER;
                eValue = E_LEG_GENRE.LEG4;
                break;
            case E_WEAPON_GENRE.MISSILE:
            case E_WEAPON_GENRE.SNIPER:
                eKey = E_LEG_GENRE.LEG4;
                eValue = E_LEG_GENRE.CATERPILLER;
                break;
            default:
                Debug.LogError("잘못된 접근");
                break;
        }

        int iCount = _listAutoLeg.Count;

        bool _IsBool = false;

        int _iResultKeyIdx = 0;
        int _iResultValueIdx = 0;

        E_LEG_GENRE[] eResult = new E_LEG_GENRE[2];

        // Each pass judges the leg at iResultIdx: eResult[0] becomes that leg's ranked genre and
        // eResult[1] the other one, and an alternative of that other genre is then looked for at
        // or after iResultIdx.
        while (!_IsBool)
        {
            if (_listAutoLeg[iResultIdx].eLegGenre == eKey)
            {
                eResult[0] = eKey;
                eResult[1] = eValue;
            }
            else if (_listAutoLeg[iResultIdx].eLegGenre == eValue)
            {
                eResult[0] = eValue;
                eResult[1] = eKey;
            }

            _iResultKeyIdx = iResultIdx; 
            _iResultValueIdx = iResultIdx;

            if (_iResultValueIdx > iCount - 1)
            {
                Debug.LogRed("리스트의 끝까지 검색돌아서 더이상 검색 불가[조건에 맞는 각부 없음]");

                _IsBool = true;
                return null;
            }
            else
            {
                Debug.LogGreen("==" + eResult[0] + "순위 각부로 검색 시작==");

                // Scans forward for the first leg of the other genre; reaching the last index
                // without a match stores -1 to mean none was found.
                while (_listAutoLeg[_iResultValueIdx].eLegGenre != eResult[1])
                {
                    if (_iResultValueIdx >= iCount - 1)
                    {
                        Debug.LogGreen("===== " + eResult[1] + "순위 각부 없음!=====");

                        _iResultValueIdx = -1;

                        break;
                    }
                    _iResultValueIdx++;
                }

                // A positive index means an alternative was found, and its ranking score is then
                // weighted against the current leg.
                if (_iResultValueIdx > 0)
                {
                    Debug.LogGreen(eResult[1] + "순위 각부 발견! 비교 연산 시작");

                    float fPlusScore = 0f;

                    // When the current leg has the first-ranked genre, the alternative's score
                    // gains 30%; otherwise it loses 30%. A score of 100 becomes 130 or 70.
                    if (eResult[0] == eKey)
                    {
                        fPlusScore = _listAutoLeg[_iResultValueIdx].iRankingScore + (_listAutoLeg[_iResultValueIdx].iRankingScore * 0.3f);
                    }
                    else if (eResult[0] == eValue)
                    {
                        fPlusScore = _listAutoLeg[_iResultValueIdx].iRankingScore - (_listAutoLeg[_iResultValueIdx].iRankingScore * 0.3f);
                    }

                    // A weighted alternative that beats the current leg and can carry iWeight
                    // wins. If it cannot carry it, the current leg wins when it can, and when
                    // neither can, the start moves one leg on. Example: weight 50, current leg
                    // first-ranked with score 80 and capacity 60, alternative with score 70 and
                    // capacity 55: 70 + 21 = 91 > 80 and 55 ≥ 50, so the alternative is returned.
                    if (fPlusScore > _listAutoLeg[_iResultKeyIdx].iRankingScore)
                    {
                        if (_listAutoLeg[_iResultValueIdx].iWeightCapacity < iWeight)
                        {
                            if (_listAutoLeg[_iResultKeyIdx].iWeightCapacity < iWeight)
                            {
                                // Running past the end of the list sets _IsSearchEnd and returns
                                // null; the caller then decides whether another weapon is tried.
                                if (++iResultIdx >= _listAutoLeg.Count)
                                {
                                    Debug.LogRed("리스트에 더 이상 검색할 각부가 없음! 검색실패!");

                                    _IsSearchEnd = true;

                                    return null;
                                }
                            }
                            else
                            {
                                Debug.LogGreen(eResult[1] + "반대 순위 당첨됐으나 각부의 무게 초과로 인한 현재순위" + eResult[0] + "각부 당첨!");

                                _IsBool = true;
                                // Every successful return stores the winning index in
                                // _iResultIdxLeg before returning that leg.
                                _iResultIdxLeg = _iResultKeyIdx;
                                return _listAutoLeg[_iResultKeyIdx];
                            }
                        }
                        else
                        {
                            Debug.LogGreen("단순 점수 비교를 통한 반대순위" + eResult[1] + "각부 당첨");

                            _IsBool = true;
                            _iResultIdxLeg = _iResultValueIdx;
                            return _listAutoLeg[_iResultValueIdx];
                        }
                    }
                    else
                    {
                        // The alternative did not win, so only the current leg's capacity decides
                        // between taking it and moving on.
                        if (_listAutoLeg[_iResultKeyIdx].iWeightCapacity < iWeight)
                        {
                            if (++iResultIdx >= _listAutoLeg.Count)
                            {
                                Debug.LogRed("리스트에 더 이상 검색할 각부가 없음! 검색실패!");

                                _IsSearchEnd = true;

                                return null;
                            }
                        }
                        else
                        {
                            _IsBool = true;

                            Debug.LogGreen("단순 점수 비교를 통한 현재순위" + eResult[0] + "각부 당첨");

                            _iResultIdxLeg = _iResultKeyIdx;
                            return _listAutoLeg[_iResultKeyIdx];
                        }
                    }
                }
                else
                {
                    // No alternative exists: the current leg is taken if it can carry iWeight,
                    // else the start advances.
                    if (_listAutoLeg[_iResultKeyIdx].iWeightCapacity < iWeight)
                    {
                        if (++iResultIdx >= _listAutoLeg.Count)
                        {
                            Debug.LogRed("리스트에 더 이상 검색할 각부가 없음! 검색실패!");

                            _IsSearchEnd = true;

                            return null;
                        }
                    }
                    else
                    {
                        _IsBool = true;

                        Debug.LogGreen("반대순위가 리스트에 없으므로 현재 순위" + eResult[0] + "각부 당첨");

                        _iResultIdxLeg = _iResultKeyIdx;
                        return _listAutoLeg[_iResultKeyIdx];
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Takes tops in sorted order until weapon weight plus top weight fits the chosen leg's
    /// capacity, where a sum equal to the capacity still fits; a weapon of 30 and a top of 25 need
    /// a capacity of at least 55.
    /// </summary>
    void Search_HighLevelTop()
    {
        _listAutoTop.Sort(new SortAutoParts(E_TANK_PARTS.TOP));

        int iWeaponCount = _listAutoWeapon.Count;
        int iTopCount = _listAutoTop.Count;

        bool _IsSearchTop = false;
        bool _IsBool = false;

        // An empty top list skips the loop, and the search fails below.
        while (!_IsBool && iTopCount > 0)
        {
            int iSumWeight = _listAutoWeapon[_iResultIdxWeapon].iWeight + _listAutoTop[_iResultIdxTop].iWeight;

            if (iSumWeight > _listAutoLeg[_iResultIdxLeg].iWeightCapacity)
            {
                Debug.LogGreen("상부 검색 중 중량 초과!!!");

                _iResultIdxTop++;

                // Every top is too heavy for this leg, so legs are re-raffled from index 0 with
                // the last sum tried, and the tops are scanned again from the start against the
                // new leg.
                if (_iResultIdxTop >= iTopCount)
                {
                    Debug.LogGreen("조건에 일치하는 상부 없음! 상부 처음부터 순차검색, 수용 가능한 하부로 변경!");
                    _iResultIdxTop = 0;
                    _iResultIdxLeg = 0;

                    Debug.LogCyan("상부가 중량 오버일때 각부 재추첨!");
                    STPartsForAutoOrganize stResultLeg = ReRaffle_Leg(_eWeaponGenre, iSumWeight, _iResultIdxLeg);

                    if (stResultLeg == null)     // 각부를 다시 추첨했음에도 null값이면 무기 인덱스 증가
                    {
                        Debug.LogGreen("하부 재검색 실패!!");

                        // After a failed re-raffle, the next weapon is tried against leg 0 and top
                        // 0 without a new leg raffle for it.
                        _iResultIdxLeg = 0;

                        _iResultIdxWeapon++;

                        if (_iResultIdxWeapon >= iWeaponCount)
                        {
                            Debug.LogGreen("하부재검색->무기재검색까지 실패! 검색 종료");
                            _IsSearchTop = false;
                            _IsBool = true;
                        }
                    }
                    else
                    {                                // 다시 각부가 추첨되면 검색 계속 진행
                        Debug.LogGreen("각부 추첨됨! 다시 검색 시작!");
                        _iResultIdxTop = 0;
                    }
                }
            }
            else
            {
                _IsSearchTop = true;
                _IsBool = true;
                Debug.LogGreen("===상부 검색 완료===");
            }
        }

        // Failure shows the parts error and ends the search; success logs the three serials and
        // moves on to the units.
        if(!_IsSearchTop)
        {
            AutoOrganize._this.ChangeBalloonText(_strErrorPartsCommon, 11.0f, -183.0f);

            _IsSearchEnd = true;
        }
        else
        {
            Debug.LogCyan("Result Weapon : " + _listAutoWeapon[_iResultIdxWeapon].stParts.lPartsSn +
                                    " Top : " + _listAutoTop[_iResultIdxTop].stParts.lPartsSn +
                                    " Leg : " + _listAutoLeg[_iResultIdxLeg].stParts.lPartsSn);
            Search_HighLevelAttacker();
        }
    }

    void SearchSeart_AutoSearch()
    {
        Search_HighLevelTopForSearch();
    }

    /// <summary>
    /// The search mode sorts tops with the search comparer but legs with the ordinary leg comparer.
    /// </summary>
    void Search_HighLevelTopForSearch()
    {
        _listAutoTop.Sort(new SortAutoSearch());

        Search_HighLevelLegForSearch();
    }

    /// <summary>
    /// Pairs tops with legs: for each top in order, legs are scanned until one can hold the top's
    /// weight alone, since this mode has no weapon, and after the last leg the next top is tried
    /// from leg 0. A top weighing 40 needs a leg with a capacity of 40 or more.
    /// </summary>
    void Search_HighLevelLegForSearch()
    {
        _listAutoLeg.Sort(new SortAutoParts(E_TANK_PARTS.LEG));

        int iTopCount = _listAutoTop.Count;
        int iLegCount = _listAutoLeg.Count;

        bool _IsBool = false;

        bool _IsSearchTopAndLeg = false;

        while (!_IsBool)
        {
            if (_listAutoTop.Count > 0 && _listAutoLeg.Count > 0)
            {
                if (_listAutoTop[_iResultIdxTop].iWeight > _listAutoLeg[_iResultIdxLeg].iWeightCapacity)
                {
                    _iResultIdxLeg++;

                    if (_iResultIdxLeg >= iLegCount)
                    {
                        _iResultIdxLeg = 0;
                        _iResultIdxTop++;

                        if (_iResultIdxTop >= iTopCount)
                        {
                            _IsSearchTopAndLeg = false;
                            _IsBool = true;
                        }
                    }
                }
                else
                {
                    _IsSearchTopAndLeg = true;
                    _IsBool = true;
                }
            }
            else
            {
                // Empty lists show the parts error and end the search here.
                if (_listAutoTop.Count == 0)
                {
                    AutoOrganize._this.ChangeBalloonText(_strErrorPartsCommon, 11.0f, -183.0f);
                }

                else if(_listAutoLeg.Count == 0)
                {
                    AutoOrganize._this.ChangeBalloonText(_strErrorPartsCommon, 11.0f, -183.0f);
                }

                _IsSearchEnd = true;
                return;
            }
        }

        if (!_IsSearchTopAndLeg)
        {
            AutoOrganize._this.ChangeBalloonText(_strErrorPartsCommon, 11.0f, -183.0f);

            _IsSearchEnd = true;
        }
        else
        {
            Debug.LogCyan("Result Weapon : DummyWeapon" + " Top : " + _listAutoTop[_iResultIdxTop].stParts.lPartsSn +
                                                      " Leg : " + _listAutoLeg[_iResultIdxLeg].stParts.lPartsSn);
            Search_HighLevelAttacker();
        }

    }

    /// <summary>
    /// Adds owned units to the shared unit list, skipping a unit when its serial is in use
    /// elsewhere, its group is already on the team, or its group already has a unit in the list, so
    /// at most one unit per group is kept. The list is not cleared here.
    /// </summary>
    void SetUnitList()
    {
        int _iParty = SOrganize._this._iPartyIdx;
        int _iTeam = SOrganize._this._iTeamIdx;

        STPartyData stParty = SharedData.listMyParty[_iParty];
        // This team's stat decides inclusion: 0 and -1 allow filling, -2 is an error case, and any
        // other value adds nothing.
        int iTeamStat = stParty.aiTeamStats[_iTeam];

        SharedData.GetUsingUnitSnForOrganize(ref _dicUsingUnits, _iParty, _iTeam);

        Dictionary<int, STUnitData> dicAutoTeamUnits = new Dictionary<int, STUnitData>();
        SharedData.GetUsingUnit(ref dicAutoTeamUnits, _iTeam, E_UNIT_TYPE.NONE);

        int iCount = SharedData.tableMyUnit.GetCount();

        for (int i = 0; i < iCount; i++)
        {
            STUnitData stTable = SharedData.tableMyUnit.GetList()[i];
            STUnitsForAutoOrganize stAutoUnit = new STUnitsForAutoOrganize(stTable);

            switch (iTeamStat)
            {
                case 0:
                    if (!_dicUsingUnits.ContainsKey(stAutoUnit.stUnit.lUnitSn) && !dicAutoTeamUnits.ContainsKey(stAutoUnit.stUnit.iGroup))
                    {
                        // 중복 체크
                        STUnitsForAutoOrganize stCheckUnit = _listAutoUnits.Find(item => item.stUnit.iGroup == stAutoUnit.stUnit.iGroup);
                        if (stCheckUnit == null)
                        {
                            _listAutoUnits.Add(stAutoUnit);
                        }
                    }
                    break;
                case -1:
                    if (!_dicUsingUnits.ContainsKey(stAutoUnit.stUnit.lUnitSn) && !dicAutoTeamUnits.ContainsKey(stAutoUnit.stUnit.iGroup))
                    {
                        // 중복 체크
                        STUnitsForAutoOrganize stCheckUnit = _listAutoUnits.Find(item => item.stUnit.iGroup == stAutoUnit.stUnit.iGroup);
                        if (stCheckUnit == null)
                        {
                            _listAutoUnits.Add(stAutoUnit);
                        }
                    }
                    break;
                // The -2 branch runs once for each owned unit, so the same balloon may be set
                // repeatedly; the list stays empty, and Search_HighLevelAttacker then shows the
                // unit error.
                case -2:
                    Debug.LogError("미개방팀에 접근함!");
                    AutoOrganize._this.ChangeBalloonText(_strErrorCommon, 11.0f, -183.0f);
                    _IsSearchEnd = true;
                    break;
                default:
                    break;
            }
        }
    }

    void Search_HighLevelAttacker()
    {

        SetUnitList();

        // Three entries are needed because commander, attacker and driver must be different units.
        if(_listAutoUnits.Count >= 3)   // 유닛 3명 이상
        {
            _listAutoUnits.Sort(new SortAutoUnits(E_UNIT_TYPE.ATTACKER));

            // _iResultIdxAttacker is only set by InitRaffleOrganize, so the first unit in attacker
            // order is taken; its library id is kept for the driver and commander checks.
            _stResultAttacker = _listAutoUnits[_iResultIdxAttacker].stUnit;
            _iAttackerLibId = _stResultAttacker.iLibId;
            Search_HighLevelDriver();
        }
        else
        {
            AutoOrganize._this.ChangeBalloonText(_strErrorUnitsCommon, 11.0f, -183.0f);

            _IsSearchEnd = true;
        }
    }

    /// <summary>
    /// Re-sorts for the driver role and takes the first unit whose library id differs from the
    /// attacker's; if every unit shares that id, the cursor returns to 0 and the unit error is
    /// shown.
    /// </summary>
    void Search_HighLevelDriver()
    {
        _listAutoUnits.Sort(new SortAutoUnits(E_UNIT_TYPE.DRIVER));

        int iCount = _listAutoUnits.Count;
        bool _IsBool = false;
        bool _IsSearchDriver = false;

        while (!_IsBool)
        {
            _stResultDriver = _listAutoUnits[_iResultIdxDriver].stUnit;

            if (_stResultDriver.iLibId == _iAttackerLibId)
            {
                _iResultIdxDriver++;

                if(_iResultIdxDriver >= iCount)
                {
                    _iResultIdxDriver = 0;
                    _IsSearchDriver = false;
                    _IsBool = true;
                }
            }
            else
            {
                _iDriverLibId = _stResultDriver.iLibId;
                _IsSearchDriver = true;
                _IsBool = true;
            }
        }

        if (_IsSearchDriver)
        {
            Search_HighLevelCommander();
        }
        else
        {
            AutoOrganize._this.ChangeBalloonText(_strErrorUnitsCommon, 11.0f, -183.0f);

            _IsSearchEnd = true;
        }
    }

    /// <summary>
    /// Re-sorts for the commander role and takes the first unit whose library id differs from both
    /// the attacker's and the driver's. This is the only stage that sets _IsSearchingSuccess, and
    /// it ends the search on either outcome.
    /// </summary>
    void Search_HighLevelCommander()
    {
        _listAutoUnits.Sort(new SortAutoUnits(E_UNIT_TYPE.COMMANDER));

        int iCount = _listAutoUnits.Count;
        bool _IsBool = false;

        while (!_IsBool)
        {
            _stResultCommander = _listAutoUnits[_iResultIdxCommander].stUnit;

            if (_stResultCommander.iLibId == _iDriverLibId ||
                _stResultCommander.iLibId == _iAttackerLibId)
            {
                _iResultIdxCommander++;

                if (_iResultIdxCommander >= iCount)
                {
                    _iResultIdxCommander = 0;
                    _IsSearchingSuccess = false;    
                    _IsBool = true;
                }
            }
            else
            {
                _IsSearchingSuccess = true;
                _IsBool = true;
            }
        }

        // Success needs no further step, since the picks are already held in the result fields.
        if (_IsSearchingSuccess)
        {

        }
        else
        {
            AutoOrganize._this.ChangeBalloonText(_strErrorUnitsCommon, 11.0f, -183.0f);
        }

        // On failure the logged commander is the last unit tested, not a valid pick.
        Debug.LogCyan(" Result Commander : " + _stResultCommander.lUnitSn +
                                    " Attacker : " + _stResultAttacker.lUnitSn +
                                    " Driver : " + _stResultDriver.lUnitSn);

        Debug.LogGreen("Result Idx : " + _iResultIdxWeapon +" "+ _iResultIdxTop +" "+ _iResultIdxLeg +" "+ _iResultIdxCommander +" "+ _iResultIdxAttacker +" "+ _iResultIdxDriver);

        _IsSearchEnd = true;
    }

    /// <summary>
    /// True once any stage has ended the search, successful or not.
    /// </summary>
    public bool IsSearchingComplete()
    {
        return _IsSearchEnd;
    }

    public bool IsSearchingSuccess()
    {
        return _IsSearchingSuccess;
    }

    /// <summary>
    /// Writes the weapon-mode result into the ref arguments only when weapons exist and at least
    /// three units were listed; otherwise the arguments keep their values. It reads cursors without
    /// checking success, so IsSearchingSuccess tells whether the values form a full result.
    /// </summary>
    public void GetResultParts_Units(ref long lWeaponSn, ref long lTopSn, ref long lLegSn, ref long lCommanderSn, ref long lAttackerSn, ref long lDriverSn, ref int iWeaponTexture, ref int iTopTexture, ref int iLegTexture)
    {
        if(_listAutoWeapon.Count > 0 && _listAutoUnits.Count >= 3)
        {
            lWeaponSn = _listAutoWeapon[_iResultIdxWeapon].stParts.lPartsSn;
            lTopSn = _listAutoTop[_iResultIdxTop].stParts.lPartsSn;
            lLegSn = _listAutoLeg[_iResultIdxLeg].stParts.lPartsSn;

            lCommanderSn = _stResultCommander.lUnitSn;
            lAttackerSn = _stResultAttacker.lUnitSn;
            lDriverSn = _stResultDriver.lUnitSn;

            iWeaponTexture = _listAutoWeapon[_iResultIdxWeapon].stParts.iTextureId;
            iTopTexture = _listAutoTop[_iResultIdxTop].stParts.iTextureId;
            iLegTexture = _listAutoLeg[_iResultIdxLeg].stParts.iTextureId;
        }
    }

    /// <summary>
    /// Search-mode counterpart: no weapon serial is written, and the weapon texture is set to 0.
    /// </summary>
    public void GetResultParts_Units_ForSearch(ref long lTopSn, ref long lLegSn, ref long lCommanderSn, ref long lAttackerSn, ref long lDriverSn, ref int iWeaponTexture, ref int iTopTexture, ref int iLegTexture)
    {
        if (_listAutoTop.Count > 0 && _listAutoUnits.Count >= 3)
        {
            lTopSn = _listAutoTop[_iResultIdxTop].stParts.lPartsSn;
            lLegSn = _listAutoLeg[_iResultIdxLeg].stParts.lPartsSn;

            lCommanderSn = _stResultCommander.lUnitSn;
            lAttackerSn = _stResultAttacker.lUnitSn;
            lDriverSn = _stResultDriver.lUnitSn;

            iWeaponTexture = 0;
            iTopTexture = _listAutoTop[_iResultIdxTop].stParts.iTextureId;
            iLegTexture = _listAutoLeg[_iResultIdxLeg].stParts.iTextureId;
        }
    }
}
