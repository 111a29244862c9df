/*
 * Spawns and animates one reward tile on the battle result screen. InstantiatePrefab places a copy
 * in a grid slot by its index and hands the drop data to PreStart as an ordered object array,
 * which starts coStartProduction. That coroutine waits a staggered delay, then plays a
 * rarity-specific effect under _goEffect and a sound. Update notices the effect's children, times
 * the reveal and calls SetIcon_Text to fill the name, count, icon and rank stamp. The rank stamp
 * sprites are static and shared by every instance.
 */
using ga.util;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResultRewards : NUIBase
{
	/// <summary>
	/// Values continue from BOX = 1, so CONTAINER is 2, CUBE 3 and DIAMONDCUBE 4, the same 1 to 4
	/// range the rarity switches below test.
	/// </summary>
	private enum E_ITEM_RARITY
	{
		BOX = 1,
		CONTAINER,
		CUBE,
		DIAMONDCUBE
	}

	public GameObject _goEffect;

	[HideInInspector]
	public int _iIconId;

	public Defines.STDropItem _stGainItem;

	public bool _IsSettingComplete;

	public UnityEngine.UI.Image _imgRankImage;

	private int _iTimeIdx;

	private Animator _animator;

	/// <summary>
	/// Loaded once, by the first PreStart that gets parameters, and kept for all instances; slots
	/// hold A, B, C and S in that order, which SetIcon_Text indexes by clear rank.
	/// </summary>
	private static Sprite[] _asprRankStamp;

	[HideInInspector]
	public Vector3 _v3BackUpPos;

	private float _fTime;

	private float _fTotalTime;

	/// <summary>
	/// Becomes true once the reveal animation has run its full length; after that Update leaves the
	/// effect alone.
	/// </summary>
	[HideInInspector]
	public bool _IsExecution;

	public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent, Defines.STDropItem GainItem, int iCount, int iTimeIdx, int iItemCnt, bool IsPrevReward_Rare, int iRareCount)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(goPrefab);
		gameObject.transform.SetParent(goParent.transform);
		gameObject.name = "reward3d";
		float num = 0f;
		float num2 = 0f;
		// With fewer than 9 items every column is shifted 15 units right.
		if (iItemCnt < 9)
		{
			num2 = 15f;
		}
		else
		{
			num2 = 0f;
		}
		// Four tiles per column: the column is iCount / 4 and the row iCount % 4, with rows at y
		// 55, 5, -45 and -95. Example: iCount 5 with 6 items gives column 1, row 1, so x = 15 +
		// 248 = 263 and y = 5.
		int num3 = iCount / 4;
		num = 55 + -50 * (iCount - num3 * 4);
		AppUI.SetLocalPosition(gameObject.transform, num2 + 248 * (float)(iCount / 4), num, float.NaN);
		ResultRewards component = gameObject.GetComponent<ResultRewards>();
		// The order of this array must match the index casts in PreStart.
		component.SetPreStartParams(new object[]
		{
			GainItem,
			iTimeIdx,
			iCount,
			iItemCnt,
			IsPrevReward_Rare,
			iRareCount
		});
		return gameObject;
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);
		if (aoParam != null)
		{
			Defines.STDropItem sTDropItem = (Defines.STDropItem)aoParam[0];
			this._iTimeIdx = (int)aoParam[1];
			this._stGainItem = sTDropItem;
			int iCount = (int)aoParam[2];
			int iItemCount = (int)aoParam[3];
			bool isPrevReward_Rare = (bool)aoParam[4];
			int iRareCount = (int)aoParam[5];
			this._IsSettingComplete = true;
			// Lazy load so the sprites are fetched only for the first tile.
			if (ResultRewards._asprRankStamp == null)
			{
				ResultRewards._asprRankStamp = new Sprite[4];
				ResultRewards._asprRankStamp[0] = AppUI.LoadSprite("img/battle/result/icon_itemgrade_a");
				ResultRewards._asprRankStamp[1] = AppUI.LoadSprite("img/battle/result/icon_itemgrade_b");
				ResultRewards._asprRankStamp[2] = AppUI.LoadSprite("img/battle/result/icon_itemgrade_c");
				ResultRewards._asprRankStamp[3] = AppUI.LoadSprite("img/battle/result/icon_itemgrade_s");
			}
			base.StartCoroutine(this.coStartProduction(sTDropItem, this._iTimeIdx, iCount, isPrevReward_Rare, iRareCount, iItemCount));
		}
	}

	/// <summary>
	/// Deactivating stops Update and any running coroutine, and Unity does not resume that
	/// coroutine when ReStart reactivates the object.
	/// </summary>
	public void Stop()
	{
		base.gameObject.SetActive(false);
	}

	public void ReStart()
	{
		base.gameObject.SetActive(true);
	}

	public override void Update()
	{
		base.Update();
		// Child objects appear only after coStartProduction has played the effect into _goEffect,
		// so this waits for that step.
		if (!this._IsExecution && this._goEffect.transform.childCount > 0)
		{
			// Delay before the icon and text show: 1.5 s for rarity 1, 0.5 s for rarities 2 to 4.
			switch (this._stGainItem.ObjectRarity)
			{
			case 1:
				this._fTime = 1.5f;
				break;
			case 2:
			case 3:
			case 4:
				this._fTime = 0.5f;
				break;
			}
			this._fTotalTime += Time.deltaTime;
			// The path repeats the rarity number three times, matching the effect name built in
			// coStartProduction; it is looked up again on each frame.
			this._animator = this._goEffect.transform.FindChild(string.Format("Result_Item_Rarity{0}/Result_Item_Rarity{0}/root/Result_Item_Rarity{0}_ani", this._stGainItem.ObjectRarity)).GetComponent<Animator>();
			// SetIcon_Text runs on every frame from this point until the state-length check below
			// sets _IsExecution.
			if (this._fTotalTime >= this._fTime)
			{
				this.SetIcon_Text(this._stGainItem);
			}
			// Compares elapsed time with the length of the current state on animator layer 0.
			if (this._fTotalTime >= this._animator.GetCurrentAnimatorStateInfo(0).length)
			{
				this._IsExecution = true;
			}
		}
	}

	private IEnumerator coStartProduction(Defines.STDropItem GainItem, int iTimeIdx, int iCount, bool IsPrevReward_Rare, int iRareCount, int iItemCount)
	{
		yield return new WaitForSeconds(1f);
		AppUI.SetLocalPosition(this._goEffect.transform, -56f, 0f, 0f);
		float num = 0f;
		// Large reward lists add 0.7 s per full dozen of index. Example: 20 items and iCount 13
		// gives 13 / 12 = 1, so 0.7 s; iCount 24 gives 1.4 s.
		if (iItemCount > 11)
		{
			if (iCount > 11)
			{
				float num2 = iCount / 12;
				num = 0.7f * num2;
			}
		}
		else
		{
			num = 0f;
		}
		// Tiles are staggered by iTimeIdx, each step lasting TWEEN_TIME.
		if (!IsPrevReward_Rare)
		{
			yield return new WaitForSeconds((float)(iTimeIdx + 1) * ResultRewards.TWEEN_TIME + num);
		}
		else
		{
			// After a rare reward, each earlier rare adds 1.3 s. Example: iTimeIdx 2 and
			// iRareCount 3 wait 3 × TWEEN_TIME + 2.6 s plus the dozen delay.
			yield return new WaitForSeconds((float)(iTimeIdx + 1) * ResultRewards.TWEEN_TIME + 1.3f * (float)(iRareCount - 1) + num);
		}
		// Rarity 1 also switches on the result screen's diamond production object, but only if
		// that screen instance exists.
		if (1 == GainItem.ObjectRarity && null != SBattleResult._this)
		{
			SBattleResult._this._goDiamondProduction.SetActive(true);
		}
		// Layer 5 is Unity's built-in UI layer; it is applied to the whole tile before the effect
		// is played.
		AppUtil.SetLayerAll(base.gameObject, 5);
		string strEffect = string.Format("Result_Item_Rarity{0}", GainItem.ObjectRarity);
		SingletonMono<EffectManager>.instance.PlayEffect(strEffect, false, this._goEffect, 1f, false, false);
		if (this._stGainItem.ObjectRarity != 1)
		{
			SingletonMono<SoundManager>.instance.Play(76067, null, false, -1, false, false, 0, 0f, null, false);
		}
		else
		{
			// Rarity 1 gets a different sound one second later. Invoke finds the method by its
			// name string, so renaming RareDropSound silently breaks this call.
			base.Invoke("RareDropSound", 1f);
		}
		yield return null;
	}

	private void RareDropSound()
	{
		SingletonMono<SoundManager>.instance.Play(76058, null, false, -1, false, false, 0, 0f, null, false);
	}

	public void SetIcon_Text(Defines.STDropItem GainItem)
	{
		Transform transform = base.transform.FindChild("name");
		UnityEngine.UI.Text component = transform.GetComponent<UnityEngine.UI.Text>();
		UnityEngine.UI.Text component2 = transform.FindChild("count").GetComponent<UnityEngine.UI.Text>();
		UnityEngine.UI.Image component3 = base.transform.FindChild("icon").GetComponent<UnityEngine.UI.Image>();
		int num = 0;
		// Icon id is the reverse of rarity (5 minus rarity); any other rarity logs an error and
		// leaves it 0.
		switch (GainItem.ObjectRarity)
		{
		case 1:
			num = 4;
			break;
		case 2:
			num = 3;
			break;
		case 3:
			num = 2;
			break;
		case 4:
			num = 1;
			break;
		default:
			Debug.LogError("Rarity 잘못되었음");
			break;
		}
		this._iIconId = num;
		// Rare drops get yellow name and count text.
		if (GainItem.IsRareDropItem)
		{
			Debug.LogCyan("Rare Drop Item!");
			AppUI.SetTextColor(component, Color.yellow);
			AppUI.SetTextColor(component2, Color.yellow);
		}
		Defines.E_OBJECT_KIND objectKind = (Defines.E_OBJECT_KIND)GainItem.ObjectKind;
		switch (objectKind)
		{
		// Kinds not listed below are named as UNVERIFIED_GOODS and get an icon path built from
		// ObjectId.
		default:
		{
			string empty = string.Empty;
			SharedData.GetObjectName(Defines.E_OBJECT_KIND.UNVERIFIED_GOODS, GainItem.ObjectId, out empty);
			AppUI.SetText(component, empty, -1);
			AppUI.SetImageByLocal(component3.gameObject, string.Format("img/ug{0}.png", GainItem.ObjectId), false, null);
			break;
		}
		case Defines.E_OBJECT_KIND.TITLE_NAME:
			AppUI.SetText(component, TextManager.Get(GainItem.ObjectId, TextManager.E_TYPE.TITLE));
			AppUI.SetItemImage(component3, objectKind, (int)GainItem.ObjectKind, false, 0);
			break;
		case Defines.E_OBJECT_KIND.EVENT_BUFF:
			AppUI.SetText(component, TextManager.Get(GainItem.ObjectId, TextManager.E_TYPE.EVENT_BUFF));
			AppUI.SetItemImage(component3, objectKind, GainItem.ObjectId, false, 0);
			break;
		case Defines.E_OBJECT_KIND.TAMAHAGANE:
		case Defines.E_OBJECT_KIND.FAME:
		case Defines.E_OBJECT_KIND.MATERIAL:
		case Defines.E_OBJECT_KIND.FP:
		case Defines.E_OBJECT_KIND.EVENT_POINT:
		case Defines.E_OBJECT_KIND.GATYA_TICKET:
		case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET:
			AppUI.SetItemImage(component3, objectKind, (int)GainItem.ObjectKind, false, 0);
			AppUI.SetItemText(component, objectKind, GainItem.ObjectKind, string.Empty);
			break;
		case Defines.E_OBJECT_KIND.ITEM:
		{
			ItemByteData.Param param = Singleton<ItemManager>.instance.Get(GainItem.ObjectId);
			AppUI.SetText(component, param.GetName(), -1);
			AppUI.SetImageByLocal(component3.gameObject, string.Format("img/it{0}.png", GainItem.ObjectId), false, null);
			break;
		}
		case Defines.E_OBJECT_KIND.PARTS:
		{
			// The part type comes from ObjectId divided by CIPHER_OF_PARTSID, minus one; a
			// quotient of 4 first loads tank set data, and the part switch still runs afterwards.
			int num2 = GainItem.ObjectId / Defines.Define.CIPHER_OF_PARTSID;
			Defines.E_TANK_PARTS e_TANK_PARTS = (Defines.E_TANK_PARTS)(num2 - 1);
			if (num2 == 0x4)
			{
				TankSetData.Param tankSetData = TeamDatabase.GetTankSetData(GainItem.ObjectId);
				AppUI.SetText(component, tankSetData.GetName(), -1);
				AppUI.SetImageByLocal(component3.gameObject, string.Format("img/{0}_{1}.png", tankSetData.strIconId, GainItem.ObjectParam), false, null);
			}
			switch (e_TANK_PARTS)
			{
			case Defines.E_TANK_PARTS.WEAPON:
			{
				TankWeaponData.Param tankWeaponData = TeamDatabase.GetTankWeaponData(GainItem.ObjectId);
				AppUI.SetText(component, tankWeaponData.GetName(), -1);
				AppUI.SetImageByLocal(component3.gameObject, string.Format("img/{0}_{1}.png", tankWeaponData.strIconId, GainItem.ObjectParam), true, null);
				break;
			}
			case Defines.E_TANK_PARTS.TOP:
			{
				TankTopData.Param tankTopData = TeamDatabase.GetTankTopData(GainItem.ObjectId);
				AppUI.SetText(component, tankTopData.GetName(), -1);
				AppUI.SetImageByLocal(component3.gameObject, string.Format("img/{0}_{1}.png", tankTopData.strIconId, GainItem.ObjectParam), true, null);
				break;
			}
			case Defines.E_TANK_PARTS.LEG:
			{
				TankLegData.Param tankLegData = TeamDatabase.GetTankLegData(GainItem.ObjectId);
				AppUI.SetText(component, tankLegData.GetName(), -1);
				AppUI.SetImageByLocal(component3.gameObject, string.Format("img/{0}_{1}.png", tankLegData.strIconId, GainItem.ObjectParam), true, null);
				break;
			}
			default:
				break;
			}
			break;
		}
		case Defines.E_OBJECT_KIND.UNIT:
		{
			UnitByteData.Param unit = TeamDatabase.GetUnit(GainItem.ObjectId);
			AppUI.SetText(component, unit.GetName(), -1);
			AppUI.SetItemImage(component3, Defines.E_OBJECT_KIND.UNIT, unit.iImgId, false, 0);
			break;
		}
		}
		// Count text is text entry 20 followed directly by ObjectCount.
		AppUI.SetText(component2, TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + GainItem.ObjectCount, -1);
		component.gameObject.SetActive(true);
		component2.gameObject.SetActive(true);
		Sprite sprite = null;
		// Rank stamps need SBattleResult._this for its rank score; rank D hides the stamp image.
		if (this._stGainItem.IsRankItem)
		{
			switch ((Defines.E_CLEARRANK)SBattleResult._this._iRankScore)
			{
			case Defines.E_CLEARRANK.A:
				this._imgRankImage.gameObject.SetActive(true);
				sprite = ResultRewards._asprRankStamp[0];
				break;
			case Defines.E_CLEARRANK.B:
				this._imgRankImage.gameObject.SetActive(true);
				sprite = ResultRewards._asprRankStamp[1];
				break;
			case Defines.E_CLEARRANK.C:
				this._imgRankImage.gameObject.SetActive(true);
				sprite = ResultRewards._asprRankStamp[2];
				break;
			case Defines.E_CLEARRANK.D:
				this._imgRankImage.gameObject.SetActive(false);
				break;
			case Defines.E_CLEARRANK.S:
				this._imgRankImage.gameObject.SetActive(true);
				sprite = ResultRewards._asprRankStamp[3];
				break;
			}
			// The sprite stays null for rank D or any rank not listed above, and the stamp image
			// is then left unchanged.
			if (null != sprite)
			{
				AppUI.SetImage(this._imgRankImage, sprite, true);
			}
		}
	}
}
