/*
 * Init parses the bundled coefficient bytes into two dictionaries keyed by row name, one for the
 * number and one for the text. Every named property and each Get* method only looks a fixed key up
 * in them, so before Init has run, or after a failed load, numbers read 0 and texts read null.
 * Load errors are shown in a PopupError under the "overlay" object instead of being thrown.
 * Calling Init again rebuilds both tables from scratch.
 */
using System;
using System.Collections.Generic;
using ga.util;
using Defines;

/// <summary>
/// The tuning coefficients of battle and UI. The table ships in the build (Resources
/// Datas/coefficient/coefficient, put in SharedData.dicDatasCoefficient by the patch load): one row a
/// coefficient, with its name, a number and a text (effect names).
/// </summary>
public class CoefficientDataMgr : Singleton<CoefficientDataMgr>
{
	/// <summary>
	/// Both tables share the row name as key and are filled together, row by row.
	/// </summary>
	private Dictionary<string, float> _dicValue = new Dictionary<string, float>();
	private Dictionary<string, string> _dicText = new Dictionary<string, string>();

	public float Accelerate { get { return GetFloat("Accelerate"); } }
	public float Attack { get { return GetFloat("Attack"); } }
	public float Charge { get { return GetFloat("Charge"); } }
	public float Coef_Acu_Default { get { return GetFloat("Coef_Acu_Default"); } }
	public float Coef_Charge2 { get { return GetFloat("Coef_Charge2"); } }
	public float Coef_Charge3 { get { return GetFloat("Coef_Charge3"); } }
	public float Coef_Charge4 { get { return GetFloat("Coef_Charge4"); } }
	public float Coef_CmdLineWidth { get { return GetFloat("Coef_CmdLineWidth"); } }
	public float Coef_debuff { get { return GetFloat("Coef_debuff"); } }
	public float Coef_FreeCamDist { get { return GetFloat("Coef_FreeCamDist"); } }
	public float Coef_LongTab { get { return GetFloat("Coef_LongTab"); } }
	public float Coef_Morale { get { return GetFloat("Coef_Morale"); } }
	public float Coef_Sabuffer { get { return GetFloat("Coef_Sabuffer"); } }
	public float CoefClimbMinSpeed { get { return GetFloat("CoefClimbMinSpeed"); } }
	public float CoefFallAngle { get { return GetFloat("CoefFallAngle"); } }
	public float CoefSlideSideRate { get { return GetFloat("CoefSlideSideRate"); } }
	public float Critical { get { return GetFloat("Critical"); } }
	public float DamageArea { get { return GetFloat("DamageArea"); } }
	public float Enemy_param_levelup { get { return GetFloat("Enemy_param_levelup"); } }
	public float PlayerActiveSkillDelayTime { get { return GetFloat("PlayerActiveSkillDelayTime"); } }
	public float Reduction { get { return GetFloat("Reduction"); } }
	public float Top_Rotation_Speed { get { return GetFloat("Top_Rotation_Speed"); } }
	/// <summary>
	/// The float is truncated toward zero, so 2.9 in the table reads 2.
	/// </summary>
	public int Coef_Conflict { get { return (int)GetFloat("Coef_Conflict"); } }
	public string LegBrokenEffect { get { return GetString("LegBrokenEffect"); } }
	public string TopBrokenEffect { get { return GetString("TopBrokenEffect"); } }
	public string WeaponBrokenEffect { get { return GetString("WeaponBrokenEffect"); } }

	public override void Init()
	{
		// Fresh tables on each Init, so rows from an earlier load never survive a reload.
		_dicValue = new Dictionary<string, float>();
		_dicText = new Dictionary<string, string>();

		string strFileName = "coefficient";
		// With no data the method returns with both tables empty, so every coefficient reads 0 or
		// null.
		if (null == SharedData.dicDatasCoefficient || SharedData.dicDatasCoefficient.ContainsKey(strFileName) == false)
		{
			string strErrMsg = strFileName + ".bytes is null";
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", strErrMsg), PopupError.E_ACTION.NONE);
			return;
		}

		// Declared outside the try so the catch can report the row at which reading stopped.
		int i = 0;
		try
		{
			CIn cin = new CIn(SharedData.dicDatasCoefficient[strFileName]);

			// Header: row count, column count, then one ushort type per column, skipped unread; 3
			// columns skip 6 bytes.
			int rowCnt = cin.ReadInt();
			int colCnt = cin.ReadInt();
			cin.ReadBytes(colCnt * sizeof(ushort));	// column types

			// Only the name, number and text layout is accepted; any other column count is
			// reported and no row is read.
			if (colCnt != 3)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 3);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			// Each row is read in column order: name string, float, text string. A repeated name
			// overwrites the earlier row.
			for (i = 0; i < rowCnt; ++i)
			{
				string strName = cin.ReadString();
				_dicValue[strName] = cin.ReadFloat();
				_dicText[strName] = cin.ReadString();
			}
		}
		catch (Exception e)
		{
			// Rows read before the failure stay in the tables; the popup shows the failing row
			// index.
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}

	/// <summary>
	/// Damage bonus in percent of a weapon genre: row Coef_Dmgbonus_Weapon&lt;genre&gt;.
	/// </summary>
	public int GetCoef_Dmgbonus_Weapon(E_WEAPON_GENRE eGenre)
	{
		// The key ends with the genre's integer value, so genre 2 reads row Coef_Dmgbonus_Weapon2,
		// truncated to int.
		return (int)GetFloat("Coef_Dmgbonus_Weapon" + (int)eGenre);
	}

	/// <summary>
	/// How much a tank's weight speeds its slide down a slope.
	/// </summary>
	public float GetFallWeight(int iWeight)
	{
		// Linear in weight: weight 40 with a coefficient of 0.05 gives 2.
		return iWeight * GetFloat("Coef_FallWeight");
	}

	/// <summary>
	/// A coefficient missing from the table reads 0.
	/// </summary>
	float GetFloat(string strName)
	{
		// TryGetValue leaves the default 0 on a miss.
		float fValue = 0f;
		_dicValue.TryGetValue(strName, out fValue);
		return fValue;
	}

	string GetString(string strName)
	{
		// A missing row gives null, not an empty string.
		string strValue = null;
		_dicText.TryGetValue(strName, out strValue);
		return strValue;
	}
}
