/// <summary>
/// Shows a panel listing one tank's buffs and debuffs, each with its remaining time or count. The
/// panel is sized to its text and placed in a slot chosen by the tank's id. SetBuffinfo works as a
/// toggle: passing the tank already shown clears it and hides the panel, and passing any other tank
/// shows the panel and fills it at once. While a tank is set, Update rebuilds the text every frame
/// and clears the tank once its buff group reports no buff or debuff icons. __updateBuffinfo walks
/// the tank's effect list from last index to first, splits the entries into two text blocks, then
/// resizes and positions the frame and both text rects.
/// </summary>
public class BattleBuffInfo : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Set only through SetBuffinfo; while it is null, Update does nothing.
	/// </summary>
	protected Tank _tank;
	public UnityEngine.RectTransform _rtBuffFrame;
	public UnityEngine.UI.Text _buffText;
	public UnityEngine.RectTransform _rtBuffText;
	public UnityEngine.UI.Text _deBuffText;
	public UnityEngine.RectTransform _rtDebuffText;
	public UnityEngine.UI.Image _imgBG;

	/// <summary>
	/// Y positions of the frame for each tank id, filled in Awake for ids 0 to 4, so a shown tank's
	/// id must be in that range.
	/// </summary>
	protected float[] _fBufoInfoPosX;

	/// <summary>
	/// Only switches rendering of the background and both texts; sizes, positions and the
	/// gameObject's active state stay as they are.
	/// </summary>
	public void SetShowOnOff(bool bIsShow)
	{
		_imgBG.enabled = bIsShow;
		_buffText.enabled = bIsShow;
		_deBuffText.enabled = bIsShow;
		return;
	}

	public bool IsActive()
	{
		return base.gameObject.activeSelf;
	}

	public void SetTurnOnOff(bool bOn)
	{
		// A zero scale hides the frame while keeping its last computed size and position.
		_rtBuffFrame.localScale = bOn ? UnityEngine.Vector3.one : UnityEngine.Vector3.zero;
		_rtBuffText.gameObject.SetActive(bOn);
		_rtDebuffText.gameObject.SetActive(bOn);
		return;
	}

	protected void __updateBuffinfo()
	{
		int nMaxLine_Buff_DeBuff = 35;
		int buffCount = 0;
		int debuffCount = 0;
		
		System.String buffInfo = System.String.Empty;
		System.String debuffInfo = System.String.Empty;

		bool bIsShow = false;

		System.Collections.Generic.List<SkillPerk.SkillPerkEff> list = _tank._tankBuffGroup.GetBufffSkillPerkList_Player();
		int i = list.Count - 1;
		while (i >= 0)
		{
			// Checked before each entry, so the loop stops once more than 35 lines exist, which
			// allows at most 36 entries.
			if(buffCount + debuffCount > nMaxLine_Buff_DeBuff)
			{
				break;
			}

			// An entry goes to the buff text only when it has skill data whose categories the buff
			// group treats as a buff icon; entries without skill data always go to the debuff
			// text.
			bIsShow = (list[i].skillData == null) ? false : _tank._tankBuffGroup.IsBuffIcon(list[i].skillData.eCategory1, list[i].skillData.eCategory2);
			if (bIsShow == true)
			{
				// The newline is added only between lines, so neither text ends with one.
				if (buffCount >= 1)
				{
					buffInfo += "\n";
				}

				TextManager.BuffDebuffTextData textData = TextManager.GetBuffText(list[i].skillData.iId);
				
				// Type 1 appends the remaining time (life minus age, floored at 0 and truncated to
				// int) using text 5019 as the format; type 2 appends the current count using text
				// 5020; any other type shows the text alone.
				if(textData.iType == 1)
				{
					buffInfo += textData.strText;
					float fValue = list[i].fCurLife - list[i].fCurAge;
					fValue = UnityEngine.Mathf.Max(fValue, 0f);
					
					string strTemp = TextManager.Get(5019, TextManager.E_TYPE.TEXT).strText;
					buffInfo += System.String.Format(strTemp, (int)fValue);
				}
				else
				{
					if(textData.iType == 2)
					{
						int nValue = list[i].iCurCount;
						nValue = UnityEngine.Mathf.Max(nValue, 0);
						
						string strTemp = TextManager.Get(5020, TextManager.E_TYPE.TEXT).strText;
						buffInfo += System.String.Format(strTemp, nValue);
					}
					else
					{
						buffInfo += textData.strText;
					}
				}

				++buffCount;
			}
			else
			{
				if (debuffCount >= 1)
				{
					debuffInfo += "\n";
				}

				TextManager.BuffDebuffTextData TextData = null;
				if (list[i].skillData == null)
				{
					// For entries without skill data, iValue1 picks both the text and the timer: 0
					// is leg, 1 is top and 2 is weapon broken time; any other value leaves the
					// time at 0.
					TextData = TextManager.GetBuffText(list[i].iValue1);
					// Setting the type to 1 makes these entries always show a remaining time.
					TextData.iType = 1;

					if(TextData.iType == 1)
					{
						debuffInfo += TextData.strText;
						float fValue = 0f;

						if (list[i].iValue1 == 0)
						{
							fValue = _tank.GetLegBrokenTime();
						}
						else
						{
							if (list[i].iValue1 == 1)
							{
								fValue = _tank.GetTopBrokenTime();
							}
							else
							{
								if (list[i].iValue1 == 2)
								{
									fValue = _tank.GetWeaponBrokenTime();
								}
							}
						}
						fValue = UnityEngine.Mathf.Max(fValue, 0f);

						string strTemp = TextManager.Get(5019, TextManager.E_TYPE.TEXT).strText;
						debuffInfo += System.String.Format(strTemp, (int)fValue);
					}
					else
					{
						debuffInfo += TextData.strText;
					}
				}
				else
				{
					TextData = TextManager.GetBuffText(list[i].skillData.iId);
					if (TextData.iType == 1)
					{
						debuffInfo += TextData.strText;
						float fValue = list[i].fCurLife - list[i].fCurAge;
						fValue = UnityEngine.Mathf.Max(fValue, 0f);

						string strTemp = TextManager.Get(5019, TextManager.E_TYPE.TEXT).strText;
						debuffInfo += System.String.Format(strTemp, (int)fValue);
					}
					else
					{
						if (TextData.iType == 2)
						{
							int nValue = list[i].iCurCount;
							nValue = UnityEngine.Mathf.Max(nValue, 0);

							string strTemp = TextManager.Get(5020, TextManager.E_TYPE.TEXT).strText;
							debuffInfo += System.String.Format(strTemp, nValue);
						}
						else
						{
							debuffInfo += TextData.strText;
						}
					}
				}
				
				++debuffCount;
			}

			--i;
		}
		
		_buffText.text = buffInfo;
		_deBuffText.text = debuffInfo;

		float fMaxWidth = 700f;
		float fHeight_BuffValue;
		if (_buffText.text.Length != 0)
		{
			// Each line counts as 22 units high, so 3 buffs give a block 66 high.
			fHeight_BuffValue = (float)(buffCount * 22);
		}
		else
		{
			fHeight_BuffValue = 0f;
		}

		float fHeight_DebuffValue;
		if (_deBuffText.text.Length != 0)
		{
			fHeight_DebuffValue = (float)(debuffCount * 22);
		}
		else
		{
			fHeight_DebuffValue = 0f;
		}

		// The wider text sets the width, capped at 700; the frame adds 8 to the width and 4.5 to
		// the combined height of both blocks.
		float fWidth_Max_Value = System.Math.Max(_buffText.preferredWidth, _deBuffText.preferredWidth);
		float fHeight = fHeight_BuffValue + fHeight_DebuffValue;

		fWidth_Max_Value = UnityEngine.Mathf.Min(fMaxWidth, fWidth_Max_Value);

		UnityEngine.Vector2 varVec = UnityEngine.Vector2.zero;
		varVec.x = fWidth_Max_Value + 8f;
		varVec.y = fHeight + 4.5f;
		_rtBuffFrame.sizeDelta = varVec;

		varVec.x = fWidth_Max_Value;
		varVec.y = fHeight_BuffValue;
		_rtBuffText.sizeDelta = varVec;

		varVec.y = fHeight_DebuffValue;
		_rtDebuffText.sizeDelta = varVec;

		UnityEngine.Vector3 pos = _rtBuffFrame.localPosition;
		// If the frame's bottom would fall below -310, it is pushed up to end exactly there. For
		// example, slot y -198 with frame height 150 gives a bottom of -348, so y becomes -160.
		pos.y = _fBufoInfoPosX[_tank._iTankId];
		float fBottom = pos.y - _rtBuffFrame.sizeDelta.y;
		if(fBottom < -310f)
		{
			pos.y += -310f - fBottom;
		}
		_rtBuffFrame.localPosition = pos;
		
		// The debuff text sits directly under the buff block, at the buff text's x and offset by
		// the buff height.
		pos = _rtBuffText.localPosition;
		pos.y -= fHeight_BuffValue;
		_rtDebuffText.localPosition = pos;

		return;
	}

	public void SetBuffinfo(Tank tank)
	{
		// Passing the tank already shown clears it, and so does passing null.
		_tank = ((_tank != tank) ? tank : null);

		if(_tank == null)
		{
			base.gameObject.SetActive(false);
		}
		else
		{
			base.gameObject.SetActive(true);
			__updateBuffinfo();
		}
		return;
	}

	public void OnClickBuffInfo()
	{
		SetBuffinfo(null);
		return;
	}

	private void Awake()
	{
		_fBufoInfoPosX = new float[5];
		// Slots step down by about 117, from 269 for id 0 to -198 for id 4.
		_fBufoInfoPosX[4] = -198f;
		_fBufoInfoPosX[3] = -81f;
		_fBufoInfoPosX[2] = 36f;
		_fBufoInfoPosX[1] = 153f;
		_fBufoInfoPosX[0] = 269f;
		return;
	}

	private void Update()
	{
		if(_tank == null)
		{
			return;
		}
		
		// Clearing here hides the panel as soon as the last icon-worthy effect ends.
		if(_tank._tankBuffGroup.HasBuffDebuffIcon() == false)
		{
			SetBuffinfo(null);
			return;
		}

		__updateBuffinfo();

		return;
	}
}
