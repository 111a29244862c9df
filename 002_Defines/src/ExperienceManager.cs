using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Defines;

/// <summary>
/// Runs the experience bar from the exp before to the exp after, level by level.
/// </summary>
public class ExperienceManager
{
	const float GAUGE_SPEED = 1.5f;		// bars a second

	/// <summary>
	/// The gauge's fill shows the exp inside the current level; at each level up the level text
	/// moves on and the level-up mark shows. GameObjects among aoParam (a skip button) are hidden
	/// when the bar stops.
	/// </summary>
	public static IEnumerator coWorkIncreaseExp(STExperience stExp, Image imgGauge, Image imgLevelUp, Text txtLevel, params object[] aoParam)
	{
		string strLevel = TextManager.Get(11).strText;
		int iLevel = stExp.iBeforeLevel;
		int iMinExp = stExp.iBeforeLevelMinExp;
		int iMaxExp = stExp.iBeforeLevelMaxExp;
		float fExp = stExp.iBeforeExp;

		imgLevelUp.gameObject.SetActive(false);
		AppUI.SetText(txtLevel, strLevel + iLevel);

		while (true)
		{
			bool bLastLevel = iLevel >= stExp.iAfterLevel;
			float fTarget = bLastLevel ? stExp.iAfterExp : iMaxExp;
			float fSpan = Mathf.Max(1, iMaxExp - iMinExp);

			while (fExp < fTarget)
			{
				fExp = Mathf.Min(fTarget, fExp + fSpan * GAUGE_SPEED * Time.deltaTime);
				SetGauge(imgGauge, (fExp - iMinExp) / fSpan);
				yield return null;
			}
			SetGauge(imgGauge, (fTarget - iMinExp) / fSpan);

			if (bLastLevel)
				break;

			// level up: the next level starts where this one ended
			++iLevel;
			iMinExp = iMaxExp;
			iMaxExp = (iLevel >= stExp.iAfterLevel) ? stExp.iAfterLevelMaxExp : iMinExp + (int)fSpan;
			if (iLevel >= stExp.iAfterLevel)
				iMinExp = stExp.iAfterLevelMinExp;
			fExp = iMinExp;
			AppUI.SetText(txtLevel, strLevel + iLevel);
			imgLevelUp.gameObject.SetActive(true);
			SetGauge(imgGauge, 0f);
			yield return null;
		}

		if (null != aoParam)
		{
			for (int i = 0; i < aoParam.Length; ++i)
			{
				GameObject go = aoParam[i] as GameObject;
				if (null != go)
					go.SetActive(false);
			}
		}
	}

	static void SetGauge(Image imgGauge, float fRate)
	{
		imgGauge.fillAmount = Mathf.Clamp01(fRate);
	}
}
