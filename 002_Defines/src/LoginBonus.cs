using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Daily login bonus popup (Prefab/Scene/LoginBonus/LoginBonus), opened by SBase with the
/// GetLoginBonusRes. It shows the consecutive login count, today's and tomorrow's rewards and the
/// consecutive-login reward. Confirm opens the event login bonus when the response carries event
/// rewards, and closes back to SBase once that is done.
/// </summary>
public class LoginBonus : NUIPopupScene
{
	public static LoginBonus _this { get; protected set; }

	public Text _txtConsecutiveCount;
	public Text _txtTotalCount;

	public Image[] _imgTodayIcon;
	public Text[] _txtToday;
	public Image[] _imgTomorrowIcon;
	public Text[] _txtTomorrow;
	public Image _imgConsecutiveIcon;
	public Text _txtConsecutive;

	private GetLoginBonusRes _res;

	protected override void Awake()
	{
		_this = this;
		base.Awake();
	}

	/// <summary>
	/// aoParam[0] is the GetLoginBonusRes the base screen received.
	/// </summary>
	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		_res = (GetLoginBonusRes)aoParam[0];

		AppUI.SetText(_txtConsecutiveCount, _res.ConsecutiveLoginCount.ToString());
		AppUI.SetText(_txtTotalCount, _res.ConsecutiveLoginTotalCount.ToString());

		SetRewards(_res.TodayRewards, _imgTodayIcon, _txtToday);
		SetRewards(_res.TomorrowRewards, _imgTomorrowIcon, _txtTomorrow);

		if (null != _res.ConsecutiveLoginData && 0 < _res.ConsecutiveLoginData.ObjectCount)
			SetReward(_res.ConsecutiveLoginData, _imgConsecutiveIcon, _txtConsecutive);
		else
			AppUI.SetText(_txtConsecutive, string.Empty);

		Loading.HideSpin(false);
	}

	/// <summary>
	/// Fills the slots in order; slots past the end of the list are cleared.
	/// </summary>
	private void SetRewards(List<LoginRewardData> listReward, Image[] aimgIcon, Text[] atxt)
	{
		int iCount = (null != listReward) ? listReward.Count : 0;
		for (int i = 0; i < atxt.Length; ++i)
		{
			if (i < iCount)
				SetReward(listReward[i], aimgIcon[i], atxt[i]);
			else
				AppUI.SetText(atxt[i], string.Empty);
		}
	}

	/// <summary>
	/// Shows the icon and "name (text 20) count", as the reward popups do.
	/// </summary>
	private void SetReward(LoginRewardData reward, Image imgIcon, Text txt)
	{
		Defines.E_OBJECT_KIND eKind = (Defines.E_OBJECT_KIND)reward.ObjectKind;
		switch (eKind)
		{
			case Defines.E_OBJECT_KIND.UNIT:
				AppUI.SetItemImage(imgIcon, eKind, TeamDatabase.GetUnit(reward.ObjectId).iImgId);
				break;
			case Defines.E_OBJECT_KIND.PARTS:
				AppUI.SetItemImage(imgIcon, eKind, reward.ObjectId + string.Format("_{0}", reward.ObjectParam));
				break;
			default:
				AppUI.SetItemImage(imgIcon, eKind, reward.ObjectId);
				break;
		}

		string strName;
		SharedData.GetObjectName(eKind, reward.ObjectId, out strName);
		AppUI.SetText(txt, string.Format("{0} {1} {2}", strName, TextManager.Get(20, TextManager.E_TYPE.TEXT).strText, reward.ObjectCount));
	}

	public void OnClickConfirm()
	{
		if (null != _res && null != _res.EventRewardList && 0 < _res.EventRewardList.Count)
			App.sceneManager.AddSubScene(gameObject, "LoginBonus/EventLoginBonus", true, false, _res.EventRewardList);
		else
			App.sceneManager.BackScene();
	}

	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);

		// The event bonus closes first; the daily bonus then closes back to the base screen.
		if ("EventLoginBonus" == strLastScene)
			App.sceneManager.BackScene();
	}

	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		OnClickConfirm();
	}
}
