/*
 * Builds a parts-detail panel for a tank weapon, top, leg or set. Init starts a coroutine that
 * collects the part's extra skill ids from TeamDatabase and grows a background image by one
 * 60-unit row per stat row and per skill. It then instantiates a divider and a DetailText row for
 * each of those rows. Each stat row gets its label from TextManager and its value from SetData,
 * which reads the part (or, for a set, its weapon and top) and writes text, grade stars or
 * search-type icons. When the SPartsDetail scene object exists, the panel also sizes and places
 * its scroll content. A drag handler records whether the last drag was mostly horizontal, and the
 * press and release handlers use that state to show or hide a row's skill info.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class letterbox : MonoBehaviour
{
	private const int MAX_WEAPON_CELL = 7;
	private const int MAX_TOP_CELL = 9;
	private const int MAX_LEG_CELL = 6;
	private const int MAX_SET_CELL = 9;

	/// <summary>
	/// Stat kinds passed to SetData. For WEAPON, TOP and LEG the first six rows cast the row index
	/// straight to this enum, so the order NAME..SIZE has to match the row order that coInit lays
	/// out.
	/// </summary>
	private enum E_DATA_TYPE
	{
		NAME = 0,
		KINDS,
		CATEGORY,
		RARITY,
		GRADE,
		SIZE,
		BULLETRESIST,
		BEAMRESIST,
		SEARCHTYPE,
		BULLETTYPE,
	}

	public enum E_SCROLLSTATE
	{
		MOVING = 0,
		STOP,
	}

	/// <summary>
	/// Starts as MOVING and is changed only by OnDragScroll. OnPointerDown and OnPointerUp act only
	/// when it is STOP, so a press does nothing until a mostly horizontal drag has been seen.
	/// </summary>
	public E_SCROLLSTATE _eScrollState = E_SCROLLSTATE.MOVING;


	/// <summary>
	/// Background image whose sizeDelta coInit grows. Its local position and height are the
	/// reference for the solid bars and for every row's y.
	/// </summary>
	public Image _imgLetter1px;
	public Image _imgUpperSolid;
	public Image _imgDownSolid;

	/// <summary>
	/// Set first thing in coInit. SetData switches on this field rather than taking the type as an
	/// argument, so SetData only gives the right rows after Init has run.
	/// </summary>
	private Defines.E_PARTS_TYPE _eType;

	/// <summary>
	/// Set to true at the end of coInit. coInit has no yield before that line, and StartCoroutine
	/// runs a coroutine up to its first yield, so the flag is already true when Init returns.
	/// </summary>
	[HideInInspector]
	public bool _bPositionSetComplete = false;

	/// <summary>
	/// Extra skill ids gathered by coInit, with -1 slots left out. Init does not clear the list, so
	/// a second Init on the same object appends to the ids already held.
	/// </summary>
	List<int> _listAddSkills = new List<int>();

	void SetBackGround()
	{

	}
	void SetDivideLine()
	{
		
	}

	/// <summary>
	/// Entry point. The part id is read as a weapon, top, leg or set id depending on eType.
	/// </summary>
	public void Init(Defines.E_PARTS_TYPE eType, int iPartsId)
	{
		StartCoroutine(coInit(eType, iPartsId));
	}

	/// <summary>
	/// Does all layout in one pass. It collects skills, sizes the background and bars, sets up the
	/// shared scroll view, then creates and fills each row in order. Its only yield is at the end.
	/// </summary>
	IEnumerator coInit(Defines.E_PARTS_TYPE eType, int iPartsId)
	{
		_eType = eType;
		RectTransform rtLetter1px = _imgLetter1px.rectTransform;

		GameObject goDivide = (GameObject)Resources.Load("Prefab/Scene/SPartsDetail/Divide");
		GameObject goDetailText = (GameObject)Resources.Load("Prefab/Scene/SPartsDetail/DetailText");

		int iButtonCount = 0;

		// Gives each type its fixed count of stat rows: 7 for weapon, 9 for top, 6 for leg, 9 for
		// set. It also appends every skill id that is not -1. A set gathers the skills of its
		// weapon, top and leg in that order.
		switch (eType)
		{
			case Defines.E_PARTS_TYPE.WEAPON:
				TankWeaponData.Param tempWeapon = TeamDatabase.GetTankWeaponData(iPartsId);
				int tempLen = tempWeapon.aiAddSkills.Length;
				for (int i = 0; i < tempLen; i++)
				{
					if (tempWeapon.aiAddSkills[i] != -1)
					{
						_listAddSkills.Add(tempWeapon.aiAddSkills[i]);
					}
				}
				iButtonCount = 7;
				break;
			case Defines.E_PARTS_TYPE.TOP:
				TankTopData.Param tempTop = TeamDatabase.GetTankTopData(iPartsId);
				tempLen = tempTop.aiAddSkills.Length;
				for (int i = 0; i < tempLen; i++)
				{
					if (tempTop.aiAddSkills[i] != -1)
					{
						_listAddSkills.Add(tempTop.aiAddSkills[i]);
					}
				}
				iButtonCount = 9;
				break;
			case Defines.E_PARTS_TYPE.LEG:
				TankLegData.Param tempLeg = TeamDatabase.GetTankLegData(iPartsId);
				int tempLen2 = tempLeg.aiAddSkills.Length;
				for (int i = 0; i < tempLen2; i++)
				{
					if (tempLeg.aiAddSkills[i] != -1)
					{
						_listAddSkills.Add(tempLeg.aiAddSkills[i]);
					}
				}
				iButtonCount = 6;
				break;
			case Defines.E_PARTS_TYPE.SET:
				iButtonCount = 9;
				int iWeaponId = 0;
				int iTopId = 0;
				int iLegId = 0;
				// Fills the three ids through ref parameters from the set id. They start at 0 and
				// are used unchanged if the call does not write them.
				TeamDatabase.GetTankPartsID_From_Set(ref iWeaponId, ref iTopId, ref iLegId, iPartsId);
				TankWeaponData.Param tempWeapon2 = TeamDatabase.GetTankWeaponData(iWeaponId);
				TankTopData.Param tempTop2 = TeamDatabase.GetTankTopData(iTopId);
				TankLegData.Param tempLeg2 = TeamDatabase.GetTankLegData(iLegId);

				int tempLen3 = tempWeapon2.aiAddSkills.Length;
				for (int i = 0; i < tempLen3; i++)
				{
					if(tempWeapon2.aiAddSkills[i] != -1)
					{
						_listAddSkills.Add(tempWeapon2.aiAddSkills[i]);
					}
				}

				tempLen3 = tempTop2.aiAddSkills.Length;
				for (int i = 0; i < tempLen3; i++)
				{
					if (tempTop2.aiAddSkills[i] != -1)
					{
						_listAddSkills.Add(tempTop2.aiAddSkills[i]);
					}
				}

				tempLen3 = tempLeg2.aiAddSkills.Length;
				for (int i = 0; i < tempLen3; i++)
				{
					if (tempLeg2.aiAddSkills[i] != -1)
					{
						_listAddSkills.Add(tempLeg2.aiAddSkills[i]);
					}
				}
				break;
		}

		int iAddSkillCount = _listAddSkills.Count;
		string[] aSkillName = null;
		string[] aSkillDesc = null;
		
		// Total rows = stat rows + skills. For example, a weapon with 2 skills gives 7 + 2 = 9
		// rows.
		iButtonCount += iAddSkillCount;

		int iListAddSkillCnt = _listAddSkills.Count;
		int iSkillLineCounter = 0;
		int iWordCounter = 0;
		int[] aiLineCounter = null;

		// Counts wrapped description lines into aiLineCounter and iSkillLineCounter. iWordCounter
		// is not reset per skill, so it carries on from one description into the next.
		if (iListAddSkillCnt > 0)
		{
			aiLineCounter = new int[iListAddSkillCnt];

			aSkillName = new string[iListAddSkillCnt];
			aSkillDesc = new string[iListAddSkillCnt];

			for(int i = 0; i < iListAddSkillCnt; i++)
			{
				TextManager.UnitSkillTextData textData = TextManager.GetUnitSkillText(_listAddSkills[i]);
				aSkillName[i] = textData.strFullName;
				aSkillDesc[i] = textData.strDesc;

				char[] aDesc = aSkillDesc[i].ToCharArray();
				int iDescLength = aDesc.Length;

				for(int j = 0; j < iDescLength; j++)
				{
					iWordCounter += 1;

					// A line break is counted on a newline or when the running count passes 23,
					// which is every 24th character. The counter then restarts from zero.
					if (aDesc[j] == '\n' || iWordCounter > 23)
					{
						aiLineCounter[i]++;
						iSkillLineCounter++;
						iWordCounter = 0;
					}
				}
			}
		}

		int iBasicLineHeight = 60;

		int iBasicLineCount = iButtonCount;
		// One 60-unit row per button. For example, 9 rows give 540.
		iBasicLineHeight *= iBasicLineCount;
		
		// Grows the background by 160 in width and by the row height. This is added to the size it
		// already has, so each Init grows it further.
		Vector2 vec2Size = rtLetter1px.sizeDelta;
		vec2Size.x += 160;
		vec2Size.y += iBasicLineHeight;
		rtLetter1px.sizeDelta = vec2Size;

		Vector3 vec3UpperSolidPos = _imgUpperSolid.transform.localPosition;
		vec3UpperSolidPos.y = (rtLetter1px.transform.localPosition.y + rtLetter1px.sizeDelta.y) * 0.5f;
		_imgUpperSolid.transform.localPosition = vec3UpperSolidPos;

		Vector3 vec3DownSolidPos = _imgDownSolid.transform.localPosition;
		vec3DownSolidPos.y = (rtLetter1px.transform.localPosition.y - rtLetter1px.sizeDelta.y) * 0.5f;
		_imgDownSolid.transform.localPosition = vec3DownSolidPos;


		Vector3 vec3BasicPos = rtLetter1px.transform.localPosition;
		vec3BasicPos.x = 0.0f;
		vec3BasicPos.y = 0.0f;
		rtLetter1px.transform.localPosition = vec3BasicPos;

		AppUI.SetAnchoredPos(GetComponent<RectTransform>(), -1f, 36);

		if(null != SPartsDetail._this)
		{
			// The scroll content is the row height plus 96. For example, 540 rows make the content
			// 636 tall.
			float fContentHeight = iBasicLineHeight + 96;
			AppUI.SetSizeDelta(SPartsDetail._this._rtContent, float.NaN, fContentHeight);
			
			// Moves the content to a fixed local y per part type. WEAPON and SET share -836. A
			// part type not listed leaves the content where it is.
			switch(eType)
			{
				case Defines.E_PARTS_TYPE.WEAPON:
				case Defines.E_PARTS_TYPE.SET:
					AppUI.SetLocalPosition(SPartsDetail._this._rtContent, float.NaN, -836);
					break;
				case Defines.E_PARTS_TYPE.TOP:
					AppUI.SetLocalPosition(SPartsDetail._this._rtContent, float.NaN, -360);
					break;
				case Defines.E_PARTS_TYPE.LEG:
					AppUI.SetLocalPosition(SPartsDetail._this._rtContent, float.NaN, -174);
					break;
			}

			// A normalized vertical position of 1 shows the top of the content.
			SPartsDetail._this._scrollRect.verticalNormalizedPosition = 1.0f;
		}

		// With fewer than 10 rows, vertical scrolling and the scrollbar are turned off and the
		// ScrollBar child is moved to 309. Nothing here turns them back on for a later, longer
		// panel.
		if (iButtonCount < 10 && null != SPartsDetail._this)
		{
			SPartsDetail._this._scrollRect.vertical = false;
			SPartsDetail._this._scrollRect.verticalScrollbar.enabled = false;
			AppUI.SetLocalPosition(SPartsDetail._this._scrollRect.transform.FindChild("ScrollBar"), 309);
		}

		// Recovers the row count from the height (540 / 60 = 9), so it equals iButtonCount.
		int iSize = iBasicLineHeight / 60;
		int iSkillIdx = 0;
		GameObject goDivideTemp = null;
	
		for (int i = 0; i < iSize; i++)
		{
			// A divider goes after every row except the last, so n rows get n - 1 dividers.
			if(i != (iSize - 1))
			{
				goDivideTemp = Divide.InstantiatePrefab(goDivide, this.transform, i, rtLetter1px);
			}
			
			GameObject goText = DetailText.InitiatePrefab(goDetailText, this.gameObject);
			goText.name = "DetailText";
			goText.transform.SetParent(this.transform);

			Vector3 vec3TextPos = goText.transform.localPosition;
			vec3TextPos.x = rtLetter1px.transform.localPosition.x - 189f;
			// Row i sits 60 * (i + 1) below the top edge of the background, then 10 lower. With
			// background y 0 and height 540, row 0 is at 200 and row 1 at 140.
			vec3TextPos.y = (rtLetter1px.transform.localPosition.y - (60 * (i + 1))) + (rtLetter1px.sizeDelta.y * 0.5f) - 10f;
			goText.transform.localPosition = vec3TextPos;

			Text text = goText.GetComponent<Text>();
			RawImage imgStar = goText.transform.FindChild("star").GetComponent<RawImage>();
			Text txtData = goText.transform.FindChild("data").GetComponent<Text>();
			// Shifts the value text 122 to the right of its prefab position before SetData may
			// place it again.
			AppUI.SetLocalPosition(txtData.rectTransform, txtData.transform.localPosition.x + 122);

			switch (_eType)
			{
				case Defines.E_PARTS_TYPE.WEAPON:
					// Row 4 is the GRADE row, and the star strip is shown only there. SET does the
					// same check inside its stat branch.
					if (i == 4)
					{
						imgStar.gameObject.SetActive(true);
					}

					AppUI.SetText(text, TextManager.Get(26001 + i));//이름 설명...순서대로 26001 ~26007

					// Row 6 shows BULLETTYPE, while rows 0-5 map to NAME..SIZE through the cast.
					// The i < 7 test therefore catches only rows 0-5, and rows 7 and up are
					// skills.
					if (i == 6)
					{
						SetData(iPartsId, txtData, imgStar, E_DATA_TYPE.BULLETTYPE);
					}
					else if(i < 7)
					{
						goText.GetComponent<DetailText>().SetSkillText(false);
						SetData(iPartsId, txtData, imgStar, (E_DATA_TYPE)i);
					}
					else
					{
						// A skill row is labelled with text 47200 formatted with a 1-based skill
						// number. It shows the skill name in a resized, moved value box and the
						// description in the detail object.
						goText.GetComponent<DetailText>().SetSkillText(true);
						goText.GetComponent<DetailText>()._goDetail.SetActive(true);
						goText.GetComponent<DetailText>().SetText(aSkillDesc[iSkillIdx]);
						AppUI.SetText(text, string.Format(TextManager.Get(47200).strText, iSkillIdx + 1));
						AppUI.SetSizeDelta(txtData.rectTransform, 366.21f, 46.8f);
						AppUI.SetLocalPosition(txtData.transform, 269.8f, 62.8f);
						AppUI.SetText(txtData, aSkillName[iSkillIdx]);

						// The index advances only while a later skill exists. If there are more
						// skill rows than skills, the last skill repeats. Normally each skill
						// appears once, because the skill rows were counted from the list.
						if(_listAddSkills.Count - 1 >= iSkillIdx + 1)
						{
							iSkillIdx += 1;
						}
					}

					break;
				case Defines.E_PARTS_TYPE.TOP:
					if (i == 4)
					{
						imgStar.gameObject.SetActive(true);
					}
					if (i < 9)
					{
						goText.GetComponent<DetailText>().SetSkillText(false);
						// For rows 6-8 the label id skips one, giving 26008-26010. The data types
						// are BULLETRESIST, BEAMRESIST and SEARCHTYPE. The row GameObject is
						// passed so that SEARCHTYPE can reach its icons.
						if (i >= 6)//size부터는 순서가 다음으로 넘어감.
						{
							AppUI.SetText(text, TextManager.Get(26001 + (i + 1)));
							SetData(iPartsId, txtData, imgStar, (E_DATA_TYPE)i, goText);
						}
						else
						{
							AppUI.SetText(text, TextManager.Get(26001 + i));//이름 설명...순서대로 26001 ~26007
							SetData(iPartsId, txtData, imgStar, (E_DATA_TYPE)i, goText);
						}

					}
					else
					{
						goText.GetComponent<DetailText>().SetSkillText(true);
						goText.GetComponent<DetailText>()._goDetail.SetActive(true);
						goText.GetComponent<DetailText>().SetText(aSkillDesc[iSkillIdx]);
						AppUI.SetText(text, string.Format(TextManager.Get(47200).strText, iSkillIdx + 1));
						AppUI.SetSizeDelta(txtData.rectTransform, 366.21f, 46.8f);
						AppUI.SetLocalPosition(txtData.transform, 269.8f, 62.8f);
						AppUI.SetText(txtData, aSkillName[iSkillIdx]);

						if (_listAddSkills.Count - 1 >= iSkillIdx + 1)
						{
							iSkillIdx += 1;
						}
					}

					break;
				case Defines.E_PARTS_TYPE.LEG:
					if (i == 4)
					{
						imgStar.gameObject.SetActive(true);
					}

					// Legs have only the six rows NAME..SIZE before their skills.
					if (i < 6)
					{
						goText.GetComponent<DetailText>().SetSkillText(false);
						AppUI.SetText(text, TextManager.Get(26001 + i));//이름 설명...순서대로 26001 ~26007
						SetData(iPartsId, txtData, imgStar, (E_DATA_TYPE)i);
					}
					else
					{
						goText.GetComponent<DetailText>().SetSkillText(true);
						goText.GetComponent<DetailText>()._goDetail.SetActive(true);
						goText.GetComponent<DetailText>().SetText(aSkillDesc[iSkillIdx]);
						AppUI.SetText(text, string.Format(TextManager.Get(47200).strText, iSkillIdx + 1));
						AppUI.SetSizeDelta(txtData.rectTransform, 366.21f, 46.8f);
						AppUI.SetLocalPosition(txtData.transform, 269.8f, 62.8f);
						AppUI.SetText(txtData, aSkillName[iSkillIdx]);

						if (_listAddSkills.Count - 1 >= iSkillIdx + 1)
						{
							iSkillIdx += 1;
						}
					}

					break;
				case Defines.E_PARTS_TYPE.SET:
					if (i < 9)
					{
						goText.GetComponent<DetailText>().SetSkillText(false);
						if (i == 4)
						{
							imgStar.gameObject.SetActive(true);
						}
						// Remaps set rows: 6 becomes BULLETTYPE (9), 7 becomes BULLETRESIST (6)
						// and 8 stays SEARCHTYPE. A set shows no separate BEAMRESIST row, because
						// its BULLETRESIST row shows both resistances.
						int iType = i;

						if(i == 6)
						{
							iType = 9;
						}
						else if(i == 7)
						{
							iType = 6;
						}
						else if (i == 8)
						{
							iType = 8;
						}

						// Rows 7 and 8 use label ids 26055 and 26010. Every other set row uses
						// 26001 + i, so row 6 gets 26007.
						if(i == 7)
						{
							AppUI.SetText(text, TextManager.Get(26055));
						}
						else if(i == 8)
						{
							AppUI.SetText(text, TextManager.Get(26010));
						}
						else
						{
							AppUI.SetText(text, TextManager.Get(26001 + i));//이름 설명...순서대로 26001 ~26007
						}
						
						SetData(iPartsId, txtData, imgStar, (E_DATA_TYPE)iType, goText);
					}
					else
					{
						goText.GetComponent<DetailText>().SetSkillText(true);
						goText.GetComponent<DetailText>()._goDetail.SetActive(true);
						goText.GetComponent<DetailText>().SetText(aSkillDesc[iSkillIdx]);
						AppUI.SetText(text, string.Format(TextManager.Get(47200).strText, iSkillIdx + 1));
						AppUI.SetSizeDelta(txtData.rectTransform, 366.21f, 46.8f);
						AppUI.SetLocalPosition(txtData.transform, 269.8f, 62.8f);
						AppUI.SetText(txtData, aSkillName[iSkillIdx]);

						if (_listAddSkills.Count - 1 >= iSkillIdx + 1)
						{
							iSkillIdx += 1;
						}
					}

					break;
			}
		}

		_bPositionSetComplete = true;

		yield return null;
	}

	/// <summary>
	/// Writes one stat value into a row. It uses the part type from _eType, and the text, image and
	/// optional row object come from the caller. An E_DATA_TYPE that has no case for the current
	/// part type leaves the row unchanged.
	/// </summary>
	void SetData(int iPartsID, Text text, RawImage image, E_DATA_TYPE eDataType, GameObject goParam = null)
	{
		TankWeaponData.Param weapon = null;
		TankTopData.Param top = null;
		TankLegData.Param leg = null;
		TankSetData.Param set = null;

		switch (_eType)
		{
			case Defines.E_PARTS_TYPE.WEAPON:
				weapon = TeamDatabase.GetTankWeaponData(iPartsID);

				switch (eDataType)
				{
					case E_DATA_TYPE.NAME:
						AppUI.SetText(text, weapon.GetName());
						break;
					case E_DATA_TYPE.KINDS:
						AppUI.SetText(text, TextManager.Get(2018));
						break;
					case E_DATA_TYPE.CATEGORY:
						// Genre is 1-based and used as an offset from a base text id. For example,
						// weapon genre 2 gives 31001. Tops start at 33000 and legs at 33005.
						int iWeaponGenre = weapon.iGenre - 1;
						AppUI.SetText(text, TextManager.Get(31000 + iWeaponGenre));
						break;
					case E_DATA_TYPE.RARITY:
						switch (weapon.eRarity)
						{
							case Defines.E_PARTS_RARITY.COMMON:
								AppUI.SetText(text, TextManager.Get(26011));//보통
								break;
							case Defines.E_PARTS_RARITY.RARE:
								AppUI.SetText(text, TextManager.Get(26012));//고급
								break;
							case Defines.E_PARTS_RARITY.HIGH_RARE:
								AppUI.SetText(text, TextManager.Get(26013));//희귀
								break;
							case Defines.E_PARTS_RARITY.UNIQUE:
								AppUI.SetText(text, TextManager.Get(26014));//고유?
								break;
							case Defines.E_PARTS_RARITY.LEGEND:
								AppUI.SetText(text, TextManager.Get(26015));//전설
								break;
							case Defines.E_PARTS_RARITY.HIGHLEGEND:
								AppUI.SetText(text, TextManager.Get(26016));//최고에픽
								break;
						}
						break;
					case E_DATA_TYPE.GRADE:
						// Both the text and the star strip move 5 units left per grade above 1.
						// Grade 3 puts the text at 229 and the stars at 276.
						AppUI.SetLocalPosition(text.transform, 239 - ((weapon.iGrade - 1) * 5));
						AppUI.SetLocalPosition(image.transform, 286 - ((weapon.iGrade - 1) * 5));

						// The text shows text 11, a dot, the develop level and a trailing " / "
						// before the stars.
						AppUI.SetText(text, TextManager.Get(11).strText + "." + weapon.iDevelopLevel + " / ");

						// The clip width is grade * 0.2, so grade 3 shows 0.6 of the strip and
						// grade 5 shows all of it.
						AppUI.SetClip(image, new Vector2(weapon.iGrade * 0.2f, 1.0f));
						break;
					case E_DATA_TYPE.SIZE:
						float fTotalWeight = weapon.fSize;

						// A size from 0.7 up to 0.85 takes text 26052, and from 0.85 up to 1.0
						// takes 26053. Every other value, including values below 0.7, falls to
						// 26054.
						if (fTotalWeight >= 0.7f && fTotalWeight < 0.85f)//소형
						{
							AppUI.SetText(text, TextManager.Get(26052));
						}
						else if (fTotalWeight >= 0.85f && fTotalWeight < 1.0f)//중형
						{
							AppUI.SetText(text, TextManager.Get(26053));
						}
						else//대형
						{
							AppUI.SetText(text, TextManager.Get(26054));
						}

						break;
					case E_DATA_TYPE.BULLETTYPE:
						// The bullet type's integer value is 1-based from 32000. For example,
						// value 1 gives text 32000.
						int iBullType = (int)weapon.bullType;
						AppUI.SetText(text, TextManager.Get(32000 + (iBullType - 1)));
						break;
				}
				break;
			case Defines.E_PARTS_TYPE.TOP:
				top = TeamDatabase.GetTankTopData(iPartsID);

				switch (eDataType)
				{
					case E_DATA_TYPE.NAME:
						AppUI.SetText(text, top.GetName());
						break;
					case E_DATA_TYPE.KINDS:
						AppUI.SetText(text, TextManager.Get(2016));
						break;
					case E_DATA_TYPE.CATEGORY:
						int iTopGenre = top.iGenre - 1;
						AppUI.SetText(text, TextManager.Get(33000 + iTopGenre));
						break;
					case E_DATA_TYPE.RARITY:
						switch (top.eRarity)
						{
							case Defines.E_PARTS_RARITY.COMMON:
								AppUI.SetText(text, TextManager.Get(26011));//보통
								break;
							case Defines.E_PARTS_RARITY.RARE:
								AppUI.SetText(text, TextManager.Get(26012));//고급
								break;
							case Defines.E_PARTS_RARITY.HIGH_RARE:
								AppUI.SetText(text, TextManager.Get(26013));//희귀
								break;
							case Defines.E_PARTS_RARITY.UNIQUE:
								AppUI.SetText(text, TextManager.Get(26014));//고유?
								break;
							case Defines.E_PARTS_RARITY.LEGEND:
								AppUI.SetText(text, TextManager.Get(26015));//전설
								break;
							case Defines.E_PARTS_RARITY.HIGHLEGEND:
								AppUI.SetText(text, TextManager.Get(26016));//최고에픽
								break;
						}
						break;
					case E_DATA_TYPE.GRADE:
						AppUI.SetLocalPosition(text.transform, 239 - ((top.iGrade - 1) * 5));
						AppUI.SetLocalPosition(image.transform, 286 - ((top.iGrade - 1) * 5));

						AppUI.SetText(text, TextManager.Get(11).strText + "." + top.iDevelopLevel + " / ");

						AppUI.SetClip(image, new Vector2(top.iGrade * 0.2f, 1.0f));
						break;
					case E_DATA_TYPE.SIZE:
						float fTotalWeight = top.fSize;

						if (fTotalWeight >= 0.7f && fTotalWeight < 0.85f)//소형
						{
							AppUI.SetText(text, TextManager.Get(26052));
						}
						else if (fTotalWeight >= 0.85f && fTotalWeight < 1.0f)//중형
						{
							AppUI.SetText(text, TextManager.Get(26053));
						}
						else//대형
						{
							AppUI.SetText(text, TextManager.Get(26054));
						}

						break;
					case E_DATA_TYPE.BULLETRESIST:
						// The resist is stored in hundredths and shown by integer division, so
						// 1550 displays as 15%.
						AppUI.SetText(text, (top.iResistNormal / 100) + "%");
						break;
					case E_DATA_TYPE.BEAMRESIST:
						AppUI.SetText(text, (top.iResistEnergy / 100) + "%");
						break;
					case E_DATA_TYPE.SEARCHTYPE:
						Image imgDirection = null;
						Image imgNormal = null;

						// Turns on the two icon children of the row and places them at x 252 and
						// 310. These children exist only when goParam is passed, which coInit does
						// for TOP and SET rows.
						if (null != goParam)
						{
							imgDirection = goParam.transform.FindChild("DirectionType").GetComponent<Image>();
							imgNormal = goParam.transform.FindChild("NormalType").GetComponent<Image>();
							imgDirection.gameObject.SetActive(true);
							imgNormal.gameObject.SetActive(true);
							AppUI.SetLocalPosition(imgDirection.rectTransform, 252f);
							AppUI.SetLocalPosition(imgNormal.rectTransform, 310f);
						}
						Sprite imgCollector = null;
						Sprite imgRotate = null;

						// Search types 1-4 act as two on/off flags. The type icon is on for 3 and
						// 4, and the direction icon is on for 2 and 4. Any other value leaves both
						// sprites null.
						if (top.iSearchType == 1)
						{
							imgCollector = AppUI.LoadSprite("img/partsdetail/icon_type_off");
							imgRotate = AppUI.LoadSprite("img/partsdetail/icon_direction_off");
						}
						else if (top.iSearchType == 2)
						{
							imgCollector = AppUI.LoadSprite("img/partsdetail/icon_type_off");
							imgRotate = AppUI.LoadSprite("img/partsdetail/icon_direction_on");
						}
						else if (top.iSearchType == 3)
						{
							imgCollector = AppUI.LoadSprite("img/partsdetail/icon_type_on");
							imgRotate = AppUI.LoadSprite("img/partsdetail/icon_direction_off");
						}
						else if (top.iSearchType == 4)
						{
							imgCollector = AppUI.LoadSprite("img/partsdetail/icon_type_on");
							imgRotate = AppUI.LoadSprite("img/partsdetail/icon_direction_on");
						}

						AppUI.SetImage(imgNormal, imgCollector, false);
						AppUI.SetImage(imgDirection, imgRotate, false);
						break;
				}
				break;
			case Defines.E_PARTS_TYPE.LEG:
				leg = TeamDatabase.GetTankLegData(iPartsID);

				switch (eDataType)
				{
					case E_DATA_TYPE.NAME:
						AppUI.SetText(text, leg.GetName());
						break;
					case E_DATA_TYPE.KINDS:
						AppUI.SetText(text, TextManager.Get(2017));
						break;
					case E_DATA_TYPE.CATEGORY:
						int iLegGenre = leg.iGenre - 1;
						AppUI.SetText(text, TextManager.Get(33005 + iLegGenre));
						break;
					case E_DATA_TYPE.RARITY:
						switch (leg.eRarity)
						{
							case Defines.E_PARTS_RARITY.COMMON:
								AppUI.SetText(text, TextManager.Get(26011));//보통
								break;
							case Defines.E_PARTS_RARITY.RARE:
								AppUI.SetText(text, TextManager.Get(26012));//고급
								break;
							case Defines.E_PARTS_RARITY.HIGH_RARE:
								AppUI.SetText(text, TextManager.Get(26013));//희귀
								break;
							case Defines.E_PARTS_RARITY.UNIQUE:
								AppUI.SetText(text, TextManager.Get(26014));//고유?
								break;
							case Defines.E_PARTS_RARITY.LEGEND:
								AppUI.SetText(text, TextManager.Get(26015));//전설
								break;
							case Defines.E_PARTS_RARITY.HIGHLEGEND:
								AppUI.SetText(text, TextManager.Get(26016));//최고에픽
								break;
						}
						break;
					case E_DATA_TYPE.GRADE:
						AppUI.SetLocalPosition(text.transform, 239 - ((leg.iGrade - 1) * 5));
						AppUI.SetLocalPosition(image.transform, 286 - ((leg.iGrade - 1) * 5));

						AppUI.SetText(text, TextManager.Get(11).strText + "." + leg.iDevelopLevel + " / ");

						AppUI.SetClip(image, new Vector2(leg.iGrade * 0.2f, 1.0f));
						break;
					case E_DATA_TYPE.SIZE:
						float fTotalWeight = leg.fSize;

						if (fTotalWeight >= 0.7f && fTotalWeight < 0.85f)//소형
						{
							AppUI.SetText(text, TextManager.Get(26052));
						}
						else if (fTotalWeight >= 0.85f && fTotalWeight < 1.0f)//중형
						{
							AppUI.SetText(text, TextManager.Get(26053));
						}
						else//대형
						{
							AppUI.SetText(text, TextManager.Get(26054));
						}

						break;
				}
				break;
			case Defines.E_PARTS_TYPE.SET:
				set = TeamDatabase.GetTankSetData(iPartsID);

				int iWeaponId = 0;
				int iTopId = 0;
				int iLegId = 0;
				TeamDatabase.GetTankPartsID_From_Set(ref iWeaponId, ref iTopId, ref iLegId, iPartsID);

				// A set reads its name from set data and its kind, category, rarity, grade and
				// bullet type from its weapon. Size, resistances and search type come from its
				// top, and the leg is not read here.
				TankWeaponData.Param weapon2 = TeamDatabase.GetTankWeaponData(iWeaponId);
				TankTopData.Param top2 = TeamDatabase.GetTankTopData(iTopId);

				switch (eDataType)
				{
					case E_DATA_TYPE.NAME:
						AppUI.SetText(text, set.GetName());
						break;
					case E_DATA_TYPE.KINDS:
						AppUI.SetText(text, TextManager.Get(2018));//무기로!!!
						break;
					case E_DATA_TYPE.CATEGORY:
						int iWeaponGenre = weapon2.iGenre - 1;
						AppUI.SetText(text, TextManager.Get(31000 + iWeaponGenre));//무기로!!
						break;
					case E_DATA_TYPE.RARITY:
						switch (weapon2.eRarity)
						{
							case Defines.E_PARTS_RARITY.COMMON:
								AppUI.SetText(text, TextManager.Get(26011));//보통
								break;
							case Defines.E_PARTS_RARITY.RARE:
								AppUI.SetText(text, TextManager.Get(26012));//고급
								break;
							case Defines.E_PARTS_RARITY.HIGH_RARE:
								AppUI.SetText(text, TextManager.Get(26013));//희귀
								break;
							case Defines.E_PARTS_RARITY.UNIQUE:
								AppUI.SetText(text, TextManager.Get(26014));//고유?
								break;
							case Defines.E_PARTS_RARITY.LEGEND:
								AppUI.SetText(text, TextManager.Get(26015));//전설
								break;
							case Defines.E_PARTS_RARITY.HIGHLEGEND:
								AppUI.SetText(text, TextManager.Get(26016));//최고에픽
								break;
						}
						break;
					case E_DATA_TYPE.GRADE:
						AppUI.SetLocalPosition(text.transform, 239 - ((weapon2.iGrade - 1) * 5));
						AppUI.SetLocalPosition(image.transform, 286 - ((weapon2.iGrade - 1) * 5));

						AppUI.SetText(text, TextManager.Get(11).strText + "." + weapon2.iDevelopLevel + " / ");

						AppUI.SetClip(image, new Vector2(weapon2.iGrade * 0.2f, 1.0f));
						break;
					case E_DATA_TYPE.SIZE:
						// The set size comes from the top part, not the weapon.
						float fTotalWeight = top2.fSize;

						if (fTotalWeight >= 0.7f && fTotalWeight < 0.85f)//소형
						{
							AppUI.SetText(text, TextManager.Get(26052));
						}
						else if (fTotalWeight >= 0.85f && fTotalWeight < 1.0f)//중형
						{
							AppUI.SetText(text, TextManager.Get(26053));
						}
						else//대형
						{
							AppUI.SetText(text, TextManager.Get(26054));
						}
						break;
					case E_DATA_TYPE.BULLETTYPE:
						int iBullType = (int)weapon2.bullType;
						AppUI.SetText(text, TextManager.Get(32000 + (iBullType - 1)));
						break;
					case E_DATA_TYPE.BULLETRESIST:
						// Only positive resists are divided. Zero or negative values display as 0,
						// so the result looks like "15%/0%" with bullet first and beam second.
						int iBulResistValue = 0;
						int iBeamResistValue = 0;

						if (top2.iResistNormal > 0)
						{ 
							iBulResistValue = (top2.iResistNormal / 100);
						}
						
						if(top2.iResistEnergy > 0)
						{
							iBeamResistValue = (top2.iResistEnergy / 100);
						}
						
						AppUI.SetText(text, iBulResistValue + "%/" + iBeamResistValue + "%");
						break;
					case E_DATA_TYPE.SEARCHTYPE:
						Image imgDirection = null;
						Image imgNormal = null;

						if (null != goParam)
						{
							imgDirection = goParam.transform.FindChild("DirectionType").GetComponent<Image>();
							imgNormal = goParam.transform.FindChild("NormalType").GetComponent<Image>();
							imgDirection.gameObject.SetActive(true);
							imgNormal.gameObject.SetActive(true);
							AppUI.SetLocalPosition(imgDirection.rectTransform, 252f);
							AppUI.SetLocalPosition(imgNormal.rectTransform, 310f);
						}
						Sprite imgCollector = null;
						Sprite imgRotate = null;

						if (top2.iSearchType == 1)
						{
							imgCollector = AppUI.LoadSprite("img/partsdetail/icon_type_off");
							imgRotate = AppUI.LoadSprite("img/partsdetail/icon_direction_off");
						}
						else if (top2.iSearchType == 2)
						{
							imgCollector = AppUI.LoadSprite("img/partsdetail/icon_type_off");
							imgRotate = AppUI.LoadSprite("img/partsdetail/icon_direction_on");
						}
						else if (top2.iSearchType == 3)
						{
							imgCollector = AppUI.LoadSprite("img/partsdetail/icon_type_on");
							imgRotate = AppUI.LoadSprite("img/partsdetail/icon_direction_off");
						}
						else if (top2.iSearchType == 4)
						{
							imgCollector = AppUI.LoadSprite("img/partsdetail/icon_type_on");
							imgRotate = AppUI.LoadSprite("img/partsdetail/icon_direction_on");
						}

						AppUI.SetImage(imgNormal, imgCollector, false);
						AppUI.SetImage(imgDirection, imgRotate, false);
						break;
				}
				break;

		}
	}

	/// <summary>
	/// Shows the pressed row's skill info object, but only in STOP state. The row is reached
	/// through its DetailText component, and the method always returns true.
	/// </summary>
	public bool OnPointerDown(RectTransform rt, UnityEngine.EventSystems.BaseEventData eventData)
	{
		if(E_SCROLLSTATE.MOVING != _eScrollState)
		{
			UnityEngine.EventSystems.PointerEventData pData = (UnityEngine.EventSystems.PointerEventData)eventData;

			GameObject goTemp = rt.GetComponent<DetailText>()._goSkillInfoText;

			goTemp.SetActive(true);
		}

		return true;
	}

	/// <summary>
	/// Mirrors OnPointerDown and hides the skill info on release in STOP state. If the state
	/// changed to MOVING between press and release, the info stays visible.
	/// </summary>
	public bool OnPointerUp(RectTransform rt, UnityEngine.EventSystems.BaseEventData eventData)
	{
		if (E_SCROLLSTATE.MOVING != _eScrollState)
		{
			UnityEngine.EventSystems.PointerEventData pData = (UnityEngine.EventSystems.PointerEventData)eventData;

			GameObject goTemp = rt.GetComponent<DetailText>()._goSkillInfoText;

			goTemp.SetActive(false);
		}
		

		return true;
	}

	/// <summary>
	/// Classifies the drag by its last frame's delta. A drag where horizontal is larger is STOP,
	/// and anything else, including a tie, is MOVING. The event data has to be a PointerEventData,
	/// or the cast throws.
	/// </summary>
	public bool OnDragScroll(RectTransform rt, UnityEngine.EventSystems.BaseEventData eventData)
	{
		UnityEngine.EventSystems.PointerEventData pData = (UnityEngine.EventSystems.PointerEventData)eventData;

		float fHorizon = Mathf.Abs(pData.delta.x);
		float fVertical = Mathf.Abs(pData.delta.y);

		if (fHorizon > fVertical)
		{
			_eScrollState = E_SCROLLSTATE.STOP;
			Debug.LogBlue("Horizon!");
		}
		else
		{
			_eScrollState = E_SCROLLSTATE.MOVING;
			Debug.LogBlue("Vertical!");
		}

		return true;
	}
}
