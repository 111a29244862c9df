/*
 * Builds and animates one stat row of a parameter panel. InstantiatePrefab clones a row prefab,
 * parents it under the object named "OrganizeParameterFrame", stacks it by index, picks its icons
 * from the open screens and the text start index, and sets its label. AdjustGauge then turns the
 * parts, units, perks and partner contributions into segment widths relative to a limit rate and
 * the row width, and picks segment sprites. It starts a coroutine that tweens those widths and
 * positions, writes the value and limit text from a Tank, from the raw numbers or from
 * simple-assessment strings, and shows an arrow for the change against stored origin stats. The
 * sprite arrays loaded once in Awake and the per-category simple-assessment text cache are static,
 * so every row shares them. AdjustGauge needs Awake to have run, and it parses the row index back
 * out of the "stats"+index name that InstantiatePrefab gives the row.
 */
using UnityEngine;
using System.Collections;
using ga.util;
using UnityEngine.UI;
using Defines;

public class StatsGraphs : BaseMonoBehaviour
{
    /// <summary>
    /// Gauge images: the limit bar behind the row, then one segment each for parts, units, perks
    /// and partner. The coroutines move and resize these segments with tweens.
    /// </summary>
    public Image _imgLimitGauge = null;
    public Image _imgPartsGauge = null;
    public Image _imgUnitGauge = null;
    public Image _imgPerkGauge = null;
    public Image _imgPartnerGauge = null;

    /// <summary>
    /// Sprite sets shared by all rows. They are filled by the first Awake that finds all four
    /// arrays null, and then reused by every later instance.
    /// </summary>
    static Sprite[] _asprParts = null;
    static Sprite[] _asprUnits = null;
    static Sprite[] _asprPerks = null;
    static Sprite[] _asprPartner = null;

    /// <summary>
    /// _txtValues shows the current value, _txtArrow the change arrow, and _txtLimits the limit in
    /// parentheses.
    /// </summary>
    public Text _txtValues = null;
    public Text _txtArrow = null;
    public Text _txtLimits = null;

    /// <summary>
    /// Unit suffix appended to the value, limit and arrow text. SetRmsString and CalcPureParts_Unit
    /// set it only for some categories, so a category that doesn't set it reuses whatever suffix
    /// this row was left with.
    /// </summary>
    private string _strAddString = string.Empty;
    /// <summary>
    /// Gauge coroutine last started by AdjustGauge. It is stopped only before the limit coroutine
    /// starts.
    /// </summary>
    private Coroutine _co = null;
    
    /// <summary>
    /// _ePurpose and _ePartsType choose the unit conversion in CalcPureParts_Unit.
    /// InstantiatePrefab overwrites these defaults from its arguments and the text start index.
    /// </summary>
    public E_PARAMETER_USED _ePurpose = E_PARAMETER_USED.FOR_PARTSINFO;
    public E_PARAMETER_TYPE _eCategoryType = E_PARAMETER_TYPE.PARTS;
    public E_PARTS_TYPE _ePartsType = E_PARTS_TYPE.WEAPON;

    /// <summary>
    /// Simple-assessment text cached per (int)eCategory, with ten slots. Being static, one entry is
    /// shared by every row and instance, and an empty entry means that category's text has not been
    /// captured yet.
    /// </summary>
    [HideInInspector]
    public static string[] _astrSaveOrginTextForSimple = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
    //-------------------------------------------------------------------

    public static GameObject InstantiatePrefab(GameObject goPrefab, int iIdx, E_PARAMETER_USED ePurpose, int iStartIdx = 2500, params object[] aoParam)
	{
		// The name "stats"+iIdx is parsed back in AdjustGauge: "stats3" has length 6 and yields 3,
		// "stats12" has length 7 and yields 12.
		GameObject goGraph = GameObject.Instantiate(goPrefab) as GameObject;
		goGraph.name = "stats" + iIdx;
		
		// A GameObject with this name must be active in the scene. If Find returns null, reading
		// goParent.transform on the next line throws.
		GameObject goParent = GameObject.Find("OrganizeParameterFrame");
		goGraph.transform.SetParent(goParent.transform);

		// The text start index selects the category and part type. Start indexes not matched here
		// keep the prefab's serialized values.
		StatsGraphs clsStatsGraphs = goGraph.GetComponent<StatsGraphs>();
        clsStatsGraphs._ePurpose = ePurpose;
        if (iStartIdx == Define.PARTSW_CLIENTTEXT_STARTIDX)
        {
            clsStatsGraphs._eCategoryType = E_PARAMETER_TYPE.PARTS;
            clsStatsGraphs._ePartsType = E_PARTS_TYPE.WEAPON;
        }
        else if (iStartIdx == Define.PARTST_CLIENTTEXT_STARTIDX)
        {
            clsStatsGraphs._eCategoryType = E_PARAMETER_TYPE.PARTS;
            clsStatsGraphs._ePartsType = E_PARTS_TYPE.TOP;
        }
        else if (iStartIdx == Define.PARTSL_CLIENTTEXT_STARTIDX)
        {
            clsStatsGraphs._eCategoryType = E_PARAMETER_TYPE.PARTS;
            clsStatsGraphs._ePartsType = E_PARTS_TYPE.LEG;
        }
        else if (iStartIdx == Define.UNITM_CLIENTTEXT_STARTIDX)
        {
            clsStatsGraphs._eCategoryType = E_PARAMETER_TYPE.UNITS;
        }
        
        // Layout used for the full view. Simple assessment outside the unit screens uses tighter
        // coordinates, a parent height of 450 and no limit text.
        float fFirstYCoord = 225f;
        float fTextXPos = -34f;
        float fArrowXPos = 216f;
        if (StatsValuesMgr._IsSimpleAssessment == true && null == SUnitManage._this && null == SUnitDetail._this)
        {
            fFirstYCoord = 162f;
            fTextXPos = 17f;
            fArrowXPos = 145f;

            AppUI.SetSizeDelta(goParent.GetComponent<RectTransform>(), float.NaN, 450f);
            clsStatsGraphs._txtLimits.gameObject.SetActive(false);
            AppUI.SetLocalPosition(clsStatsGraphs._txtValues.transform, fTextXPos, float.NaN, float.NaN);
            AppUI.SetLocalPosition(clsStatsGraphs._txtArrow.transform, fArrowXPos, float.NaN, float.NaN);
        }
        // Unit management and unit detail screens never show the limit text, and SetRmsString
        // skips writing it under the same checks.
        if (null != SUnitManage._this)
        {
            clsStatsGraphs._txtLimits.gameObject.SetActive(false);
        }
        if (null != SUnitDetail._this)
        {
            clsStatsGraphs._txtLimits.gameObject.SetActive(false);
        }
        // The parts detail screen forces parts-info conversion whatever ePurpose was passed.
        if (null != SPartsDetail._this)
        {
            clsStatsGraphs._ePurpose = E_PARAMETER_USED.FOR_PARTSINFO;
        }
        Vector3 tmpPos = goGraph.transform.localPosition;
        tmpPos.x = 26f;
        // Rows stack downward 45.5 apart. For example, iIdx 0 sits at y=225 and iIdx 2 at
        // 225-91=134, or at 162 and 71 in the simple layout.
        tmpPos.y = fFirstYCoord - (45.5f * iIdx);
        goGraph.transform.localPosition = tmpPos;

        // The prefab must have children named "text" and "statsicon", and "statsicon" must have a
        // child "dot". If one is missing, FindChild returns null and GetComponent throws.
        Text txt = goGraph.transform.FindChild("text").GetComponent<Text>();
        Image img = goGraph.transform.FindChild("statsicon").GetComponent<Image>();
        Image dot = img.transform.FindChild("dot").GetComponent<Image>();

        if (!StatsValuesMgr._IsSimpleAssessment)
        {
            // Outside the parts screens, the icon and the dot both come straight from the row
            // index.
            if (null == SPartsManage._this && null == SPartsDetail._this)
            {
                AppUI.SetImage(img, OrganizeParameterFrame._asprIcons[iIdx], false);
                AppUI.SetImage(dot, OrganizeParameterFrame._asprDots[iIdx], false);
            }
            
            else
            {
                // In the parts screens, the start index offsets into the detail icon table. 41000
                // adds 0, 41008 adds 8 (iIdx 1 gives slot 9) and 41012 adds 12, while 2500 uses
                // the organize icons and dot. Any other start index sets no icon here.
                switch (iStartIdx)
                {
                    case 41000:
                        AppUI.SetImage(img, OrganizeParameterFrame._asprDetailIcons[iIdx], false);
                        break;
                    case 41008:
                        AppUI.SetImage(img, OrganizeParameterFrame._asprDetailIcons[iIdx + 8], false);
                        break;
                    case 41012:
                        AppUI.SetImage(img, OrganizeParameterFrame._asprDetailIcons[iIdx + 12], false);
                        break;
                    case 2500:
                        AppUI.SetImage(img, OrganizeParameterFrame._asprIcons[iIdx], false);
                        AppUI.SetImage(dot, OrganizeParameterFrame._asprDots[iIdx], false);
                        break;
                }
            }
        }
        else
        {
            if (null != SPartsManage._this || null != SPartsDetail._this)
            {
                // Simple icons for parts screens use offsets 0, 6 and 9 per part type. A start
                // index matching none of the checks leaves iCheck at 0, so every such row gets
                // slot 0.
                int iCheck = 0;
                if (Define.SIMPLEW_CLIENTTEXT_STARTIDX == iStartIdx)
                {
                    iCheck = iIdx;
                }
                else if (Define.SIMPLET_CLIENTTEXT_STARTIDX == iStartIdx)
                {
                    iCheck = iIdx + 6;
                }
                else if (Define.SIMPLEL_CLIENTTEXT_STARTIDX == iStartIdx)
                {
                    iCheck = iIdx + 9;
                }
                else if (Define.SIMPLE_TEXT_STARTINX_ORGANIZE == iStartIdx)
                {
                    iCheck = iIdx;
                }
                AppUI.SetImage(img, OrganizeParameterFrame._asprSimpleDetailIcons[iCheck], false);
            }
            else
            {
                // iIconIdx stays 0 unless the organize simple start index is used or a unit screen
                // is open, so other start indexes show icon 0 on every row.
                int iIconIdx = 0;
                if (Define.SIMPLE_TEXT_STARTINX_ORGANIZE == iStartIdx)
                {
                    iIconIdx = iIdx;
                }

                if (null != SUnitManage._this || null != SUnitDetail._this)
                {
                    iIconIdx = iIdx;
                    AppUI.SetImage(img, OrganizeParameterFrame._asprDetailIcon_ForUnit[iIconIdx], false);
                }
                else
                {
                    AppUI.SetImage(img, OrganizeParameterFrame._asprIconsForSimple[iIconIdx], false);
                }
            }
        }

        // The label text id is iStartIdx+iIdx, so 2500 with row 3 reads text 2503.
        AppUI.SetText(txt, TextManager.Get(iStartIdx + iIdx));
		return goGraph;
	}

    //-------------------------------------------------------------------

	void Awake()
	{
        // All four arrays start null only before the first load, so later instances skip loading.
        if (_asprParts == null && _asprUnits == null && _asprPerks == null && _asprPartner == null)
        {
            _asprParts = new Sprite[2];
            _asprUnits = new Sprite[3];
            _asprPerks = new Sprite[1];
            _asprPartner = new Sprite[2];

            _asprParts[0] = AppUI.LoadSprite("img/organize/parameter/parameter_PartsValue");
            _asprParts[1] = AppUI.LoadSprite("img/organize/parameter/gauge_yellow_blue");

            _asprUnits[0] = AppUI.LoadSprite("img/organize/parameter/gauge_tellow_center");
            _asprUnits[1] = AppUI.LoadSprite("img/organize/parameter/gauge_yellow_right");
            _asprUnits[2] = AppUI.LoadSprite("img/organize/parameter/gauge_yellow_left");

            _asprPerks[0] = AppUI.LoadSprite("img/organize/parameter/gauge_red_right");
            _asprPartner[0] = AppUI.LoadSprite("img/organize/parameter/gauge_orange_center");
            _asprPartner[1] = AppUI.LoadSprite("img/organize/parameter/gauge_orange_right");
        }
	}

    /// <summary>
    /// Rows whose prefab has no arrow text are left untouched.
    /// </summary>
    public void SetArrowActive(bool bIsActive)
    {
        if (null != _txtArrow)
        {
            _txtArrow.gameObject.SetActive(bIsActive);
        }
    }

    //-------------------------------------------------------------------

	private enum eWeapon
	{
		eAttackMax,
		eAttackMin, 
		eCritical,
		eAccaracy,
		eReload,
		eRangeMax,
		eDAmageArea,
		eTroubleProof
	}

	/// <summary>
	/// Row order for top-part stats, cast from the row index the same way.
	/// </summary>
	private enum eTop 
	{
		eHealth,
		eSearch,
		eReduction,
        eTroubleProof
	}

	/// <summary>
	/// Row order for leg stats. eWeightCapacity and eTroubleProof get no conversion.
	/// </summary>
	private enum eLeg
	{
		eSpeed,
		eAccel,
		eRadius,
		eWeightCapacity,
        eTroubleProof,
	}

    /// <summary>
    /// Row order for the radar unit-info view, used when _ePurpose is FOR_RADAR_UNITINFO.
    /// </summary>
    private enum eUnit
    {
        eAttack,
        eAccuracy,
        eCritical,
        eHealth,
        eReduction,
        eAccel,
    }

    /// <summary>
    /// Updates one row. It sums the contributions, scales them by fFactors, caps them at fLimits,
    /// converts each contribution into a width, animates the segments, writes the text and sets the
    /// change arrow. It relies on Awake having filled the static sprites and on the row name
    /// "stats"+index.
    /// </summary>
    public void AdjustGauge(Tank tank, int iIdx, float fParts, float fUnits, float fPerks, float fLimits, float fFactors, float fPartnerAdd, int iSimpleAssessmentParam = -1, StatsValues.eSimpleParameterCategories eCategory = StatsValues.eSimpleParameterCategories.eNone, bool bUseOriginalValue_For_UnitCal = false)
    {
		// The sum is counted only in simple mode, outside the organize screen, or with a detail
		// screen open. Otherwise fGauge and fviewValue stay 0 until SetRmsString replaces
		// fviewValue from the tank.
		float fGauge = 0f;
        if (StatsValuesMgr._IsSimpleAssessment || null == SOrganize._this || null != SPartsDetail._this || null != SUnitDetail._this)
        {
            fGauge = fParts + fUnits + fPerks + fPartnerAdd;
        }

		float fviewValue = 0;
		
        // Any nonzero factor scales the value, and the limit is scaled the same way before
        // capping. For example, fGauge 120, factor 0.5 and limit 100 give 60, capped at 50.
        if(fFactors != 0.0f)
		{
			fviewValue = fGauge * fFactors;
            if (fLimits > 0f && fviewValue > fLimits * fFactors)
            {
                fviewValue = Mathf.Min(fviewValue, fLimits * fFactors);
            }
        }
		else
		{
			fviewValue = fGauge;
            if (fLimits > 0f)
            {
                fviewValue = Mathf.Min(fviewValue, fLimits);
            }
		}
		
		double dPureTotalSize = System.Math.Truncate(fviewValue);
		int iCurrentStatsLimitRate = 0;
		// The limit rate is the stat value that fills the whole row width. It is 25000 in the
		// organize screen. Otherwise a root child "scene" whose second child's name contains
		// "Unit" picks the unit limit, and anything else picks the general limit.
		if(null != SOrganize._this)
		{
            iCurrentStatsLimitRate = 25000;
        }
        else
        {
            Transform tfSceneInfo = this.transform.root.FindChild("scene");
            if (null != tfSceneInfo)
            {
                Transform tfUI = this.transform.root.FindChild("scene").GetChild(1);
                if (null != tfUI)
                {
                    if (tfUI.name.Contains("Unit"))
                    {
                        iCurrentStatsLimitRate = Define.ABILITY_LIMIT_VALUE_UNIT;
                    }
                    else
                    {
                        iCurrentStatsLimitRate = Define.ABILITY_LIMIT_VALUE;
                    }
                }
            }
            else
            {
                iCurrentStatsLimitRate = Define.ABILITY_LIMIT_VALUE;
            }
        }

		// The row's own width is the full gauge length. A segment's width is
		// contribution/rate*width, so parts 5000 with rate 25000 and width 300 gives 60.
		float fLimitMaxGage = this.GetComponent<RectTransform>().sizeDelta.x;
		// Tweens the limit bar and returns its width for coWhenLimit.
		float fLimitGage = SetLimitGauge(iCurrentStatsLimitRate, fLimitMaxGage, fLimits, fFactors);

		float fPartstGage = 0f;
		float fUnitMoveGage = 0f;
		float fPerkMoveGage = 0f;
        float fPartnerMoveGage = 0f;
		
		// Only a positive factor scales these widths, while the view value above is scaled by any
		// nonzero factor. The partner contribution is never multiplied by the factor.
		if (fFactors > 0f)
        {
            fPartstGage = (fParts  * fFactors)  / iCurrentStatsLimitRate * fLimitMaxGage;
            fUnitMoveGage = (fUnits * fFactors) / iCurrentStatsLimitRate * fLimitMaxGage;
            fPerkMoveGage = (fPerks * fFactors) / iCurrentStatsLimitRate * fLimitMaxGage;
            fPartnerMoveGage = fPartnerAdd / iCurrentStatsLimitRate * fLimitMaxGage;
        }
        else
        {
            fPartstGage = fParts / iCurrentStatsLimitRate * fLimitMaxGage;
            fUnitMoveGage = fUnits / iCurrentStatsLimitRate * fLimitMaxGage;
            fPerkMoveGage = fPerks / iCurrentStatsLimitRate * fLimitMaxGage;
            fPartnerMoveGage = fPartnerAdd / iCurrentStatsLimitRate * fLimitMaxGage;
        }

        // Sprites depend on which segments follow each other. Some checks treat a width below 1 as
        // absent, while others use 0. For example, parts with units and no perk or partner gives
        // parts _asprParts[1] and units _asprUnits[1], and a following partner switches units to
        // _asprUnits[0] and gives the partner _asprPartner[1].
        if (0 < fPartstGage)
        {
            AppUI.SetImage(_imgPartsGauge, _asprParts[0], false);
        
            if (0 < fUnitMoveGage)
            {
                AppUI.SetImage(_imgPartsGauge, _asprParts[1], false);
                if (1 > fPerkMoveGage)
                {
                    if (1 > fPartnerMoveGage)
                    {
                        AppUI.SetImage(_imgUnitGauge, _asprUnits[1], false);
                    }
                    else
                    {
                        AppUI.SetImage(_imgUnitGauge, _asprUnits[0], false);
                        AppUI.SetImage(_imgPartnerGauge, _asprPartner[1], false);
                    }
                }
                else
                {
                    if (1 < fPartnerMoveGage)
                    {
                        AppUI.SetImage(_imgPartnerGauge, _asprPartner[0], false);
                    }
                    AppUI.SetImage(_imgUnitGauge, _asprUnits[0], false);
                }
            }
            else if (1 > fUnitMoveGage && 0 < fPerkMoveGage)
            {
                if (0 < fPartnerMoveGage)
                {
                    AppUI.SetImage(_imgPartnerGauge, _asprPartner[0], false);
                }
                AppUI.SetImage(_imgPartsGauge, _asprParts[1], false);
            }
            else if (1 > fUnitMoveGage && 1 > fPerkMoveGage)
            {
                if (0 < fPartnerMoveGage)
                {
                    AppUI.SetImage(_imgPartsGauge, _asprParts[1], false);
                    AppUI.SetImage(_imgPartnerGauge, _asprPartner[1], false);
                }
                else
                {
                    AppUI.SetImage(_imgPartsGauge, _asprParts[0], false);
                }
            }
        }
        else if (0 < fPerkMoveGage)
        {
            AppUI.SetImage(_imgUnitGauge, _asprUnits[2], false);
        }
        // The perk segment always uses the same sprite.
        AppUI.SetImage(_imgPerkGauge, _asprPerks[0], false);

        // The parts segment's anchored x is where the bar starts. Each later segment starts at the
        // sum of the widths before it, minus 1 so neighbours overlap: start 0, parts 60 and units
        // 30 give units at 59 and perk at 89.
        float fMovePos = _imgPartsGauge.GetComponent<RectTransform>().anchoredPosition.x;
        float fUnitMove = fMovePos + fPartstGage - 1;

        fMovePos = _imgPartsGauge.GetComponent<RectTransform>().anchoredPosition.x;
        float fPerkMove = fMovePos + (fUnitMoveGage + fPartstGage) - 1;
        
        fMovePos = _imgPartsGauge.GetComponent<RectTransform>().anchoredPosition.x;
        float fPartnerMove = fMovePos + (fUnitMoveGage + fPartstGage + fPartnerMoveGage) - 1;
        
		// The limit shown in the text is scaled like the value when the factor is positive, then
		// truncated.
		float fTextLimit = 0f;
		if(fLimits > 0.0f)
		{
			if (fFactors > 0.0f)
			{
				fTextLimit = fLimits * fFactors;
			}
			else
			{
				fTextLimit = fLimits;
			}
		}
		double dTextLimit = System.Math.Truncate(fTextLimit);
		// This total excludes the partner contribution. When it reaches a positive text limit, the
		// row switches to the highlighted limit path. For example, 180 against a limit of 150
		// takes that path, while a limit of 0 never does.
		if(fFactors > 0.0f)
		{
			dPureTotalSize = (fParts + fUnits + fPerks) * fFactors;
		}
		else
		{
			dPureTotalSize = fParts + fUnits + fPerks;
		}
		
		if(dPureTotalSize >= dTextLimit && dTextLimit > 0)
		{
			AppUI.SetTextColor(_txtValues, new Color32(16, 176, 255, 255));
			AppUI.SetTextColor(_txtLimits, new Color32(16, 176, 255, 255));

            // Stops any coroutine still pending before the limit coroutine starts. Each coroutine
            // issues all its tweens before its single yield.
            if (_co != null)
            {
                this.StopCoroutine(_co);
                _co = null;
            }
            _co = this.StartCoroutine(coWhenLimit(fLimitGage, fPartstGage, fUnitMove, fUnitMoveGage, fPartnerMove, fPerkMoveGage, fPartnerMoveGage, fPerkMove));
        }
		else
		{
			AppUI.SetTextColor(_txtValues, Color.white);
			AppUI.SetTextColor(_txtLimits, Color.white);
            _co = this.StartCoroutine(coWhenNoLimit(fPartstGage, fUnitMove, fUnitMoveGage, fPartnerMove, fPerkMoveGage, fPartnerMoveGage, fPerkMove));
		}
        // Simple mode outside unit screens gets its text from SimpleAssessmentMgr. Parts screens
        // recompute the text on every call. Elsewhere, the first string made for a category is
        // cached and reused by later calls and other rows with that category.
        if (StatsValuesMgr._IsSimpleAssessment && null == SUnitManage._this && null == SUnitDetail._this)
        {
            if (null != SPartsDetail._this || null != SPartsManage._this)
            {
                string strSimpleAssessment = string.Empty;
                Singleton<SimpleAssessmentMgr>.instance.DetermindString(ref strSimpleAssessment, eCategory, string.Empty, iSimpleAssessmentParam);
                AppUI.SetText(_txtValues, strSimpleAssessment);
            }
            else
            {
                if (_astrSaveOrginTextForSimple[(int)eCategory].Length == 0)
                {
                    Singleton<SimpleAssessmentMgr>.instance.SetSimpleAssessmentString(_txtValues, iSimpleAssessmentParam, eCategory);
                    _astrSaveOrginTextForSimple[(int)eCategory] = _txtValues.text;
                }
                else
                {
                    AppUI.SetText(_txtValues, _astrSaveOrginTextForSimple[(int)eCategory]);
                }
            }
        }
        else
        {
            // With a tank, SetRmsString replaces fviewValue with the tank's final stat, which the
            // arrow gap below uses. Without one, CalcPureParts_Unit formats fGauge and fLimits,
            // and its ref changes do not reach the gap.
            if (null != tank)
            {
                SetRmsString(ref fviewValue, tank, true, (Defines.E_STATS_CATEGORIES)iIdx);
            }
            else
            {
                CalcPureParts_Unit(iIdx, ref fGauge, ref fLimits, fFactors, bUseOriginalValue_For_UnitCal);
            }
        }

        // Recovers the row index from the name: "stats7" gives 7 and "stats12" gives 12. A name
        // whose tail is not digits makes int.Parse throw FormatException.
        int iOrginIdx = 0;
        if (6 == base.name.Length)
        {
            iOrginIdx = int.Parse(base.name.Substring(base.name.Length - 1));
        }
        else
        {
            iOrginIdx = int.Parse(base.name.Substring(base.name.Length - 2));
        }

        // The gap compares against the normal or the simple origin stats, depending on the mode. A
        // null origin array leaves the gap at 0, so the arrow hides.
        float fCalGap = 0f;
        if (!StatsValuesMgr._IsSimpleAssessment)
        {
            if (null != StatsValuesMgr.Get_OrginStats())
            {
                fCalGap = fviewValue - StatsValuesMgr.Get_OrginStats()[iOrginIdx];
            }
        }
        else
        {
            if (null != StatsValuesMgr.Get_SimpleOriginStats())
            {
                fCalGap = fviewValue - StatsValuesMgr.Get_SimpleOriginStats()[iOrginIdx];
            }
        }

        // Only changes larger than 1 show the arrow. A value of 100 against an origin of 99.5
        // gives a gap of 0.5 and hides it.
        if (Mathf.Abs(fCalGap) > 1f)
        {
            SetArrowActive(true);

            string strRes = string.Empty;
            Color32 clrResult = new Color32();
            // Without a simple category, a rise shows a blue up arrow and a fall a red down arrow.
            // Row 3 is the exception: there a rise shows red down and a fall blue up.
            if (StatsValues.eSimpleParameterCategories.eNone == eCategory)
            {
                if (iIdx != 3)
                {
                    if (fCalGap > 0f)
                    {
                        strRes = "▲";
                        clrResult = new Color32(0, 141, 245, 255);
                    }
                    else
                    {
                        strRes = "▼";
                        clrResult = new Color32(255, 0, 0, 255);
                    }
                }
                else
                {
                    if (fCalGap > 0f)
                    {
                        strRes = "▼";
                        clrResult = new Color32(255, 0, 0, 255);
                    }
                    else
                    {
                        strRes = "▲";
                        clrResult = new Color32(0, 141, 245, 255);
                    }
                }
            }
            else
            {
                if (fCalGap > 0f)
                {
                    strRes = "▲";
                    clrResult = new Color32(0, 141, 245, 255);
                }
                else
                {
                    strRes = "▼";
                    clrResult = new Color32(255, 0, 0, 255);
                }
            }
            AppUI.SetColor(_txtArrow, clrResult);
            // The normal view writes the arrow, the truncated gap and the suffix, so 12.7 with "%"
            // gives "▲12%" and -3.4 gives "▼-3". In simple mode or on unit screens, the arrow text
            // is set only once the category's cached text exists, and otherwise keeps its old
            // text.
            if (!StatsValuesMgr._IsSimpleAssessment && null == SUnitManage._this && null == SUnitDetail._this)
            {
                AppUI.SetText(_txtArrow, strRes + (int)fCalGap + _strAddString);
            }
            else
            {
                if (_astrSaveOrginTextForSimple[(int)eCategory].Length > 0)
                {
                    Singleton<SimpleAssessmentMgr>.instance.SetSimpleAssessmentString(_txtArrow, iSimpleAssessmentParam, eCategory, strRes);
                }
            }
        }
        else
        {
            SetArrowActive(false);
        }
    }

    /// <summary>
    /// The limit bar width is limit/rate*width, clamped to the full width and tweened over 0.1s.
    /// For example, limit 30000 with rate 25000 and width 300 gives 360, clamped to 300. A limit of
    /// zero or less starts no tween, and its width is still returned.
    /// </summary>
    float SetLimitGauge(int iCurrentStatsLimitRate, float fMaxGageSize, float fLimits, float fFactors)
	{
		float fLimitGage = 0f;
        if (fFactors > 0f)
        {
            fLimitGage = (fLimits * fFactors) / iCurrentStatsLimitRate * fMaxGageSize;
        }
		else
        {
            fLimitGage = fLimits / iCurrentStatsLimitRate * fMaxGageSize;
        }

		if (0f < fLimitGage)
		{
            if (fLimitGage >= fMaxGageSize)
            {
                fLimitGage = fMaxGageSize;
            }
            iTween.ImageDeltaSize(_imgLimitGauge.gameObject, iTween.Hash(new object[] { "x", fLimitGage, "time", 0.1f }));
		}

        return fLimitGage;
	}
	
	/// <summary>
	/// If all segments fit, each one is moved and resized over 0.3s. If they overflow the image's
	/// preferred width, segments are filled in order until the width runs out, and the partner
	/// segment is not tweened at all. For example, width 300, parts 200 and units 150 give units
	/// 100. If only the partner addition causes the overflow, nothing is tweened.
	/// </summary>
	IEnumerator coWhenNoLimit(float fPartsFillRate, float fUnitsMoveRate, float fUnitsFillRate, float fPerksMoveRate, float fPerksFillRate, float fPartnerFillRate, float fPartnerMoveRate)
	{
        Image imgMaxGuage = this.GetComponent<Image>();
        float fMaxWidth = imgMaxGuage.preferredWidth;
        float fMoveTime = 0.3f;

        float fTotalValue = fPartsFillRate + fUnitsFillRate + fPerksFillRate + fPartnerFillRate;
		if(fTotalValue > fMaxWidth)
		{
			if(fPartsFillRate >= fMaxWidth)
			{
				Debug.LogAzure("a");
                iTween.ImageDeltaSize(_imgPartsGauge.gameObject, iTween.Hash(new object[] { "x", fMaxWidth, "time", fMoveTime }));
			}
			else if((fPartsFillRate + fUnitsFillRate) >= fMaxWidth)
			{
				Debug.LogAzure("b");
				float fAvailableSpace = fMaxWidth - fPartsFillRate;
				
                iTween.ImageDeltaSize(_imgPartsGauge.gameObject, iTween.Hash(new object[] { "x", fPartsFillRate, "time", fMoveTime }));
                iTween.MoveTo(_imgUnitGauge.gameObject, iTween.Hash(new object[] { "x", fUnitsMoveRate, "time", fMoveTime }));
                iTween.ImageDeltaSize(_imgUnitGauge.gameObject, iTween.Hash(new object[] { "x", fAvailableSpace, "time", fMoveTime }));
			}
			else if((fPartsFillRate + fUnitsFillRate + fPerksFillRate) >= fMaxWidth)
			{
				Debug.LogAzure("c");
				float fAvailableSpace = fMaxWidth - (fPartsFillRate + fUnitsFillRate);


                iTween.ImageDeltaSize(_imgPartsGauge.gameObject, iTween.Hash(new object[] { "x", fPartsFillRate, "time", fMoveTime }));
                iTween.MoveTo(_imgUnitGauge.gameObject, iTween.Hash(new object[] { "x", fUnitsMoveRate, "time", fMoveTime }));
                iTween.ImageDeltaSize(_imgUnitGauge.gameObject, iTween.Hash(new object[] { "x", fUnitsFillRate, "time", fMoveTime }));
                iTween.MoveTo(_imgPerkGauge.gameObject, iTween.Hash(new object[] { "x", fPerksMoveRate, "time", fMoveTime }));
                iTween.ImageDeltaSize(_imgPerkGauge.gameObject, iTween.Hash(new object[] { "x", fAvailableSpace, "time", fMoveTime }));
			}
			else
			{
				Debug.LogAzure("d");
			}
		}
		else
		{
            iTween.ImageDeltaSize(_imgPartsGauge.gameObject, iTween.Hash(new object[] { "x", fPartsFillRate, "time", fMoveTime }));

            iTween.MoveTo(_imgUnitGauge.gameObject, iTween.Hash(new object[] { "x", fUnitsMoveRate, "time", fMoveTime }));
            iTween.ImageDeltaSize(_imgUnitGauge.gameObject, iTween.Hash(new object[] { "x", fUnitsFillRate, "time", fMoveTime }));

            iTween.MoveTo(_imgPartnerGauge.gameObject, iTween.Hash(new object[] { "x", fPartnerMoveRate, "time", fMoveTime }));
            iTween.ImageDeltaSize(_imgPartnerGauge.gameObject, iTween.Hash(new object[] { "x", fPartnerFillRate, "time", fMoveTime }));

            iTween.MoveTo(_imgPerkGauge.gameObject, iTween.Hash(new object[] { "x", fPerksMoveRate, "time", fMoveTime }));
            iTween.ImageDeltaSize(_imgPerkGauge.gameObject, iTween.Hash(new object[] { "x", fPerksFillRate, "time", fMoveTime }));
		}

       // One yield, so every tween is started in the frame the coroutine begins.
       yield return null;
    }

    /// <summary>
    /// fTotalSize spans from the bar start to the end of the perk segment, plus 2. The segments are
    /// clipped to the limit width only when this rounded span reaches the rounded limit width;
    /// otherwise nothing is tweened.
    /// </summary>
    IEnumerator coWhenLimit(float fLimitGageSize, float fPartsFillRate, float fUnitsMoveRate, float fUnitsFillRate, float fPerksMoveRate, float fPerksFillRate, float fPartnerFillRate, float fPartnerMoveRate)
	{
        float fStartPos = _imgPartsGauge.rectTransform.anchoredPosition.x;
        float fEndSize = fPerksFillRate;

		float fEndCoordinateX = fPerksMoveRate + fEndSize;

        float fTotalSize = fStartPos - fEndCoordinateX - 2;

		float fLimitRealSize = fLimitGageSize;
        float fMoveTime = 0.3f;

		double dTotalRoundSize = System.Math.Round(Mathf.Abs(fTotalSize), 0);
        double dLimitRealSize = System.Math.Round(fLimitRealSize, 0);

		if (dTotalRoundSize >= dLimitRealSize)
		{
			// Each width is rounded to 2 decimals and then raised by 1 if it has a fraction. For
			// example, 60.4 % 60 = 0.4, so it becomes 61.4. A width under 1 gives x % 0 = NaN,
			// which fails the test and stays unchanged.
			double dPartsGraphSize = System.Math.Round(fPartsFillRate, 2);
			double dUnitsGraphSize = System.Math.Round(fUnitsFillRate,2);
            double dPartnerGraphSize = System.Math.Round(fPartnerFillRate, 2);
				
			if ((dPartsGraphSize % (int)dPartsGraphSize) > 0)
			{
				dPartsGraphSize = dPartsGraphSize + 1;
			}
			
			if ((dUnitsGraphSize % (int)dUnitsGraphSize) > 0)
			{
				dUnitsGraphSize = dUnitsGraphSize + 1;
			}

            if ((dPartnerGraphSize % (int)dPartnerGraphSize) > 0)
            {
                dPartnerGraphSize = dPartnerGraphSize + 1;
            }
				
			// Parts alone reach the limit, so the other segments shrink to 0 over 0.1s and parts
			// take the full limit width.
			if(dPartsGraphSize >= dLimitRealSize)
			{
                AppUI.SetImage(_imgPartsGauge, _asprParts[0], false);
                iTween.MoveTo(_imgUnitGauge.gameObject, iTween.Hash(new object[] { "x", fUnitsMoveRate, "time", fMoveTime }));
                iTween.MoveTo(_imgPartnerGauge.gameObject, iTween.Hash(new object[] { "x", fPartnerMoveRate, "time", fMoveTime }));
                iTween.MoveTo(_imgPerkGauge.gameObject, iTween.Hash(new object[] { "x", fPerksMoveRate, "time", fMoveTime }));
                
                iTween.ImageDeltaSize(_imgUnitGauge.gameObject, iTween.Hash(new object[] { "x", 0, "time", 0.1f }));
                iTween.ImageDeltaSize(_imgPerkGauge.gameObject, iTween.Hash(new object[] { "x", 0, "time", 0.1f }));
                iTween.ImageDeltaSize(_imgPartnerGauge.gameObject, iTween.Hash(new object[] { "x", 0, "time", 0.1f }));

                iTween.ImageDeltaSize(_imgPartsGauge.gameObject, iTween.Hash(new object[] { "x", fLimitRealSize, "time", fMoveTime }));
			}
			else
			{
                iTween.ImageDeltaSize(_imgPartsGauge.gameObject, iTween.Hash(new object[] { "x", fPartsFillRate, "time", fMoveTime }));
                
                // Space left after parts. For example, limit 300 and parts 201.4 leave 98.6.
                double dAvailableSpace = dLimitRealSize - dPartsGraphSize;
				
				// Units fill the rest, so they get the remaining width at once, without a tween,
				// and perks and partner drop to 0.
				if(dUnitsGraphSize >= dAvailableSpace)
				{
                    AppUI.SetImage(_imgUnitGauge, _asprUnits[1], false);
                    iTween.MoveTo(_imgUnitGauge.gameObject, iTween.Hash(new object[] { "x", fUnitsMoveRate, "time", fMoveTime }));
                    iTween.MoveTo(_imgPerkGauge.gameObject, iTween.Hash(new object[] { "x", fPerksMoveRate, "time", fMoveTime }));
                    iTween.MoveTo(_imgPartnerGauge.gameObject, iTween.Hash(new object[] { "x", fPartnerMoveRate, "time", fMoveTime }));

                    AppUI.SetSizeDelta(_imgUnitGauge.rectTransform, (float)dAvailableSpace, float.NaN);
                    AppUI.SetSizeDelta(_imgPerkGauge.rectTransform, 0f, float.NaN);
                    AppUI.SetSizeDelta(_imgPartnerGauge.rectTransform, 0f, float.NaN);
				}
				else
				{
                    // If the partner fills what units leave, it takes that space and perks drop to
                    // 0. These size tweens have no "time" key, so iTween's default duration
                    // applies.
                    double dAvailableSpace2 = dLimitRealSize - (dPartsGraphSize + dUnitsGraphSize);
                    if (dPartnerGraphSize >= dAvailableSpace2)
                    {
                        AppUI.SetImage(_imgPartnerGauge, _asprPartner[1], false);
                        iTween.MoveTo(_imgPartnerGauge.gameObject, iTween.Hash(new object[] { "x", fPartnerMoveRate, "time", fMoveTime }));
                        iTween.ImageDeltaSize(_imgPartnerGauge.gameObject, iTween.Hash(new object[] { "x", dAvailableSpace2 }));

                        iTween.ImageDeltaSize(_imgPerkGauge.gameObject, iTween.Hash(new object[] { "x", 0 }));
                    }
                    else
                    {
                        // A negative partner width counts as 0. The perk segment then receives
                        // whatever space remains under the limit.
                        if (dPartnerGraphSize < 0)
                        {
                            dPartnerGraphSize = 0;
                        }

                        double dAvailableSpace3 = dLimitRealSize - (dPartsGraphSize + dUnitsGraphSize + dPartnerGraphSize);
                        iTween.MoveTo(_imgUnitGauge.gameObject, iTween.Hash(new object[] { "x", fUnitsMoveRate, "time", fMoveTime }));
                        iTween.ImageDeltaSize(_imgUnitGauge.gameObject, iTween.Hash(new object[] { "x", fUnitsFillRate, "time", fMoveTime }));

                        iTween.MoveTo(_imgPartnerGauge.gameObject, iTween.Hash(new object[] { "x", fPartnerMoveRate, "time", fMoveTime }));
                        iTween.ImageDeltaSize(_imgPartnerGauge.gameObject, iTween.Hash(new object[] { "x", fPartnerFillRate, "time", fMoveTime }));

                        iTween.MoveTo(_imgPerkGauge.gameObject, iTween.Hash(new object[] { "x", fPerksMoveRate, "time", fMoveTime }));
                        iTween.ImageDeltaSize(_imgPerkGauge.gameObject, iTween.Hash(new object[] { "x", dAvailableSpace3, "time", fMoveTime }));
                    }
				}
			}
		}

		yield return null;
	}

    /// <summary>
    /// Writes the tank's final stat for this category as value and limit text, and returns the
    /// value through both the ref and the result. A dummy weapon makes the weapon categories show
    /// "0", and a dummy top does the same for the top categories, returning 0 early.
    /// </summary>
    public float SetRmsString(ref float fGaugeViewValue, Tank tank, bool IsLimit, Defines.E_STATS_CATEGORIES eCategory)
    {
        float fLimitGage = 0f;
        string strValue = string.Empty;
        string strLimit = string.Empty;

        if (tank._stWeaponData.iId == Define.WEAPON_DUMMY_ID)
        {
            switch (eCategory)
            {
                case Defines.E_STATS_CATEGORIES.ATTACKAVERAGE:
                case Defines.E_STATS_CATEGORIES.CRITICAL:
                case Defines.E_STATS_CATEGORIES.ACCURACY:
                case Defines.E_STATS_CATEGORIES.CHARGE:
                case Defines.E_STATS_CATEGORIES.RANGE:

                    strValue = "0";
                    strLimit = "0";
                    AppUI.SetText(_txtValues, strValue + _strAddString);
                    if (null == SUnitManage._this && null == SUnitDetail._this)
                    {
                        AppUI.SetText(_txtLimits, "(" + strLimit + _strAddString + ")");
                    }

                    return 0.0f;
            }
        }
        else if (tank._stTopData.iId == Define.TOP_DUMMY_ID)
        {
            switch (eCategory)
            {
                case Defines.E_STATS_CATEGORIES.HEALTH:
                case Defines.E_STATS_CATEGORIES.SEARCH:
                case Defines.E_STATS_CATEGORIES.REDUCTION:

                    strValue = "0";
                    strLimit = "0";
                    AppUI.SetText(_txtValues, strValue + _strAddString);
                    if (null == SUnitManage._this && null == SUnitDetail._this)
                    {
                        AppUI.SetText(_txtLimits, "(" + strLimit + _strAddString + ")");
                    }

                    return 0.0f;
            }
        }

        if (null != tank)
        {
            switch (eCategory)
            {
                case Defines.E_STATS_CATEGORIES.ATTACKAVERAGE:
                    // Attack shows the average of the current and maximum attack.
                    fGaugeViewValue = (tank._attack.Get() + tank._attack.GetMax()) / 2;
                    fLimitGage = tank._attack.GetLimit();
                    strValue = fGaugeViewValue.ToString();
                    strLimit = fLimitGage.ToString();
                    break;

                case Defines.E_STATS_CATEGORIES.CRITICAL:
                    // Critical is shown as raw/Critical*100. For example, raw 150 with Critical
                    // 1000 gives 15.0%.
                    fGaugeViewValue = ((float)tank._criticalPercent.Get() / (float)Singleton<CoefficientDataMgr>.instance.Critical) * 100f;
                    fLimitGage = ((float)tank._criticalPercent.GetLimit() / (float)Singleton<CoefficientDataMgr>.instance.Critical) * 100f;
                    strValue = fGaugeViewValue.ToString("F1");
                    strLimit = fLimitGage.ToString("F1");
                    _strAddString = "%";
                    break;

                case Defines.E_STATS_CATEGORIES.ACCURACY:
                    // Accuracy comes from the tank's calculation, scaled to a percentage.
                    fGaugeViewValue = tank._accuracy.Calc(0f, 0f, tank) * 100f;
                    fLimitGage = tank._accuracy.Calc_Limit(0f, 0f, tank) * 100f;
                    strValue = fGaugeViewValue.ToString("F1");
                    strLimit = fLimitGage.ToString("F1");
                    _strAddString = "%";
                    break;

                case Defines.E_STATS_CATEGORIES.CHARGE:
                    fGaugeViewValue = tank._reload.GetReload();
                    fLimitGage = tank._reload.GetReloadMax();
                    strValue = fGaugeViewValue.ToString("F1");
                    strLimit = fLimitGage.ToString("F1");
                    _strAddString = "sec";
                    break;

                case Defines.E_STATS_CATEGORIES.RANGE:
                    // Casting to int truncates the range to whole metres.
                    fGaugeViewValue = ((int)(tank._attackRange.GetRangeMax()));
                    fLimitGage = ((int)tank._attackRange.GetLimit());
                    strValue = fGaugeViewValue.ToString();
                    strLimit = fLimitGage.ToString();
                    _strAddString = "m";
                    break;

                case Defines.E_STATS_CATEGORIES.HEALTH:
                    fGaugeViewValue = tank._HP.GetMaxHP();
                    fLimitGage = tank._HP.GetLimit();
                    strValue = fGaugeViewValue.ToString();
                    strLimit = fLimitGage.ToString();
                    break;

                case Defines.E_STATS_CATEGORIES.SEARCH:
                    fGaugeViewValue = ((int)(tank._searchRange.GetRange()));
                    fLimitGage = ((int)(tank._searchRange.GetLimit()));
                    strValue = fGaugeViewValue.ToString();
                    strLimit = fLimitGage.ToString();
                    _strAddString = "m";
                    break;

                case Defines.E_STATS_CATEGORIES.REDUCTION:
                    fGaugeViewValue = tank._reduction.Get();
                    fLimitGage = tank._reduction.GetLimit();
                    strValue = fGaugeViewValue.ToString("F1");
                    strLimit = fLimitGage.ToString("F1");
                    _strAddString = "%";
                    break;

                case Defines.E_STATS_CATEGORIES.SPEED:
                    // Multiplying by 3.6 turns metres per second into km/h. Acceleration below is
                    // scaled the same way.
                    fGaugeViewValue = tank._speed.Get() * 3.6f;
                    fLimitGage = tank._speed.GetLimit() * 3.6f;
                    strValue = fGaugeViewValue.ToString("F1");
                    strLimit = fLimitGage.ToString("F1");
                    _strAddString = "km/h";
                    break;

                case Defines.E_STATS_CATEGORIES.ACCELERATION:
                    fGaugeViewValue = tank._accel.Get() * 3.6f;
                    fLimitGage = tank._accel.GetLimit() * 3.6f;
                    strValue = fGaugeViewValue.ToString("F1");
                    strLimit = fLimitGage.ToString("F1");
                    _strAddString = "km/h²";
                    break;

                case Defines.E_STATS_CATEGORIES.RADIUS:
                    // The turn radius is truncated to a whole number.
                    fGaugeViewValue = ((int)(tank._radius.Get()));
                    fLimitGage = ((int)(tank._radius.GetLimit()));
                    strValue = fGaugeViewValue.ToString();
                    strLimit = fLimitGage.ToString();
                    _strAddString = "˚/s";
                    break;
            }
        }
        else
        {
            Debug.LogError("Tank is null");
        }

        // The highlight compares the formatted strings, so 99.96 and 100.04 both become "100.0"
        // and count as at the limit.
        if (strValue == strLimit)
        {
            AppUI.SetTextColor(_txtValues, new Color32(16, 176, 255, 255));
            AppUI.SetTextColor(_txtLimits, new Color32(16, 176, 255, 255));
        }
        AppUI.SetText(_txtValues, strValue + _strAddString);
        if (null == SUnitManage._this && null == SUnitDetail._this)
        {
            AppUI.SetText(_txtLimits, "(" + strLimit + _strAddString + ")");
        }

        return fGaugeViewValue;
    }

    /// <summary>
    /// Caps the value at a positive limit first, then converts value and limit by purpose, part
    /// type and row index. Converted stats get one decimal; the rest are truncated to integers.
    /// Unlike SetRmsString, it always writes the limit text, and with bUseOriginalValue it skips
    /// every conversion and leaves the suffix unchanged.
    /// </summary>
    public void CalcPureParts_Unit(int iIdx, ref float fValue, ref float fLimit, float fFactor, bool bUseOriginalValue = false)
    {
        //파츠 수치를 계산하는 곳
        if (fLimit > 0)
        {
            fValue = Mathf.Min(fValue, fLimit);
        }

        bool bChecker = false;
        if (!bUseOriginalValue)
        {
            switch (_ePurpose)
            {
                //파츠 정보를 누르면 나타나는 파츠 수치
                case E_PARAMETER_USED.FOR_PARTSINFO:

                    switch (_ePartsType)
                    {
                        case E_PARTS_TYPE.WEAPON:
                            switch ((eWeapon)iIdx)
                            {
                                case eWeapon.eAttackMax:
                                case eWeapon.eAttackMin:
                                    break;
                                case eWeapon.eCritical:
                                    fValue = Calc_Critical(fValue);
                                    fLimit = Calc_Critical(fLimit);
                                    bChecker = true;
                                    _strAddString = "%";
                                    break;
                                case eWeapon.eAccaracy:
                                    // The weapon accuracy factor is applied before the accuracy
                                    // coefficient.
                                    fValue = fValue * fFactor;
                                    fLimit = fLimit * fFactor;
                                    fValue = Calc_Accuracy(fValue);
                                    fLimit = Calc_Accuracy(fLimit);
                                    _strAddString = "%";
                                    bChecker = true;
                                    break;
                                case eWeapon.eReload:
                                    // Charge time is an exponential curve of the raw value,
                                    // computed by Calc_Charge.
                                    fValue = Calc_Charge(fValue);
                                    fLimit = Calc_Charge(fLimit);
                                    _strAddString = "sec";
                                    bChecker = true;
                                    break;
                                case eWeapon.eRangeMax:
                                    _strAddString = "m";
                                    break;
                                case eWeapon.eDAmageArea:
                                    fValue = Calc_DamageArea(fValue);
                                    fLimit = Calc_DamageArea(fLimit);
                                    _strAddString = "m";
                                    break;
                                case eWeapon.eTroubleProof:
                                    break;

                            }
                            break;
                        case E_PARTS_TYPE.TOP:
                            switch ((eTop)iIdx)
                            {
                                case eTop.eHealth:
                                    _strAddString = string.Empty;
                                    break;
                                case eTop.eSearch:
                                    _strAddString = "m";
                                    break;
                                case eTop.eReduction:
                                    _strAddString = "%";
                                    bChecker = true;
                                    break;
                                case eTop.eTroubleProof:
                                    break;
                            }
                            break;
                        case E_PARTS_TYPE.LEG:
                            switch ((eLeg)iIdx)
                            {
                                case eLeg.eSpeed:
                                    fValue = fValue * 3.6f;
                                    fLimit = fLimit * 3.6f;
                                    _strAddString = "km/h";
                                    bChecker = true;
                                    break;
                                case eLeg.eAccel:
                                    fValue = fValue * 3.6f;
                                    fLimit = fLimit * 3.6f;
                                    _strAddString = "km/h²";
                                    bChecker = true;
                                    break;
                                case eLeg.eRadius:
                                    _strAddString = "˚/s";
                                    break;
                                case eLeg.eWeightCapacity:
                                case eLeg.eTroubleProof:
                                    break;
                            }
                            break;
                    }
                    break;

                //레이더 유닛정보를 누르면 나타나는 수치
                case E_PARAMETER_USED.FOR_RADAR_UNITINFO: 
                    switch ((eUnit)iIdx)
                    {
                        case eUnit.eAttack:
                            break;
                        case eUnit.eAccuracy:
                            fValue = Calc_Accuracy(fValue);
                            fLimit = Calc_Accuracy(fLimit);
                            _strAddString = "%";
                            bChecker = true;
                            break;
                        case eUnit.eCritical:
                            fValue = Calc_Critical(fValue);
                            fLimit = Calc_Critical(fLimit);
                            _strAddString = "%";
                            bChecker = true;
                            break;
                        case eUnit.eHealth:
                            break;
                        case eUnit.eReduction:
                            fValue = Calc_Reduction(fValue);
                            fLimit = Calc_Reduction(fLimit);
                            _strAddString = "%";
                            bChecker = true;
                            break;
                        case eUnit.eAccel:
                            // Unit acceleration is divided by its coefficient, then scaled by 3.6
                            // to km/h².
                            fValue = Calc_Accel(fValue) * 3.6f;
                            fLimit = Calc_Accel(fLimit) * 3.6f;
                            _strAddString = "km/h²";
                            bChecker = true;
                            break;
                    }
                    break;
            }
        }
        string strValue = string.Empty;
        string strLimit = string.Empty;

        if (bChecker)
        {
            strValue = fValue.ToString("F1");
            strLimit = fLimit.ToString("F1");
        }
        else
        {
            // The int cast truncates toward zero, so 12.9 shows as 12 and -0.5 as 0.
            fValue = (int)fValue;
            fLimit = (int)fLimit;

            strValue = fValue.ToString();
            strLimit = fLimit.ToString();
        }
        AppUI.SetText(_txtValues, strValue + _strAddString);
        AppUI.SetText(_txtLimits, "(" + strLimit + _strAddString + ")");
    }
    
    //계수들
    public float Calc_Critical(float fValue)
    {
        // Value divided by the critical coefficient, as a percentage. Because the division is in
        // float, a zero coefficient yields Infinity or NaN rather than an exception.
        fValue = ((fValue / Singleton<CoefficientDataMgr>.instance.Critical) * 100f);
        return fValue;
    }

    public float Calc_Accuracy(float fValue)
    {
        float fResultValue = 0.0f;
        CoefficientDataMgr uiAccuracyAdd = Singleton<CoefficientDataMgr>.instance;
        // Raw accuracy divided by the default accuracy coefficient.
        fResultValue = fValue / uiAccuracyAdd.Coef_Acu_Default;
        fValue = fResultValue;

        return fValue;
    }

    public float Calc_Charge(float fValue)
    {
        CoefficientDataMgr clsCoef = Singleton<CoefficientDataMgr>.instance;
        // Charge * Coef_Charge2^(Coef_Charge3*value) + Coef_Charge4, so the value sits in the
        // exponent.
        fValue = (clsCoef.Charge * Mathf.Pow(clsCoef.Coef_Charge2, (clsCoef.Coef_Charge3 * fValue)) + clsCoef.Coef_Charge4);

        return fValue;
    }

    public float Calc_Reduction(float fValue)
    {
        // Raw reduction divided by its coefficient.
        fValue = (fValue / Singleton<CoefficientDataMgr>.instance.Reduction);
        return fValue;
    }
    
    public float Calc_Accel(float fValue)
    {
        // Raw acceleration divided by its coefficient. Callers multiply the result by 3.6.
        fValue = (fValue / Singleton<CoefficientDataMgr>.instance.Accelerate);
        return fValue;
    }

    public float Calc_DamageArea(float fValue)
    {
        // Raw damage area divided by its coefficient, shown in metres by CalcPureParts_Unit.
        fValue = (fValue / Singleton<CoefficientDataMgr>.instance.DamageArea);
        return fValue;
    }
}
