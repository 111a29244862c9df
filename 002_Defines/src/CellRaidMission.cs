/*
 * Fills one raid mission cell from a Defines.STRaidMission and then keeps its remaining-time text
 * counting down each frame. Enter must run before Update does anything, because Update works only
 * once _stRaid is set and stops for completed missions or once the end time has passed. Enter
 * picks the cell background from sprites shared by every cell and sets the battle, minimum-damage
 * and completed stamps. It also hands per-enemy HP and colours to the GaugeSetting under GageBG,
 * so the bar is split into one area per damaged enemy.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CellRaidMission : MonoBehaviour {

    public Defines.STRaidMission _stRaid;

    public Text     _txtName;
    public Text     _txtDiff;
    public Text     _txtRemainTime;
    public Text     _txtFuel;
    public Text     _txtAttendCount;
    public Text     _txtInformation;
    public Text     _txtTime;

    public Mask     _mask;
    public Image    _imgGage;
    public Text     _txtGauge;
    public Image    _imgStampGet;
    public Image    _imgStampBattleIng;

    public Image    _imgStampAlready;

    //최소대미지 점령이미지.
    public Image    _imgIcon_Battle2;

    /// <summary>
    /// Shared by all cells and loaded once by the first Awake: index 0 is the background for
    /// missions owned by others, 1 for the player's own, 2 for completed ones.
    /// </summary>
    private static Sprite[] _asprCell;
    /// <summary>
    /// Set when the countdown reaches zero so Update stops recomputing; Enter clears it so the
    /// countdown starts over for newly assigned data.
    /// </summary>
    private bool _IsTimeEnd;

    void Awake()
    {
        if (null == _asprCell)
        {
            _asprCell = new Sprite[3];
            _asprCell[0] = AppUI.LoadSprite("img/mission/RaidMission/label_InviteMission");
            _asprCell[1] = AppUI.LoadSprite("img/mission/RaidMission/label_selfmission");
            _asprCell[2] = AppUI.LoadSprite("img/mission/RaidMission/label_white");
        }
    }
    
	public void Enter(Defines.STRaidMission data, int iIdx)
	{
        _stRaid = data;
        _IsTimeEnd = false;

        AppUI.SetText(_txtName, TextManager.Get(data.iEpisodeId, TextManager.E_TYPE.EPISODE));
        AppUI.SetText(_txtDiff, TextManager.Get(11, TextManager.E_TYPE.TEXT).strText + "." + data.iLevel);
        AppUI.SetText(_txtTime, TextManager.Get(43032, TextManager.E_TYPE.TEXT));

        //state.
        if (_stRaid.IsMyRaidMission)
        {
            
            AppUI.SetImage(GetComponent<Image>(), _asprCell[1]);
            AppUI.SetText(_txtInformation, TextManager.Get(43015, TextManager.E_TYPE.TEXT).strText);
        }
        else
        {
            
            AppUI.SetImage(GetComponent<Image>(), _asprCell[0]);
            AppUI.SetText(_txtInformation, data.strOwnerName + TextManager.Get(43016, TextManager.E_TYPE.TEXT).strText);
        }

        ///최소대미지 도전 1빠 이상이면,
        if (_stRaid.IsBattleOnGoing)
        {
            _imgStampBattleIng.gameObject.SetActive(true);
        }
        else
        {
            _imgStampBattleIng.gameObject.SetActive(false);
        }

        //최소대미지 점령 이미지.
        if (_stRaid.IsMinDamage)
        {
            // The minimum-damage icon takes precedence: when it shows, the battle stamp set just
            // above is hidden again; otherwise the stamp again follows IsBattleOnGoing.
            _imgIcon_Battle2.gameObject.SetActive(true);
            _imgStampBattleIng.gameObject.SetActive(false);
        }
        else
        {
            _imgIcon_Battle2.gameObject.SetActive(false);
            if (_stRaid.IsBattleOnGoing)
            {
                _imgStampBattleIng.gameObject.SetActive(true);
            }
        }
        
        // Runs after the owner check so the completed background replaces the owner background.
        // The stamp is shown for completed missions and hidden otherwise.
        if(data.IsCompleteMission)
        {
            _imgStampGet.gameObject.SetActive(true);
            AppUI.SetImage(GetComponent<Image>(), _asprCell[2]);
        }
        else
        {
            _imgStampGet.gameObject.SetActive(false);
        }

        AppUI.SetText(_txtAttendCount, data.iJointCount.ToString());
        // Fuel cost is looked up by iDifficulty, not by the displayed iLevel, so listConsumeFuel
        // must hold an entry at that index.
        AppUI.SetText(_txtFuel, data.listConsumeFuel[data.iDifficulty].ToString());
        
        // Fraction of HP left; for example 300 of 1200 gives a fill amount of 0.25. Both values
        // are cast to float so the division is not integer division.
        float size = (float)data.iHpCur / (float)data.iHpMax;
        _imgGage.fillAmount = size;

        // The gauge child must be named GageBG. Each damaged enemy becomes one bar area whose
        // colour comes from aColor at the same index, so aColor needs at least as many entries as
        // damageEnemyIDList.
        GaugeSetting gs = transform.FindChild("GageBG").GetComponent<GaugeSetting>();

        int bareaCount = _stRaid.damageEnemyIDList.Count;
        Color[] barColors = new Color[bareaCount];
        int[] barareaMaxHps = new int[bareaCount];
        int[] barareaHps = new int[bareaCount];
        for (int ii = 0; ii < bareaCount; ++ii)
        {
            barColors[ii] = _stRaid.aColor[ii];
            barareaMaxHps[ii] = _stRaid.damageEnemyIDList[ii].MaxHp;
            barareaHps[ii] = _stRaid.damageEnemyIDList[ii].Hp;
        }

        gs.InitGauge(this._mask, bareaCount, barColors, barareaMaxHps, barareaHps);

        AppUI.SetText(_txtGauge, string.Format("{0}/{1}", data.iHpCur, data.iHpMax));
    }

    public void Out()
    {

    }

    void Update()
    {
        if (_stRaid != null && !_stRaid.IsCompleteMission && !_IsTimeEnd)
        {
            // Remaining time is the end date's ticks minus the server time ticks held in
            // SharedData, so the count follows server time rather than the device clock.
            System.TimeSpan date = new System.TimeSpan(_stRaid.EndDate.Ticks - SharedData.lServerTimeTick);

            // Once the days and all three shown parts reach zero or go negative, the text stays at
            // 00:00:00 and the flag stops any later updates.
            if (date.Days > 0 || date.Hours > 0 || date.Minutes > 0 || date.Seconds > 0)
            {
                // Hours, minutes and seconds are each padded to two digits; for example 5 h 7 min
                // 9 s shows 05:07:09.
                AppUI.SetText(_txtRemainTime, string.Format("{0:d2}:{1:d2}:{2:d2}", date.Hours, date.Minutes, date.Seconds));
            }
            else
            {
                AppUI.SetText(_txtRemainTime, string.Format("{0:d2}:{1:d2}:{2:d2}", 0, 0, 0));
                _IsTimeEnd = true;
            }
        }
    }
}
