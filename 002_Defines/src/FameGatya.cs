/*
 * Runs a reward reveal in which targets are shot one by one and then uncovered to show the items
 * won. InitLuckies copies the pending results from SUnitRecruitFame._this into _listFameDatas;
 * result i belongs to the child "target/target{i+1}". WhenHitTarget walks those results with
 * _iProductionIdx and files each target into one of three rank lists. WhenEndProduction then
 * reveals the lists in a timed sequence: normal, then lucky, then big lucky. OnClickSkip_New
 * reaches the same end state at once, and both paths finish with a confirm button that tears the
 * scene down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

// 명예값 가챠

public class FameGatya : MonoBehaviour {
	public Animator _animator;
	[HideInInspector] public int _iProductionIdx;

	public List<FGatyaResultData> _listResults;

	private Image _imgExplosion;
	private Sprite _sprBreakTarget;
	public bool _bActiveProduction = false;
	private bool _bTimming = false;

	/// <summary>
	/// The values match the data's iRank: 1 is big lucky, 2 lucky and 3 normal; a result with any
	/// other rank goes into no list and its icon is never drawn.
	/// </summary>
	private enum E_LUKIES { eBigLucky = 1, eLucky = 2, eNormal = 3 }
	public List<FameGatyaObjectByteData.Param> _listFameDatas = new List<FameGatyaObjectByteData.Param>();
	/// <summary>
	/// Pairs a target transform with its reward, so a later reveal pass knows where to draw each
	/// item.
	/// </summary>
	public class STTempObjectData
	{
		public Transform			tr;
		public FameGatyaObjectByteData.Param	data;
	}
	/// <summary>
	/// The three rank lists are filled by WhenHitTarget or OnClickSkip_New and read in this order
	/// by both reveal paths.
	/// </summary>
	List<STTempObjectData> _ListNormal = new List<STTempObjectData>();
	List<STTempObjectData> _ListLucky = new List<STTempObjectData>();
	List<STTempObjectData> _ListBigLucky = new List<STTempObjectData>();

	private void Awake()
	{
		transform.FindChild("ShootButton/Text").GetComponent<Text>().font = (Font)Resources.Load("Font/custom");
		// The broken-target sprite and the explosion effect are loaded once here, before
		// coExplosion needs them.
		_sprBreakTarget = AppUI.LoadSprite("img/common/fg_target_b");
		ga.util.SingletonMono<EffectManager>.instance.PreLoadEffectResource("fg_Explosion");
		InitLuckies();
	}
	private void Update()
	{
		if (_bActiveProduction)
		{

		}
	}
	public void InitLuckies()
	{
		// Without an SUnitRecruitFame instance, _listFameDatas keeps whatever it already holds.
		if (null != SUnitRecruitFame._this)
		{
			_listFameDatas.Clear();

			// 명예값 가챠에서 얻은 결과가 있으면 가져옴
			_listResults = SUnitRecruitFame._this._ListResult;

			int iResultCount = _listResults.Count;
			for (int i= 0; i < iResultCount; ++i)
			{
				// Position i in _listFameDatas must stay aligned with result i, because the target
				// children are looked up by that same index.
				FameGatyaObjectByteData.Param tempData = FameGatyaObjectManager.Get(_listResults[i].FIndex);
				_listFameDatas.Add(tempData);
			}
		}
		

		// Invoke calls the method by its name string one second later, so renaming
		// CreateSkipButton breaks the skip button.
		Invoke("CreateSkipButton", 1f);

		// 스킵 가능 버튼 생성 -> 유저가 클릭하면 스킵
	}

	public void ActiveProduction_Explosion()
	{
		_bActiveProduction = true;
	}

	public void ActiveProduction_Cloud()
	{

	}

	/// <summary>
	/// Builds an icon id for the reward kind, hides the hit markers, makes img transparent and
	/// draws the icon on its imgIcon child; kinds not listed leave the icon id empty.
	/// </summary>
	public void SetItemImages(Defines.E_OBJECT_KIND eObjectKind, FameGatyaObjectByteData.Param data, Image img)
	{
		string strName = string.Empty;
		string strIconId = string.Empty;

		switch (eObjectKind)
		{
			case Defines.E_OBJECT_KIND.TAMAHAGANE:
			case Defines.E_OBJECT_KIND.FAME:
            case Defines.E_OBJECT_KIND.MATERIAL:
            case Defines.E_OBJECT_KIND.FP:
			case Defines.E_OBJECT_KIND.EVENT_POINT:
			case Defines.E_OBJECT_KIND.GATYA_TICKET:
			case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET:
				{
					// The label text id is 20 plus the kind's integer value, so a kind of value 5
					// reads text 25; text 20 joins the label to the count.
					strName = TextManager.Get(20 + (int)eObjectKind, TextManager.E_TYPE.TEXT).strText
						+ TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + data.iObjectCount.ToString();

					strIconId = ((int)eObjectKind).ToString();
				}
				break;

			case Defines.E_OBJECT_KIND.ITEM:
				{
					ItemByteData.Param param = ItemManager.instance.Get(data.iObjectId);
					if (param != null)
					{
						strName = param.GetName();
                        strIconId = param.iImgId.ToString();
					}
				}
				break;
			case Defines.E_OBJECT_KIND.UNIT:
				{
					UnitByteData.Param param = TeamDatabase.GetUnit(data.iObjectId);
					strName = param.GetName();
					strIconId = param.iImgId.ToString();
					// For units the rarity badge is set and moved to (-18, -39) inside the icon.
					Image imgRarity = img.transform.FindChild("imgIcon/imgRarity").GetComponent<Image>();
					AppUI.SetImage(imgRarity, param.GetRarityPath(), false);
					AppUI.SetLocalPosition(imgRarity.transform, -18f, -39f);
				}
				break;
			case Defines.E_OBJECT_KIND.PARTS:
				{
					// The part type is the id divided by 10^8, so id 200000123 gives 2, a top
					// part; types other than 1 to 4 leave the icon id empty.
					int iParType = (data.iObjectId / 100000000);
					int iGrade = data.iObjectParam;
					// A grade of 255 or more is shown as grade 0; for example 255 produces an icon
					// name ending in "_0".
					if (255 <= iGrade) iGrade = 0;
					Image imgRarity = img.transform.FindChild("imgIcon/imgRarity").GetComponent<Image>();
					Image imgRarityDot = img.transform.FindChild("imgIcon/imgRarityDot").GetComponent<Image>();
					switch (iParType)
					{
						case 1:
							{
								TankWeaponData.Param param = TeamDatabase.GetTankWeaponData(data.iObjectId);
								if (param != null)
								{
									strName = param.GetName();
									strIconId = param.strIconId + "_" + iGrade.ToString();

									AppUI.SetImage(imgRarity, SharedData.GetPartsRarity1(param.eRarity));
									AppUI.SetImage(imgRarityDot, SharedData.GetPartsRarity2(param.eRarity));
								}
							}
							break;
						case 2:
							{
								TankTopData.Param param = TeamDatabase.GetTankTopData(data.iObjectId);
								if (param != null)
								{
									strName = param.GetName();
									strIconId = param.strIconId + "_" + iGrade.ToString();

									AppUI.SetImage(imgRarity, SharedData.GetPartsRarity1(param.eRarity));
									AppUI.SetImage(imgRarityDot, SharedData.GetPartsRarity2(param.eRarity));
								}
							}
							break;
						case 3:
							{
								TankLegData.Param param = TeamDatabase.GetTankLegData(data.iObjectId);
								if (param != null)
								{
									strName = param.GetName();
									strIconId = param.strIconId + "_" + iGrade.ToString();

									AppUI.SetImage(imgRarity, SharedData.GetPartsRarity1(param.eRarity));
									AppUI.SetImage(imgRarityDot, SharedData.GetPartsRarity2(param.eRarity));
								}
							}
							break;

						case 4:
							{
								TankSetData.Param param = TeamDatabase.GetTankSetData(data.iObjectId);
								if (param != null)
								{
									strName = param.GetName();

									int iPartsID_w = 0;
									int iPartsID_t = 0;
									int iPartsID_l = 0;
									// A set has no rarity of its own here: its parts are found
									// through the ref outputs, and the weapon part's rarity is
									// shown.
									TeamDatabase.GetTankPartsID_From_Set(ref iPartsID_w, ref iPartsID_t, ref iPartsID_l, param.iId);
									TankWeaponData.Param paramWeapon = TeamDatabase.GetTankWeaponData(iPartsID_w);

									AppUI.SetImage(imgRarity, SharedData.GetPartsRarity1(paramWeapon.eRarity));
									AppUI.SetImage(imgRarityDot, SharedData.GetPartsRarity2(paramWeapon.eRarity));

									strIconId = param.strIconId + "_" + iGrade.ToString();
								}
							}
							break;
					}

					// Every part icon gets ".png" appended, even when no type matched and the id
					// is otherwise empty.
					strIconId += ".png";
				}
				break;
			case Defines.E_OBJECT_KIND.TITLE_NAME:
				{
					strName = TextManager.Get(data.iObjectId, TextManager.E_TYPE.TITLE).strText;
					strIconId = "ic14.png";
				}
				break;
            case Defines.E_OBJECT_KIND.EVENT_BUFF:
                {
					strName = TextManager.Get(data.iObjectId, TextManager.E_TYPE.EVENT_BUFF).strText + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + data.iObjectCount.ToString();

					strIconId = data.iObjectId.ToString();
				}
				break;
            case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
                {
                    UnverifiedGoodsByteData.Param param = UnverifiedGoodsManager.Get(data.iObjectId);
                    strName = param.strName + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + data.iObjectCount.ToString();
                    strIconId = param.iIconId.ToString();
                }
                break;
		}

		// Hides every child whose name contains "rank", such as the rank_1 and rank_2 markers
		// turned on at hit time, so only the item icon stays visible.
		for (int i = 0; i < img.transform.childCount; ++i)
		{
			Transform childTr = img.transform.GetChild(i);
			if (childTr.name.Contains("rank"))
			{
				childTr.gameObject.SetActive(false);
			}
		}

		AppUI.SetTransparence(img);

		Image imgIcon = img.transform.FindChild("imgIcon").GetComponent<Image>();
		AppUI.SetItemImage(imgIcon, eObjectKind, strIconId);
	}
	public void SetSoundId(int iSoundId)
	{
		ga.util.SingletonMono<SoundManager>.instance.Play(iSoundId);
	}
	public void Sound_CharacterbackAndforth(int iSoundId)
	{
		ga.util.SingletonMono<SoundManager>.instance.Play(iSoundId);
	}

	public void CreateSkipButton()
	{
		// The button is named "GachaCloseButton" so CreateConfirmButton and OnClickSkip_New can
		// find it by name and destroy it.
		Button highLayerButton = HighLayerButtonManager.InitHighLayerButton(473f, 235f, 160, "img/common/CloseButton", OnClickSkip_New, string.Empty, "GachaCloseButton").GetComponent<Button>();


		highLayerButton.gameObject.SetActive(true);
		highLayerButton.transform.SetParent(this.transform);
	}

	public void CreateConfirmButton()
	{
		Button confirmButton = HighLayerButtonManager.InitHighLayerButton(0f, -269f, 160, "img/popup/btnconfirm", OnClickConfirm, TextManager.Get(4, TextManager.E_TYPE.TEXT).strText).GetComponent<Button>();
		confirmButton.gameObject.SetActive(true);
		confirmButton.transform.SetParent(this.transform);
        
        // Once the confirm button exists the skip button is removed, so the two never show
        // together.
        if (null != GameObject.Find("GachaCloseButton"))
        {
            Destroy(GameObject.Find("GachaCloseButton"));
        }
	}

	public void OnClickConfirm(params object[] aoParam)
	{
		// Confirming removes this object and the whole ProductionCanvas.
		Destroy(this.gameObject);
		Destroy(GameObject.Find("ProductionCanvas"));
	}

	public void OnClickSkip_New(params object[] aoParam)
	{
        if (null != GameObject.Find("GachaCloseButton"))
        {
            Destroy(GameObject.Find("GachaCloseButton"));
        }

		// The gun and the shoot button are hidden so no further shots start after skipping.
		GameObject goMachineGun = transform.FindChild("MachineGun").gameObject;
		GameObject goShootButton= transform.FindChild("ShootButton").gameObject;
		goMachineGun.SetActive(false);
		goShootButton.SetActive(false);

		int iCount = _listFameDatas.Count;

		// Every target is set upright and fully opaque; target1 to target{count} must exist as
		// children.
		for (int i = 0; i < iCount; ++i)
		{
			Transform target = transform.FindChild(string.Format("target/target{0}", i + 1));
			AppUI.SetLocalRotation(target, 0f, 0f, 0f);
			AppUI.SetColorA(target.GetComponent<Image>(), 1f);
		}

		for (int i = 0; i < iCount; ++i)
		{
			// At most ten targets are handled; at the eleventh result the method returns, before
			// any icons are drawn, the animator stops or the confirm button appears.
			if (i > 9)
			{
				return;
			}

			Transform target= transform.FindChild(string.Format("target/target{0}", i + 1));
			Image img = target.GetComponent<Image>();
			GameObject goExplosion = target.FindChild("goExplosion").gameObject;
			STTempObjectData temp = new STTempObjectData();
			temp.tr = target;
			temp.data = _listFameDatas[i];

			
			// Sorting by rank here mirrors WhenHitTarget, so both paths reveal in the same rank
			// order.
			switch ((FameGatya.E_LUKIES)_listFameDatas[i].iRank)
			{
				case FameGatya.E_LUKIES.eNormal:
					_ListNormal.Add(temp);
					break;
				case FameGatya.E_LUKIES.eLucky:
					_ListLucky.Add(temp);
					break;
				case FameGatya.E_LUKIES.eBigLucky:
					_ListBigLucky.Add(temp);
					break;
			}
		}

		// Unlike coSmoke, all three ranks are drawn at once, with no smoke and no waits.
		iCount = _ListNormal.Count;
		for (int i = 0; i < iCount; ++i)
		{
			Image img = _ListNormal[i].tr.GetComponent<Image>();
			SetItemImages(_ListNormal[i].data.eObjectKind, _ListNormal[i].data, img);
		}

		iCount = _ListLucky.Count;
		for (int i = 0; i < iCount; ++i)
		{
			Image img = _ListLucky[i].tr.GetComponent<Image>();
			SetItemImages(_ListLucky[i].data.eObjectKind, _ListLucky[i].data, img);
		}

		iCount = _ListBigLucky.Count;
		for (int i = 0; i < iCount; ++i)
		{
			Image img = _ListBigLucky[i].tr.GetComponent<Image>();
			SetItemImages(_ListBigLucky[i].data.eObjectKind, _ListBigLucky[i].data, img);
		}

		// Stopping the animator prevents any later hit or end event from running on the already
		// revealed targets.
		_animator.Stop();
		CreateConfirmButton();
	}

	public void ImpossisbleSkipTimming()
	{
		_bTimming = true;
	}

	//명중 시점
	public void WhenHitTarget()
	{
		// _iProductionIdx is 0-based while target names are 1-based, so index 0 hits target1; it
		// must stay below the result count.
		Transform target = transform.FindChild(string.Format("target/target{0}", _iProductionIdx + 1));
		Image img = target.GetComponent<Image>();
		GameObject goExplosion= target.FindChild("goExplosion").gameObject;

		STTempObjectData temp = new STTempObjectData();
		temp.tr = target;
		temp.data = _listFameDatas[_iProductionIdx];
		// 명중할 때 풍선을 터트린다.
		switch ((FameGatya.E_LUKIES)_listFameDatas[_iProductionIdx].iRank)
		{
			case FameGatya.E_LUKIES.eNormal:
				// Normal and lucky hits show their rank marker, while a big lucky hit plays the
				// explosion; SetItemImages later hides the markers.
				target.FindChild("rank_1").gameObject.SetActive(true);
				_ListNormal.Add(temp);
				break;
			case FameGatya.E_LUKIES.eLucky:
				target.FindChild("rank_2").gameObject.SetActive(true);
				_ListLucky.Add(temp);
				break;
			case FameGatya.E_LUKIES.eBigLucky:
				StartCoroutine(coExplosion(goExplosion, img));
				_ListBigLucky.Add(temp);
				break;
		}
		// Moves on so the next hit uses the next result and target.
		_iProductionIdx++;
	}

	// 명중 후 프로덕션 시퀀스 끝났음.
	public void WhenEndProduction()
	{
		Debug.LogYellow("Production End");
		_animator.Stop();
 		// The animator is stopped before the reveal coroutine starts, so the two do not overlap.
 		StartCoroutine(coSmoke());
	}

	IEnumerator coExplosion(GameObject goExplosion, Image imgTarget)
	{
		EffectManager.instance.PlayEffect("fg_Explosion", true, goExplosion, 1f);
		// The target swaps to the broken sprite 0.06 seconds after the explosion starts.
		yield return new WaitForSeconds(0.06f);
		imgTarget.sprite = _sprBreakTarget;

		yield return null;
	}
	IEnumerator coSmoke()
	{
		// The reveal waits 1 second, then spends 1 second on each rank list that has entries; with
		// all three filled, the confirm button appears after about 4 seconds.
		float fSceneWait = 1f;
		float fWaitFrame = 1f;

		yield return new WaitForSeconds(fSceneWait);

		int iListCount = _ListNormal.Count;
		if (iListCount > 0)
		{
			for (int i = 0; i < iListCount; ++i)
			{
				GameObject goSmoke = _ListNormal[i].tr.FindChild("goSmoke").gameObject;
				EffectManager.instance.PlayEffect("fg_smoke", false, goSmoke, 1f);
			}

			// Icons replace the targets only after the smoke has played for a second, so the smoke
			// hides the swap.
			yield return new WaitForSeconds(fWaitFrame);

			for (int i = 0; i < iListCount; ++i)
			{
				Image imgTemp = _ListNormal[i].tr.GetComponent<Image>();
				SetItemImages(_ListNormal[i].data.eObjectKind, _ListNormal[i].data, imgTemp);
			}
		}

		iListCount = _ListLucky.Count;
		if (iListCount > 0)
		{
			for (int i = 0; i < iListCount; ++i)
			{
				GameObject goSmoke = _ListLucky[i].tr.FindChild("goSmoke").gameObject;
				EffectManager.instance.PlayEffect("fg_smoke", false, goSmoke, 1f);
			}

			yield return new WaitForSeconds(fWaitFrame);

			for (int i = 0; i < iListCount; ++i)
			{
				Image imgTemp = _ListLucky[i].tr.GetComponent<Image>();
				SetItemImages(_ListLucky[i].data.eObjectKind, _ListLucky[i].data, imgTemp);
			}
		}

		iListCount = _ListBigLucky.Count;
		if (iListCount > 0)
		{
			for (int i = 0; i < iListCount; ++i)
			{
				GameObject goSmoke = _ListBigLucky[i].tr.FindChild("goSmoke").gameObject;
				EffectManager.instance.PlayEffect("fg_smoke", false, goSmoke, 1f);
			}

			yield return new WaitForSeconds(fWaitFrame);

			for (int i = 0; i < iListCount; ++i)
			{
				Image imgTemp = _ListBigLucky[i].tr.GetComponent<Image>();
				SetItemImages(_ListBigLucky[i].data.eObjectKind, _ListBigLucky[i].data, imgTemp);
			}
		}

		CreateConfirmButton();

		yield return null;
	}
	
	public void OnClickShoot()
	{
		// A single draw plays the "ShootS" animator state; any other draw plays "Shoot".
		if (SUnitRecruitFame._this._IsSingleGatya)
		{
			_animator.Play("ShootS");
		} 
		else 
		{
			_animator.Play("Shoot");
		}
	}
}
