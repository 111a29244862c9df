using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Defines;

/// <summary>
/// Drives the recruit animation of gacha_scene. A single draw sets the production number of the
/// drawn unit's rarity; a ten-draw also collects the units the player did not own yet
/// (_listNewUnits), whose illustrations are shown one after another, and the high-rarity cards
/// (_listTokusei, numbered from 1) whose art changes during the production. The production number
/// of a rarity is its tier, (int)rarity / 10, the same number the rarity images use.
/// </summary>
public class Gacha_Flow : MonoBehaviour
{
	public SpriteRenderer _sprCharacterIllust;

	[HideInInspector] public List<STUnitData> _listNewUnits = new List<STUnitData>();
	[HideInInspector] public List<int> _listTokusei = new List<int>();
	[HideInInspector] public List<E_RARITY_CARD> _listRarityTokusei = new List<E_RARITY_CARD>();

	[HideInInspector] public int _iFlow4_For10 = 0;
	[HideInInspector] public bool _IsConsecutive_10Flow = false;
	[HideInInspector] public bool _IsAlreadySkup_10Flow = false;
	[HideInInspector] public bool _IsHaveNewUnit = false;

	public void DetermineNextPD(E_RARITY_CARD eRarity, ref int pd)
	{
		pd = (int)eRarity / 10;
	}

	public void SetFlow(STUnitData stUnit, Animator animator, bool bSkip)
	{
		_IsConsecutive_10Flow = false;
		_listNewUnits.Clear();

		int pd = 0;
		DetermineNextPD(stUnit.eRarity, ref pd);
		_iFlow4_For10 = pd;
		animator.SetInteger("Flow4_for10", pd);

		CreateRaffleCharacterIllust(stUnit);

		if (bSkip)
			StartCoroutine(coSkip(animator, 0));
	}

	/// <summary>
	/// The ten-draw: new units and special cards are collected, every card gets its art, and the
	/// production number follows the highest rarity drawn.
	/// </summary>
	public void GachaFlowConsecutive_10(List<STUnitData> listUnits, Animator animator)
	{
		_IsConsecutive_10Flow = true;
		_IsAlreadySkup_10Flow = false;
		_listNewUnits.Clear();
		_listTokusei.Clear();
		_listRarityTokusei.Clear();

		E_RARITY_CARD eTop = listUnits[0].eRarity;
		for (int i = 0; i < listUnits.Count; ++i)
		{
			STUnitData stUnit = listUnits[i];
			if (stUnit.eRarity > eTop)
				eTop = stUnit.eRarity;

			bool bOwned = stUnit.iLibId >= 0 && stUnit.iLibId < SharedData.baHaveUnit.Length && SharedData.baHaveUnit[stUnit.iLibId];
			if (!bOwned && !_listNewUnits.Exists(st => st.iLibId == stUnit.iLibId))
				_listNewUnits.Add(stUnit);

			if (stUnit.eRarity >= E_RARITY_CARD.SSR)
			{
				_listTokusei.Add(i + 1);
				_listRarityTokusei.Add(stUnit.eRarity);
			}

			SetCardImage(stUnit.eRarity, i, false);
		}

		_IsHaveNewUnit = 0 < _listNewUnits.Count;

		int pd = 0;
		DetermineNextPD(eTop, ref pd);
		_iFlow4_For10 = pd;
		animator.SetInteger("Flow4_for10", pd);

		if (_IsHaveNewUnit)
			CreateRaffleCharacterIllust(_listNewUnits[0]);
	}

	/// <summary>
	/// Card iIdx (0-based; the objects are named card_1..card_10) shows the art of its rarity.
	/// </summary>
	public void SetCardImage(E_RARITY_CARD eRarity, int iIdx, bool bTokusei)
	{
		Transform trCard = AppUtil.FindChildRecursive(transform, string.Format("card_{0}", iIdx + 1));
		if (null == trCard)
			return;

		SpriteRenderer spr = trCard.GetComponent<SpriteRenderer>();
		if (null != spr)
			spr.sprite = AppUI.LoadSprite(string.Format("img/gacha/rarity_{0}", (int)eRarity / 10));
	}

	public void CreateRaffleCharacterIllust(STUnitData stUnit)
	{
		AppUI.LoadSpriteByAB(string.Format("u{0}s.png", stUnit.iImgId), OnCompleteIllust);
	}

	private void OnCompleteIllust(Sprite sprite, object obj)
	{
		if (null != _sprCharacterIllust)
			_sprCharacterIllust.sprite = sprite;
	}

	/// <summary>
	/// A skip jumps the running production state to its end.
	/// </summary>
	public IEnumerator coSkip(Animator animator, int iClickCount)
	{
		AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
		animator.Play(info.fullPathHash, 0, 1f);
		if (_IsConsecutive_10Flow)
			_IsAlreadySkup_10Flow = true;
		yield return null;
	}
}
