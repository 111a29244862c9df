/*
 * Slides in a panel for one mission reward, with its title, colours, crown frame and earned mark
 * set by the mode passed in. PreStart reads the mode, the reward and either a count or a byte
 * list. It then styles the bottom panel for the mode, fills icon, name and count, and tweens the
 * frame from x 853 to 278. OnPreDestroy slides the frame back out and leaves removal to the
 * tween's completion message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RewardDetailSingle : NUIGameScene
{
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
		// Returns false and slides the frame out first. The OnDestroy message is sent when the
		// tween completes.
		TweenOut();
		return false;
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);

		EpisodeData.STReward stReward = null;

		bool bGetReward = true;
		int iGetCnt = 0;
		Defines.E_MISSION_REWARD eType = Defines.E_MISSION_REWARD.SINGLE_FIRST;
		List<byte> listData = null;

		if(null != aoParam)
		{
			// Parameters are: the mode, the reward, then an int count for the SINGLE modes or a
			// byte list for the ALL modes.
			eType = (Defines.E_MISSION_REWARD)(int)aoParam[0];

			switch(eType)
			{
				case Defines.E_MISSION_REWARD.SINGLE_FIRST:
				case Defines.E_MISSION_REWARD.SINGLE_SRANK:
				{
					stReward = (EpisodeData.STReward)aoParam[1];
					iGetCnt = (int)aoParam[2];
					break;
				}

				case Defines.E_MISSION_REWARD.ALL_FIRST:
				case Defines.E_MISSION_REWARD.ALL_SRANK:
				{
					stReward = (EpisodeData.STReward)aoParam[1];
					listData = (List<byte>)aoParam[2];

					// Stops at the first zero byte. bGetReward stays true only when every byte is
					// nonzero, which includes an empty list.
					for(int i = 0; i < listData.Count; i++)
					{
						if(listData[i] == 0)
						{
							bGetReward = false;
							break;
						}
					}

					break;
				}
			}
		}

		if(null == _strX)
		{
			_strX = TextManager.Get(20, TextManager.E_TYPE.TEXT).strText;
		}

		switch(eType)
		{
			case Defines.E_MISSION_REWARD.SINGLE_FIRST:
			{
				AppUI.SetText(_txtBottomTitle, TextManager.Get(4012, TextManager.E_TYPE.TEXT));
				AppUI.SetColor(_txtBottomTitle, Color.white);

				// SINGLE_FIRST shows the mark for any count above zero, while SINGLE_SRANK shows
				// it only for exactly 5.
				if(0 < iGetCnt)
				{
					_imgBottomGet.enabled = true;
				}
				else
				{
					_imgBottomGet.enabled = false;
				}
				break;
			}

			case Defines.E_MISSION_REWARD.SINGLE_SRANK:
			{
				AppUI.SetText(_txtBottomTitle, TextManager.Get(4014, TextManager.E_TYPE.TEXT));
				AppUI.SetColor(_txtBottomTitle, Color.yellow);
				AppUI.SetColor(_imgBottomBox, Color.yellow);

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

			// The ALL modes replace the box with the crown image at 40 by 40 and take the mark
			// from bGetReward.
			case Defines.E_MISSION_REWARD.ALL_FIRST:
			{
				AppUI.SetText(_txtBottomTitle, TextManager.Get(4013, TextManager.E_TYPE.TEXT));
				AppUI.SetColor(_txtBottomTitle, Color.white);
				AppUI.SetColor(_imgBottomBox, Color.yellow);
				AppUI.SetImage(_imgBottomBox, "img/mission/crown");
				AppUI.SetSizeDelta(_imgBottomBox.rectTransform, 40.0f, 40.0f);
				_imgBottomGet.enabled = bGetReward;
				break;
			}

			case Defines.E_MISSION_REWARD.ALL_SRANK:
			{
				AppUI.SetText(_txtBottomTitle, TextManager.Get(4015, TextManager.E_TYPE.TEXT));
				AppUI.SetColor(_txtBottomTitle, Color.yellow);
				AppUI.SetColor(_imgBottomBox, Color.yellow);
				AppUI.SetImage(_imgBottomBox, "img/mission/crown");
				AppUI.SetSizeDelta(_imgBottomBox.rectTransform, 40.0f, 40.0f);
				_imgBottomGet.enabled = bGetReward;
				break;
			}
		}

		AppUI.SetItemImage(_imgBottomIcon, (Defines.E_OBJECT_KIND)stReward.iKind, stReward.iId);
		AppUI.SetItemText(_txtBottomName, (Defines.E_OBJECT_KIND)stReward.iKind, stReward.iId);

		// A count of zero or less leaves the count text as it is.
		if(0 < stReward.iCount)
		{
			AppUI.SetText(_txtBottomCount, _strX + stReward.iCount, -1);
		}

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
