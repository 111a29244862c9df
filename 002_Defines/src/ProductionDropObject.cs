/*
 * Runs the reward-reveal animation for the result screen. Reward objects are queued with AddList,
 * and StartProduction caches each reward's child UI parts into arrays that share the list's
 * indexes. It also gives each icon's RewardEffect its index and starts coStartProduction, which
 * plays the icons' animations one after another. GetProductionState reports whether that sequence
 * is still running. The static _this lets RewardEffect reach the reward data and UI arrays by
 * index, so those arrays are only usable after StartProduction has run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProductionDropObject : MonoBehaviour {

	const float PRODUCTION_TIME			= 0.3f;

	/// <summary>
	/// Set in Awake, so the most recently awoken instance is the one RewardEffect reads through.
	/// </summary>
	public static ProductionDropObject _this;

	/// <summary>
	/// Rewards in the order added; index i here matches index i in every array built by
	/// StartProduction and the id handed to each RewardEffect.
	/// </summary>
	public List<GameObject>		_listRewards;

	/// <summary>
	/// True from StartProduction until coStartProduction has played every icon animation.
	/// </summary>
	bool				_IsProduction;
	public int[]				_aiIconId;
	public UnityEngine.UI.Text[]			_atxtName;
	public UnityEngine.UI.Text[]			_atxtCount;
	public UnityEngine.UI.Image[]			_aimgIcon;
	public Animation[]			_aAnims;
	public RewardEffect[]		_RewardEffect;

	void Awake()
	{
		_this = this;
		this._listRewards = new List<GameObject>();
	}

	void Start () {

	}

	// Update is called once per frame
	void Update () {
		if(this._IsProduction)
		{
		}
	}

	/// <summary>
	/// Null objects are skipped, but the same object can be added twice.
	/// </summary>
	public void AddList(GameObject goData)
	{
		if(null != goData)
		{
			this._listRewards.Add(goData);
		}
	}

	/// <summary>
	/// Throws if iIdx is outside the list; the reward must carry a ResultRewards component.
	/// </summary>
	public Defines.STDropItem GetDropItemInfo(int iIdx)
	{
		ResultRewards cData = this._listRewards[iIdx].GetComponent<ResultRewards>();
		return cData._stGainItem;
	}

	/// <summary>
	/// The arrays are rebuilt at the list's current size, so rewards added after this call get no
	/// UI entries.
	/// </summary>
	public void StartProduction()
	{
		int iListCount = this._listRewards.Count;

		this._atxtCount = new UnityEngine.UI.Text[iListCount];
		this._atxtName = new UnityEngine.UI.Text[iListCount];
		this._aimgIcon = new UnityEngine.UI.Image[iListCount];
		this._aAnims = new Animation[iListCount];
		this._aiIconId = new int[iListCount];
		this._RewardEffect = new RewardEffect[iListCount];

		for(int i = 0; i < iListCount; i++)
		{
			// Each reward needs children "name" (holding "count") and "icon"; FindChild returns
			// null for a missing child and the GetComponent call on it then throws.
			Transform txtType	= this._listRewards[i].transform.FindChild("name");
			this._atxtName[i]	= txtType.GetComponent<UnityEngine.UI.Text>();
			this._atxtCount[i]	= txtType.FindChild("count").GetComponent<UnityEngine.UI.Text>();

			this._aimgIcon[i] = this._listRewards[i].transform.FindChild("icon").GetComponent<UnityEngine.UI.Image>();
			this._aAnims[i] = this._listRewards[i].transform.FindChild("icon").GetComponent<Animation>();
			this._RewardEffect[i] = this._listRewards[i].transform.FindChild("icon").GetComponent<RewardEffect>();

			// Hiding "name" also hides "count", since it is a child of "name".
			this._atxtName[i].gameObject.SetActive(false);


			// The index is what later lets ChangeIcon look up this reward's data and UI slots.
			this._RewardEffect[i].SetIconId(i);
		}

		this._IsProduction = true;

		// The coroutine runs over later frames, so this returns with _IsProduction already true.
		this.StartCoroutine(this.coStartProduction());
	}


	/// <summary>
	/// Hides every icon, then chooses an image by ObjectKind: ITEM keeps the current image, and
	/// other unlisted kinds load "img/ug" plus the id. For PARTS, ObjectId / CIPHER_OF_PARTSID
	/// selects weapon (1), top (2), leg (3) or set (4) data, and any other quotient loads nothing.
	/// </summary>
	void SetEffect()
	{
		int iListCount = this._listRewards.Count;

		for (int i = 0; i < iListCount; i++)
		{
			this._aimgIcon[i].gameObject.SetActive(false);


			Defines.STDropItem stDropItem = this.GetDropItemInfo(i);
			
			switch ((Defines.E_OBJECT_KIND)stDropItem.ObjectKind)
			{
				default:
					AppUI.SetImageByLocal(this._aimgIcon[i].gameObject, "img/ug"+stDropItem.ObjectId+".png");
					break;

				case Defines.E_OBJECT_KIND.ITEM:
					break;

				case Defines.E_OBJECT_KIND.PARTS:
					int iPartsType = stDropItem.ObjectId / Defines.Define.CIPHER_OF_PARTSID;
				
					switch(iPartsType)
					{
					case 1:
						TankWeaponData.Param cWeaponData = TeamDatabase.GetTankWeaponData(stDropItem.ObjectId);
						AppUI.SetImageByLocal(_this._aimgIcon[i].gameObject, "img/"+cWeaponData.strIconId+".png", true);
						break;

					case 2:
						TankTopData.Param cTopData = TeamDatabase.GetTankTopData(stDropItem.ObjectId);
						AppUI.SetImageByLocal(_this._aimgIcon[i].gameObject, "img/"+cTopData.strIconId+".png", true);
						break;

					case 3:
						TankLegData.Param cLegData = TeamDatabase.GetTankLegData(stDropItem.ObjectId);
						AppUI.SetImageByLocal(_this._aimgIcon[i].gameObject, "img/"+cLegData.strIconId+".png", true);
						break;

					case 4:
						TankSetData.Param cSetData = TeamDatabase.GetTankSetData(stDropItem.ObjectId);
						// Unlike the other part types, set icons pass false as the last argument.
						AppUI.SetImageByLocal(_this._aimgIcon[i].gameObject, "img/"+cSetData.strIconId+".png", false);
						break;
					}
					break;

				case Defines.E_OBJECT_KIND.UNIT:
					AppUI.SetItemImage(_this._aimgIcon[i], Defines.E_OBJECT_KIND.UNIT, stDropItem.ObjectId, false);
					break;
			}
		}
	}

	/// <summary>
	/// Waits fDelayTime, then reveals the rewards one at a time fTerm apart, adding 1.2 s before
	/// any UNIT reward.
	/// </summary>
	IEnumerator coStartEffect(float fDelayTime = 1f, float fTerm = 0.8f)
	{
		yield return new WaitForSeconds(fDelayTime);

		int iListCount = this._listRewards.Count;
		for (int i = 0; i < iListCount; i++)
		{
			Defines.STDropItem stDropItem = this.GetDropItemInfo(i);
			if(stDropItem.ObjectKind == (int)Defines.E_OBJECT_KIND.UNIT)
			{
				yield return new WaitForSeconds(1.2f);
			}
			
			// Once raised to 1.1, fTerm keeps that value for the remaining rewards. With 4
			// rewards, only i = 0 and 1 pass this check (i + 1 < 3).
			if(i + 1 < iListCount - 1)
			{
				Defines.STDropItem stDropItemInfo = this.GetDropItemInfo(i + 1);
				if(stDropItemInfo.ObjectKind == (int)Defines.E_OBJECT_KIND.UNIT)
				{
					fTerm = 1.1f;
				}
			}

			this._aimgIcon[i].gameObject.SetActive(true);
			this._atxtName[i].gameObject.SetActive(true);
			this._atxtCount[i].gameObject.SetActive(true);
			
				yield return new WaitForSeconds(fTerm);
		}	// for(int i = 0; i < iListCount; i++)
		
		yield return null;
	}

	/// <summary>
	/// Makes all icons fully opaque, waits 1 s, then plays each animation 0.5 s apart. With 3
	/// rewards, the flag clears about 2.5 s after the start.
	/// </summary>
	IEnumerator coStartProduction()
	{
		int iListCount = this._listRewards.Count;
		
		for (int i = 0; i < iListCount; i++)
		{
			AppUI.SetColorA(this._aimgIcon[i], 1);
		}
		
		yield return new WaitForSeconds(1f);
		
		for (int i = 0; i < iListCount; i++)
		{
			this._aAnims[i].Play();
			yield return new WaitForSeconds(0.5f);
		}
		
		this._IsProduction = false;
		
		yield return null;
	}

	/// <summary>
	/// Polled by callers to learn whether the animation sequence is still running.
	/// </summary>
	public bool GetProductionState()
	{
		return _IsProduction;
	}
}
