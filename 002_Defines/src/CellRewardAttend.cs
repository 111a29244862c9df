/*
 * Fills one row of a raid reward list from an STRewardRaidFriend entry and the raid's settings.
 * InstantiatePrefab loads the row prefab, names it by index and stacks it under a parent. Awake
 * loads the two row backgrounds into a static array that every row shares. SetCell reads the MVP,
 * second, third and director flags to turn on badges and pick bonus points from
 * RaidSettingDataManager. It writes name, level, damage and share of raid HP, then shows
 * contribution with those bonus points taken out. When the friend data is null, only the
 * background and the three point lines are written, all with zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellRewardAttend : MonoBehaviour
{
	private static Sprite[] _asprCell;

	public Image _imgCell;
	public GameObject _goMvp1;
	public GameObject _goMvp2;
	public GameObject _goDirect;
	public Image _imgIcon;
	public Image _imgRarity;
	public Text _txtName;
	public Text _txtLv;
	public Text _txtDamage;
	public Text _txtMvp;
	public Text _txtContribution;
	public Text _txtDirector;
	public Text _txtConfirm;

	public static GameObject InstantiatePrefab(GameObject goParent, int iIdx)
	{
		GameObject objOrigin = (GameObject)UnityEngine.Resources.Load( "Prefab/Scene/SRaidMission/CellRewardAttend" );
		GameObject goInstance = (GameObject)GameObject.Instantiate(objOrigin);
		goInstance.name = "cell" + iIdx;
		goInstance.transform.SetParent(goParent.transform);

		// Rows step down 116 units from y 169: index 0 sits at 169, index 2 at 169 - 232 = -63.
		AppUI.SetLocalPosition(goInstance.transform,0,169-iIdx*116,float.NaN);
		
		return goInstance;
	}

	void Awake()
	{
		// The array is static, so only the first row to wake loads the sprites; index 1 marks the
		// player's own row, index 0 every other row.
		if (_asprCell == null) {
			_asprCell  = new Sprite[2];
			_asprCell[0] = AppUI.LoadSprite( "img/mission/RaidMission/list" );	
			_asprCell[1] = AppUI.LoadSprite( "img/mission/RaidMission/bottom" );	

		}
	}

	/// <summary>
	/// 셋팅
	/// </summary>
	public void SetCell(RaidRewardAttend.STRewardRaidFriend data
	                    ,int iRaidId)
	{
		int iPoint = 0;
		int iDicovery = 0;

		if (data.stFriendData != null)
		{
			// May be null; each read of it below checks for that and leaves its value at zero.
			RaidSettingData.Param stFRaidSettingData = RaidSettingDataManager.Get(iRaidId);

			if (data.IsMvp)
			{
				_goMvp1.SetActive(true);
				if(stFRaidSettingData != null )
				{
					iPoint = stFRaidSettingData.iMvpBonusPoint;
				}
			}
			else if (data.IsSecondMvp)
			{
				_goMvp2.SetActive(true);
				if(stFRaidSettingData != null )
				{
					iPoint = stFRaidSettingData.iSvpBonusPoint;
				}
			}
			else if (data.IsThirdMvp)
			{
				// Third place shows the same badge and the same bonus as second place.
				_goMvp2.SetActive(true);
				if(stFRaidSettingData != null )
				{
					iPoint = stFRaidSettingData.iSvpBonusPoint;
				}
			}
			
			if (data.IsDirector)
			{
				_goDirect.SetActive(true);
				if(stFRaidSettingData != null )
				{
					iDicovery = stFRaidSettingData.iDiscoverPoint;
				}
			}
		


			AppUI.SetText(_txtName,
			              TextManager.Get ( 31401, TextManager.E_TYPE.TEXT ).strText + " : " + data.stFriendData.strName );
			AppUI.SetText(_txtLv,
			              TextManager.Get ( 11, TextManager.E_TYPE.TEXT ).strText + "." + data.stFriendData.iLevel );

			float fDamagePer = 0f;
			if(stFRaidSettingData != null )
			{
				// Damage as a percent of raid HP, e.g. 2500 damage on 10000 HP gives 25; it stays
				// 0 without settings.
				fDamagePer = ((float)data.stFriendData.iTotalDamage / (float)stFRaidSettingData.iTotalHp) * 100;
			}
			int iTotalDamage = data.stFriendData.iTotalDamage;
			if (iTotalDamage < 0)
			{
				iTotalDamage = 0;
			}

			if( fDamagePer < 0.0f ) {
				fDamagePer = 0.0f;
			}

			AppUI.SetText(_txtDamage,
			              TextManager.Get ( 43028, TextManager.E_TYPE.TEXT ).strText + " : " 
			              + iTotalDamage + string.Format("({0} : {1}%)", TextManager.Get ( 43029, TextManager.E_TYPE.TEXT ).strText, fDamagePer ));
			AppUI.SetItemImage(_imgIcon,Defines.E_OBJECT_KIND.UNIT,data.stFriendData.iCommanderImageId);

		}
		if (data.IsMine)
		{
			AppUI.SetImage(_imgCell,_asprCell[1],true);
		}
		else
		{
			AppUI.SetImage(_imgCell,_asprCell[0],true);
		}



		if (data.stFriendData != null)
		{
			// Folds the rarity enum value to an index: 23 gives 23 - 2*6 - 4 = 7, and 5 gives 5 -
			// 0 - 4 = 1; only a positive result sets an image, otherwise the image is left as it
			// was.
			int iRarity = (int)((int)data.stFriendData.eRarity - (int)(((int)data.stFriendData.eRarity / 10)) * 6 - 4);
			if(iRarity > 0)
			{
				AppUI.SetImage(_imgRarity,
				               Defines.Define.strUnitRarity + Defines.Define.UNIT_RARITY_ARRAY(iRarity),true);
			}
		}

		int iContri = 0;

		if (data.stFriendData != null)
		{
			// The shown contribution excludes the bonuses picked above, e.g. 500 - (100 + 50) =
			// 350, and is clamped at zero.
			iContri = data.stFriendData.iContributionPoint - (iPoint + iDicovery);
		}
		
		if (iContri < 0)
		{
			iContri = 0;
		}
		AppUI.SetText(_txtContribution,TextManager.Get ( 43007, TextManager.E_TYPE.TEXT ).strText + " : " + iContri);
		AppUI.SetText(_txtMvp,TextManager.Get ( 43023, TextManager.E_TYPE.TEXT ).strText+ "   : " + iPoint);
		AppUI.SetText(_txtDirector,TextManager.Get ( 43024, TextManager.E_TYPE.TEXT ).strText+ " : " + iDicovery);
		
	}

}
