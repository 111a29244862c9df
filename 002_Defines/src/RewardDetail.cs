/*
 * Slides in a panel showing a mission's first-clear reward on top and its S-rank reward below,
 * each with a mark when earned. PreStart reads the mode, both rewards and the earned data from its
 * parameters, then fills icons, names and counts. It then places the frame at x 853 and tweens it
 * to 278. OnPreDestroy tweens it back out and leaves removal to the tween's completion message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RewardDetail : NUIGameScene
{
	public Image _imgTopBox;
	public Image _imgTopIcon;
	public Image _imgTopGet;
	public Text _txtTopTitle;
	public Text _txtTopName;
	public Text _txtTopCount;

	public Image _imgBottomBox;
	public Image _imgBottomIcon;
	public Image _imgBottomGet;
	public Text _txtBottomTitle;
	public Text _txtBottomName;
	public Text _txtBottomCount;

	public GameObject _goFrame;

	/// <summary>
	/// Count prefix text, fetched once and shared by every instance.
	/// </summary>
	private static string _strX = null;

	public override bool OnPreDestroy()
	{
		// Returns false and lets the slide-out run first. The OnDestroy message is sent when the
		// tween completes.
		TweenOut();
		return false;
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		EpisodeData.STReward stRewardFirst = null;
		EpisodeData.STReward stRewardSRank = null;

		bool bGetReward = true;
		int iGetCnt = 0;
		Defines.E_MISSION_REWARD eType = Defines.E_MISSION_REWARD.NORMAL;
		List<byte> listData = null;

		if(null != aoParam)
		{
			// Parameters are: the mode, the first reward, the S-rank reward, then an int count for
			// NORMAL or a byte list for ALL.
			eType = (Defines.E_MISSION_REWARD)(int)aoParam[0];

			stRewardFirst = (EpisodeData.STReward)aoParam[1];
			stRewardSRank = (EpisodeData.STReward)aoParam[2];

			switch(eType)
			{
				case Defines.E_MISSION_REWARD.NORMAL:
				{
					iGetCnt = (int)aoParam[3];
					break;
				}

				case Defines.E_MISSION_REWARD.ALL:
				{
					listData = (List<byte>)aoParam[3];

					// For ALL, the bytes are summed into iGetCnt, and any zero byte clears
					// bGetReward. Example: {5, 5, 5} gives 15 with bGetReward true, while {5, 0,
					// 5} gives 10 with it false.
					for(var i = 0; i < listData.Count; ++i)
					{
						iGetCnt += listData[i];

						if(listData[i] == 0 && true == bGetReward)
						{
							bGetReward = false;
						}

						Debug.LogMagenta(i + "   " + iGetCnt);
					}

					break;
				}
			}
		}

		if(null == _strX)
		{
			_strX = TextManager.Get(20, TextManager.E_TYPE.TEXT).strText;
		}

		AppUI.SetItemImage(_imgTopIcon, (Defines.E_OBJECT_KIND)stRewardFirst.iKind, stRewardFirst.iId, true, stRewardFirst.iObjectParam);
		AppUI.SetItemText(_txtTopName, (Defines.E_OBJECT_KIND)stRewardFirst.iKind, stRewardFirst.iId);

		// A count of zero or less leaves the count text as it is.
		if(0 < stRewardFirst.iCount)
		{
			AppUI.SetText(_txtTopCount, _strX + stRewardFirst.iCount, -1);
		}

		switch(eType)
		{
			case Defines.E_MISSION_REWARD.NORMAL:
			{
				AppUI.SetColor(_imgBottomBox, Color.yellow);
				AppUI.SetText(_txtTopTitle, TextManager.Get(4012, TextManager.E_TYPE.TEXT));
				AppUI.SetText(_txtBottomTitle, TextManager.Get(4014, TextManager.E_TYPE.TEXT));

				// In NORMAL mode the top mark needs any count above zero, and the bottom mark
				// needs exactly 5.
				if(0 < iGetCnt)
				{
					_imgTopGet.enabled = true;
				}
				else
				{
					_imgTopGet.enabled = false;
				}

				if(5 == iGetCnt)
				{
					_imgBottomGet.enabled = true;
				}
				else
				{
					_imgBottomGet.enabled = false;
				}
				break;
			}

			case Defines.E_MISSION_REWARD.ALL:
			{
				AppUI.SetImage(_imgTopBox, "img/mission/crown");
				AppUI.SetSizeDelta(_imgTopBox.rectTransform, 40.0f, 40.0f);
				AppUI.SetImage(_imgBottomBox, "img/mission/crown");
				AppUI.SetSizeDelta(_imgBottomBox.rectTransform, 40.0f, 40.0f);
				AppUI.SetText(_txtTopTitle, TextManager.Get(4013, TextManager.E_TYPE.TEXT));
				AppUI.SetText(_txtBottomTitle, TextManager.Get(4015, TextManager.E_TYPE.TEXT));

				// In ALL mode the top mark needs every byte to be nonzero, and the bottom mark
				// needs a sum of exactly 15.
				_imgTopGet.enabled = bGetReward;

				if(15 == iGetCnt)
				{
					_imgBottomGet.enabled = true;
				}
				else
				{
					_imgBottomGet.enabled = false;
				}

				break;
			}
		}

		AppUI.SetItemImage(_imgBottomIcon, (Defines.E_OBJECT_KIND)stRewardSRank.iKind, stRewardSRank.iId);
		AppUI.SetItemText(_txtBottomName, (Defines.E_OBJECT_KIND)stRewardSRank.iKind, stRewardSRank.iId);

		if(0 < stRewardSRank.iCount)
		{
			AppUI.SetText(_txtBottomCount, _strX + stRewardSRank.iCount, -1);
		}

		// The frame starts off to the side at x 853 before TweenIn moves it into view.
		AppUI.SetAnchoredPos(_goFrame.GetComponent<RectTransform>(), 853.0f);

		TweenIn();
	}

	private void TweenIn()
	{
		iTween.MoveTo(_goFrame, iTween.Hash("x", 278.0f, "time", TWEEN_TIME));
	}

	private void TweenOut()
	{
		iTween.MoveTo(_goFrame, iTween.Hash("x", 853.0f, "time", TWEEN_TIME, "oncompletetarget", gameObject, "oncomplete", "OnDestroy"));
	}
}
