/*
 * Turns parameter values into graded text labels for simple assessment. Init loads the range table
 * and the coefficient table, and it must run before FindData or Cal_GetStringValue.
 * Cal_GetStringValue maps a raw parameter into a grade number using a parameter's min, max or
 * limit range and that parameter's coefficients. DetermindString picks a text for a grade and a
 * stat category. It uses fixed texts for grades 0, 2 and 3, and otherwise one of three tiers of a
 * category-specific word. SetSimpleAssessmentString writes that text into a UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleAssessmentMgr : ga.util.Singleton<SimpleAssessmentMgr>
{
	private enum eDisplayType
	{
		eWeak,
		eSlow,
		eNarrow,
		eLow,
		eNone
	}

	[HideInInspector]
	public enum e_FindType
	{
		eMax,
		eMin,
		eLimit
	}

	[HideInInspector]
	public enum e_Param
	{
		e_1,
		e_2,
		e_3,
		e_4,
		e_5,
		e_6
	}

	private SimpleAssessmentData _simpleAssessmentData;

	private SimpleAssessmentCoefficientData _simpleAssessmentCoefficient;

	public override void Init()
	{
		_simpleAssessmentData = new SimpleAssessmentData();
		_simpleAssessmentCoefficient = new SimpleAssessmentCoefficientData();
	}

	public SimpleAssessmentData.Param FindData(int iDevId, int iDevLv, int iType, int iGenre)
	{
		SimpleAssessmentData.Param value = null;
		// Must match the key formula in SimpleAssessmentData; an unknown combination returns null.
		long key = iDevId * 1000 + iDevLv * 100 + iType * 10 + iGenre;
		_simpleAssessmentData.param.TryGetValue(key, out value);
		return value;
	}

	public void SetSimpleAssessmentString(Text txt, int iCoefficient, StatsValues.eSimpleParameterCategories eCategories, string addString = "")
	{
		string strString = string.Empty;
		DetermindString(ref strString, eCategories, addString, iCoefficient);
		AppUI.SetText(txt, strString);
	}

	public void DetermindString(ref string strString, StatsValues.eSimpleParameterCategories eCategories, string addString, int iCoefficient)
	{
		// A negative grade becomes 1 when no SOrganize instance exists, or when both SOrganize and
		// SPartsDetail exist.
		if (iCoefficient < 0)
		{
			if (null == SOrganize._this || (SOrganize._this != null && SPartsDetail._this != null))
			{
				iCoefficient = 1;
			}
		}
		int num = 0;
		// Grades 0, 2 and 3 return a fixed text at once. Grade 1 gives tier 0, grade 4 gives tier
		// 1, and grades 5 and above give tier 2. Any other value keeps tier 0.
		switch (iCoefficient)
		{
		case 0:
			strString = addString + TextManager.Get(44100, TextManager.E_TYPE.TEXT).strText;
			return;
		case 1:
			num = 0;
			break;
		case 2:
			strString = addString + TextManager.Get(44105, TextManager.E_TYPE.TEXT).strText;
			return;
		case 3:
			strString = addString + TextManager.Get(44106, TextManager.E_TYPE.TEXT).strText;
			return;
		case 4:
			num = 1;
			break;
		case 5:
			num = 2;
			break;
		}
		if (iCoefficient > 5)
		{
			num = 2;
		}
		eDisplayType eDisplayType = eDisplayType.eNone;
		// Categories not listed stay eNone, and strString then keeps the value it came in with.
		switch (eCategories)
		{
		case StatsValues.eSimpleParameterCategories.eAttackPerformance:
		case StatsValues.eSimpleParameterCategories.eDurablePerformance:
			eDisplayType = eDisplayType.eWeak;
			break;
		case StatsValues.eSimpleParameterCategories.eReloadTime:
		case StatsValues.eSimpleParameterCategories.eSpeedPerformance:
		case StatsValues.eSimpleParameterCategories.eRadius:
			eDisplayType = eDisplayType.eSlow;
			break;
		case StatsValues.eSimpleParameterCategories.eAccuracy:
		case StatsValues.eSimpleParameterCategories.eTroubleProof:
			eDisplayType = eDisplayType.eLow;
			break;
		case StatsValues.eSimpleParameterCategories.eLaunchDistance:
		case StatsValues.eSimpleParameterCategories.eSearchRange:
			eDisplayType = eDisplayType.eNarrow;
			break;
		}
		switch (eDisplayType)
		{
		case eDisplayType.eLow:
			switch (num)
			{
			case 0:
				strString = addString + TextManager.Get(44101, TextManager.E_TYPE.TEXT).strText;
				break;
			case 1:
				strString = addString + TextManager.Get(44108, TextManager.E_TYPE.TEXT).strText;
				break;
			case 2:
				// Tier 2 puts text 44111 in front of the tier-1 text of the same display type. The
				// other display types below follow this pattern.
				strString = addString + TextManager.Get(44111, TextManager.E_TYPE.TEXT).strText + TextManager.Get(44108, TextManager.E_TYPE.TEXT).strText;
				break;
			}
			break;
		case eDisplayType.eNarrow:
			switch (num)
			{
			case 0:
				strString = addString + TextManager.Get(44104, TextManager.E_TYPE.TEXT).strText;
				break;
			case 1:
				strString = addString + TextManager.Get(44110, TextManager.E_TYPE.TEXT).strText;
				break;
			case 2:
				strString = addString + TextManager.Get(44111, TextManager.E_TYPE.TEXT).strText + TextManager.Get(44110, TextManager.E_TYPE.TEXT).strText;
				break;
			}
			break;
		case eDisplayType.eSlow:
			switch (num)
			{
			case 0:
				strString = addString + TextManager.Get(44103, TextManager.E_TYPE.TEXT).strText;
				break;
			case 1:
				strString = addString + TextManager.Get(44109, TextManager.E_TYPE.TEXT).strText;
				break;
			case 2:
				strString = addString + TextManager.Get(44111, TextManager.E_TYPE.TEXT).strText + TextManager.Get(44109, TextManager.E_TYPE.TEXT).strText;
				break;
			}
			break;
		case eDisplayType.eWeak:
			switch (num)
			{
			case 0:
				strString = addString + TextManager.Get(44102, TextManager.E_TYPE.TEXT).strText;
				break;
			case 1:
				strString = addString + TextManager.Get(44107, TextManager.E_TYPE.TEXT).strText;
				break;
			case 2:
				strString = addString + TextManager.Get(44111, TextManager.E_TYPE.TEXT).strText + TextManager.Get(44107, TextManager.E_TYPE.TEXT).strText;
				break;
			}
			break;
		}
	}

	public int Cal_GetStringValue(int iParameter, SimpleAssessmentData.Param simpleData, e_Param eParameter, Defines.E_PARTS_TYPE ePartsType, bool IsOrganize = true)
	{
		int num = 0;
		// Weapon, top and leg parts select coefficient type 1, 2 or 3, and any other part selects
		// 0. Top remaps parameter e_3 to e_6, and leg remaps e_4 to e_6.
		switch (ePartsType)
		{
		case Defines.E_PARTS_TYPE.WEAPON:
			num = 1;
			break;
		case Defines.E_PARTS_TYPE.TOP:
			num = 2;
			if (eParameter == e_Param.e_3)
			{
				eParameter = e_Param.e_6;
			}
			break;
		case Defines.E_PARTS_TYPE.LEG:
			num = 3;
			if (eParameter == e_Param.e_4)
			{
				eParameter = e_Param.e_6;
			}
			break;
		}
		SimpleAssessmentCoefficientData.Param value = null;
		int key = num * 10 + simpleData.genre;
		// If no row has this key, value stays null and the next line throws.
		_simpleAssessmentCoefficient.param.TryGetValue(key, out value);
		float num2 = value.afAdjust[(int)eParameter];
		float num3 = value.afSplit[(int)eParameter];
		int num4 = 0;
		// Step size: the range from min to limit when organizing, or from min to max otherwise,
		// divided by split and truncated. For example, min 100, limit 400 and split 3 give a step
		// of 100.
		if (IsOrganize)
		{
			num4 = (int)((float)(simpleData.aiLimit[(int)eParameter] - simpleData.aiMin[(int)eParameter]) / num3);
		}
		else
		{
			num4 = (int)((float)(simpleData.aiMax[(int)eParameter] - simpleData.aiMin[(int)eParameter]) / num3);
		}
		if (num4 > 0)
		{
			// Continuing the example, a parameter of 350 with adjust 0.5 gives 2.5 + 0.5 = 3.0,
			// which is grade 3. A result in [-1, 1) is raised to 1 and then rounded up. A step of
			// 0 or less returns 0.
			float num5 = ((float)iParameter - (float)simpleData.aiMin[(int)eParameter]) / (float)num4 + num2;
			if (num5 >= -1f && num5 < 1f)
			{
				num5 = 1f;
			}
			num5 = Mathf.Ceil(num5);
			return (int)num5;
		}
		return 0;
	}
}
