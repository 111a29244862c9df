/*
 * Shows a three-by-three grid of crew aptitudes for a tank's commander, attacker and driver, plus
 * a clock. Init records baseline aptitudes of the current crew from SOrganize and wires the column
 * 2 and column 3 texts into arrays. __Set then shows a candidate unit's three aptitudes and the
 * change against the baseline of the chosen slot, so Init must be called first. Awake parks the
 * bar at y 350, and the tween methods move it between that spot and its original position.
 */
using UnityEngine;

public class OrganizeUnitTopBar : MonoBehaviour
{
	public UnityEngine.UI.Text _text11, _text12, _text13;
	public UnityEngine.UI.Text _text21, _text22, _text23;
	public UnityEngine.UI.Text _text31, _text32, _text33;
	public UnityEngine.UI.Text _textTime;
    
    /// <summary>
    /// Saved only when _bUseTween is set; otherwise it stays zero and TweenIn would move the bar to
    /// y 0.
    /// </summary>
    private UnityEngine.Vector2 _v2PosOrgin;

	private float _fOriginCommanderStat1, _fOriginCommanderStat2, _fOriginCommanderStat3;
	private float _fOriginAttackerStat1, _fOriginAttackerStat2, _fOriginAttackerStat3;
	private float _fOriginDriverStat1, _fOriginDriverStat2, _fOriginDriverStat3;
    
	enum E_UNIT_STAT
	{
		Commander,
		Attacker,
		Driver,
	}

	private UnityEngine.UI.Text[] _atxtChangeStats;
	private UnityEngine.UI.Text[] _atxtDifferStats;

    public bool _bUseTween = true;
	
	void Awake()
	{
        if(this._bUseTween)
        {
            this._v2PosOrgin = gameObject.GetComponent<RectTransform>().anchoredPosition;
            AppUI.SetAnchoredPos(gameObject.GetComponent<RectTransform>(), float.NaN, 350f);
        }
	}
	
	public void Init(Defines.E_UNIT_TYPE eUnit = Defines.E_UNIT_TYPE.NONE)
	{
		if(null != SOrganize._this)
		{
			Tank stTank = SOrganize._this._tank;
			if(null != stTank._stCommander && null != stTank._stAttacker && null != stTank._stDriver)
			{
				// Serials are used, but if the commander serial is 0 or less, all three switch to
				// ids.
				long lCommander = stTank._stCommander.lUnitSn;
				long lAttacker = stTank._stAttacker.lUnitSn;
				long lDriver = stTank._stDriver.lUnitSn;
				if (0 >= lCommander)
				{
					lCommander = stTank._stCommander.iId;
					lAttacker = stTank._stAttacker.iId;
					lDriver = stTank._stDriver.iId;
				}
                
				// Each unit gets three values: its commander, attacker and driver aptitude, with 0
				// passed as the level. Without SOrganize or a full crew, the baselines keep their
				// earlier values, which start at zero.
				this._fOriginCommanderStat1 = StatsValuesMgr.Cal_CommanderAptitude(lCommander, 0);
				this._fOriginCommanderStat2 = StatsValuesMgr.Cal_AttackerAptitude(lCommander, 0);
				this._fOriginCommanderStat3 = StatsValuesMgr.Cal_DriverAptitude(lCommander, 0);
				this._fOriginAttackerStat1 = StatsValuesMgr.Cal_CommanderAptitude(lAttacker, 0);
				this._fOriginAttackerStat2 = StatsValuesMgr.Cal_AttackerAptitude(lAttacker, 0);
				this._fOriginAttackerStat3 = StatsValuesMgr.Cal_DriverAptitude(lAttacker, 0);
				this._fOriginDriverStat1 = StatsValuesMgr.Cal_CommanderAptitude(lDriver, 0);
				this._fOriginDriverStat2 = StatsValuesMgr.Cal_AttackerAptitude(lDriver, 0);
				this._fOriginDriverStat3 = StatsValuesMgr.Cal_DriverAptitude(lDriver, 0);
			}
		}

		// The array size is Driver + 1, which is 3, and its indexes follow E_UNIT_STAT.
		this._atxtChangeStats = new UnityEngine.UI.Text[(int)OrganizeUnitTopBar.E_UNIT_STAT.Driver + 1];
		this._atxtChangeStats[(int)E_UNIT_STAT.Commander] = this._text12;
		this._atxtChangeStats[(int)E_UNIT_STAT.Attacker] = this._text22;
		this._atxtChangeStats[(int)E_UNIT_STAT.Driver] = this._text32;

		this._atxtDifferStats = new UnityEngine.UI.Text[(int)OrganizeUnitTopBar.E_UNIT_STAT.Driver + 1];
		this._atxtDifferStats[(int)E_UNIT_STAT.Commander] = this._text13;
		this._atxtDifferStats[(int)E_UNIT_STAT.Attacker] = this._text23;
		this._atxtDifferStats[(int)E_UNIT_STAT.Driver] = this._text33;

		AppUI.SetText(this._text11, TextManager.Get((int)Constant_DB.TEXT.PARTY_COMMANDER_COMMANDER_TEXT));
		AppUI.SetText(this._text21, TextManager.Get((int)Constant_DB.TEXT.PARTY_COMMANDER_ATTACKER_TEXT));
		AppUI.SetText(this._text31, TextManager.Get((int)Constant_DB.TEXT.PARTY_COMMANDER_DRIVER_TEXT));
		
		float fCalStat1 = 0f, fCalStat2 = 0f, fCalStat3 = 0f;

		// NONE or any other type leaves all three shown values at 0.
		switch (eUnit)
		{
		case Defines.E_UNIT_TYPE.COMMANDER:
			fCalStat1 = this._fOriginCommanderStat1; fCalStat2 = this._fOriginCommanderStat2; fCalStat3 = this._fOriginCommanderStat3;
			break;
		case Defines.E_UNIT_TYPE.ATTACKER:
			fCalStat1 = this._fOriginAttackerStat1; fCalStat2 = this._fOriginAttackerStat2; fCalStat3 = this._fOriginAttackerStat3;
			break;
		case Defines.E_UNIT_TYPE.DRIVER:
			fCalStat1 = this._fOriginDriverStat1; fCalStat2 = this._fOriginDriverStat2; fCalStat3 = this._fOriginDriverStat3;
			break;
		}
		AppUI.SetText(this._atxtChangeStats[0], fCalStat1.ToString());
		AppUI.SetText(this._atxtChangeStats[1], fCalStat2.ToString());
		AppUI.SetText(this._atxtChangeStats[2], fCalStat3.ToString());

		// Clears every difference text.
		for (int i = 0; i < (int)OrganizeUnitTopBar.E_UNIT_STAT.Driver + 1 ; ++i)
		{ 
			SetTextValue(this._atxtDifferStats[i], 0);
		}
	}

	public void __Set(long lUnitSn, Defines.E_UNIT_TYPE eUnit, bool bArrowShow = true, int iLevel = 0)
	{
        if (null == SOrganize._this)
        {
            // Outside the organize screen, StatsValuesMgr allocation is requested before the
            // aptitudes are computed.
            StatsValuesMgr.GetAllocation();
        }
		
		// Values are truncated to int both for display and for the difference below.
		int iCalStat1 = (int)StatsValuesMgr.Cal_CommanderAptitude(lUnitSn, iLevel);
		int iCalStat2 = (int)StatsValuesMgr.Cal_AttackerAptitude(lUnitSn, iLevel);
		int iCalStat3 = (int)StatsValuesMgr.Cal_DriverAptitude(lUnitSn, iLevel);

		float fPrevStat1 = 0f, fPrevStat2 = 0f, fPrevStat3 = 0f;

		switch (eUnit)
		{
			case Defines.E_UNIT_TYPE.COMMANDER:
				fPrevStat1 = this._fOriginCommanderStat1; fPrevStat2 = this._fOriginCommanderStat2; fPrevStat3 = this._fOriginCommanderStat3;
				break;
			case Defines.E_UNIT_TYPE.ATTACKER:
				fPrevStat1 = this._fOriginAttackerStat1; fPrevStat2 = this._fOriginAttackerStat2; fPrevStat3 = this._fOriginAttackerStat3;
				break;
			case Defines.E_UNIT_TYPE.DRIVER:
				fPrevStat1 = this._fOriginDriverStat1; fPrevStat2 = this._fOriginDriverStat2; fPrevStat3 = this._fOriginDriverStat3;
				break;
		}
		AppUI.SetText(this._atxtChangeStats[0], iCalStat1.ToString());
		AppUI.SetText(this._atxtChangeStats[1], iCalStat2.ToString());
		AppUI.SetText(this._atxtChangeStats[2], iCalStat3.ToString());

		if (bArrowShow)
		{
            
			// Example: a new value of 15 against a baseline of 12.7 gives (int)2.3 = 2, shown as
			// ▲2. Against 17.2 it gives -2, shown as ▼-2.
			int iStat1 = (int)(iCalStat1 - fPrevStat1);
			int iStat2 = (int)(iCalStat2 - fPrevStat2);
			int iStat3 = (int)(iCalStat3 - fPrevStat3);

			
			SetTextValue(this._atxtDifferStats[0], iStat1);
			SetTextValue(this._atxtDifferStats[1], iStat2);
			SetTextValue(this._atxtDifferStats[2], iStat3);
		}
	}

	void SetTextValue(UnityEngine.UI.Text text, int iValue)
	{
		string strColor = string.Empty;
		Color color = Color.red;
		// A positive value gets an up arrow in blue. A negative value gets a down arrow in red,
		// and the number keeps its minus sign. Zero clears the text.
		if (0 < iValue)
		{
			strColor = "▲";
			color = new Color(0f, 141f / 255f, 245f / 255f);
			AppUI.SetText(text, strColor + iValue);
		}
		else if (0 > iValue)
		{
			strColor = "▼";
			AppUI.SetText(text, strColor + iValue);
		}
		else
			AppUI.SetText(text, string.Empty);
		AppUI.SetColor(text, color);
	}

	void Update()
	{
		System.DateTime now = System.DateTime.Now;
		// The hour is unpadded and the minute has two digits, for example 9:05; the time is
		// redrawn every frame.
		string strCurTime = string.Format("{0}:{1:d2}", now.Hour, now.Minute);
		AppUI.SetText(this._textTime, strCurTime);
    }

	//--------------------------------------------------------------

    public void TweenIn()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash(
            "y", this._v2PosOrgin.y,
            "time", 0.5f
            ));
    }

    public void TweenOut()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash(
            "y", 350f,
            "time", 0.5f
            ));
    }

	//--------------------------------------------------------------
}
