/*
 * Scene that shows what a unit's next level raise costs and lets the player accept or back out.
 * Awake publishes the instance as _this, which each CellLevelRaise uses to report a shortage.
 * PreStart takes the unit from aoParam[0], sets the texts and starts coStart, which builds the
 * four cells and then reads _IsLess to show either a single confirm button or yes and no. Every
 * button leaves with BackScene, passing true and the unit only on yes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SLevelRaise : NUIGameScene 
{	
	public static SLevelRaise _this
	{
		get;
		protected set;
	}
	/// <summary>
	/// Four cells, one per requirement slot, so the requirement record's item arrays need four
	/// entries.
	/// </summary>
	private const int MAX_LEVELRAISE_ITEM_CNT = 4;

	public GameObject 	_goLock;
	public GameObject 	_goConfirm;
	public GameObject 	_goYesNo;

	public Text 	_txtExplanation;
	public Text 	_txtLevelChange;
	public Text 	_txtLessOrEnough;
	/// <summary>
	/// Cells only set this to true; SLevelRaise itself never clears it.
	/// </summary>
	[HideInInspector] public bool _IsLess;

	public override bool OnPreDestroy()
	{
		OnDestroy();
		
		return true;
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
	}
	
	protected override void Awake()
	{
		_this = this;
		_this.name = "SLevelRaise";
		base.Awake();
	}
	
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		if (aoParam != null)
		{
			Defines.STUnitData pUnit = (Defines.STUnitData)aoParam[0];
			GameObject goPrefabCell = (GameObject)Resources.Load("Prefab/Scene/SUnitManage/LevelRaise/CellLevelRaise");

			// 텍스트
			AppUI.SetText(_txtExplanation, TextManager.Get(13009, TextManager.E_TYPE.TEXT));
			// Each raise step is 100, so step 2 shows 300⇒400.
			int iCurLevel = pUnit.iLevelRaise * 100 + 100;
			AppUI.SetText(_txtLevelChange, string.Format("<size=40>{0}{1}<color=\"#{2}\">{3}</color></size>", iCurLevel, "⇒", "11b0ffff", (iCurLevel + 100)));

			StartCoroutine(coStart(pUnit, goPrefabCell));
		}
		else
		{
			Debug.LogError("aoParam is null");
		}
	}

	private IEnumerator coStart(Defines.STUnitData stUnit, GameObject goPrefab)
	{
		SetUpLevelRaiseDatas(stUnit, goPrefab);
		// The spinner is hidden only when the tutorial bit check for bit 13 returns false.
		int iBitPos = 13;
		if (TutorialManager.ReqTutorialBitCheck(iBitPos) == false)
		{ 
			Loading.HideSpin(false);
		}
		yield return null;
	}

	private void SetUpLevelRaiseDatas(Defines.STUnitData stUnit, GameObject goPrefab)
	{
		// Each cell sets itself up synchronously inside InitantiatePrefab, so _IsLess is final
		// once this loop ends.
		for (int i = 0; i < MAX_LEVELRAISE_ITEM_CNT; ++i)
		{
			CellLevelRaise.InitantiatePrefab(goPrefab, this.gameObject, stUnit, i);
		}
		// 합격 불합격 출력
		string strColor = "ffffffff";
		string strText = string.Empty;
		if (_IsLess)
		{
			strColor = "ff0000";
			strText = TextManager.Get(13045, TextManager.E_TYPE.TEXT).strText;
			_goConfirm.SetActive(true);
			_goYesNo.SetActive(false);
			Text txtConfirm = _goConfirm.transform.FindChild("Text").GetComponent<Text>();
			AppUI.SetText(txtConfirm, TextManager.Get(4, TextManager.E_TYPE.TEXT));
			_goConfirm.GetComponent<Button>().onClick.AddListener(() =>
			{
				OnClickConfirm();
			});
		}
		else
		{
			strText = TextManager.Get(13044, TextManager.E_TYPE.TEXT).strText;
			_goConfirm.SetActive(false);
			_goYesNo.SetActive(true);
			Text txtYes = _goYesNo.transform.FindChild("yes/Text").GetComponent<Text>();
			Text txtNo = _goYesNo.transform.FindChild("no/Text").GetComponent<Text>();
			AppUI.SetText(txtYes, TextManager.Get(9, TextManager.E_TYPE.TEXT));
			AppUI.SetText(txtNo, TextManager.Get(10, TextManager.E_TYPE.TEXT));
			_goYesNo.transform.FindChild("yes").GetComponent<Button>().onClick.AddListener(() =>
			{
				OnClickYes(stUnit);
			});
			_goYesNo.transform.FindChild("no").GetComponent<Button>().onClick.AddListener(() =>
			{
				OnClickNo();
			});
		}
		AppUI.SetText(_txtLessOrEnough, string.Format("<color=\"#{0}\">{1}</color>", strColor, strText));
	}

	public void OnClickConfirm()
	{
		App.sceneManager.BackScene();
	}

	public void OnClickYes( Defines.STUnitData stUnit)
	{
		// 강화 패킷 
		App.sceneManager.BackScene(true, stUnit);
	}
	
	public void OnClickNo()
	{
		App.sceneManager.BackScene(false);
	}
}
