/*
 * Fills one prefab row that describes a single team of a party: unit portraits and rarity frames,
 * two skill names, genre icons for the weapon, top and leg parts, and three job labels.
 * InstantiatePrefab creates the row and stacks it by index. Enter reads the team, its units and
 * its parts from SharedData and TeamDatabase and writes them into the serialized fields. Delete
 * destroys the row's GameObject.
 */
using UnityEngine;
using Defines;
using UnityEngine.UI;

public class CellPartyInfo : MonoBehaviour
{
	public Image _imgCommander;
	public Image _imgAttacker;
	public Image _imgDriver;

	public Image _imgCommanderRarity;
	public Image _imgAttackerRarity;
	public Image _imgDriverRarity;

	public Image _imgWeaponGenre;
	public Image _imgTopGenre;
	public Image _imgLegGenre;

	public Text _txtSkill1;
	public Text _txtSkill2;

	public Text _txtCommanderJob;
	public Text _txtAttackerJob;
	public Text _txtDriverJob;

	/// <summary>
	/// Rows step down 121 units from y 137, so index 0 sits at 137 and index 2 at -105; the prefab
	/// must carry a CellPartyInfo component or null is returned.
	/// </summary>
	public static CellPartyInfo InstantiatePrefab(GameObject goPrefab, GameObject goParent, int iIdx)
	{
		GameObject go = (GameObject)GameObject.Instantiate(goPrefab);
		go.name = "CellPartyInfo" + iIdx;
		go.transform.SetParent(goParent.transform);
		AppUI.SetLocalPosition(go.transform, 0f, 137 - (121 * iIdx));

		return go.GetComponent<CellPartyInfo>();
	}

	public void Delete()
	{
		GameObject.Destroy(gameObject);
	}

	/// <summary>
	/// A non-null stCopiedTeam is shown instead of the team found by serial, but the party and team
	/// indexes are still read first and must be in range either way.
	/// </summary>
	public void Enter(int iPartyIdx, int iTeamidx, Defines.STTeamData stCopiedTeam = null)
	{
		STPartyData stParty = SharedData.listMyParty[iPartyIdx];
		long lTeamSn = stParty.alTeamSn[iTeamidx];
		STTeamData stTeam = null;
		if(null == stCopiedTeam)
		{
			stTeam = SharedData.FindTeam(lTeamSn);
		}
		else
		{
			stTeam = stCopiedTeam;
		}
		long lCommanderSn = stTeam.lUnitCommanderSn;
		long lAttackerSn = stTeam.lUnitAttackerSn;
		long lDriverSn = stTeam.lUnitDriverSn;
		long lWeaponSn = stTeam.lPartsWeaponSn;
		long lTopSn = stTeam.lPartsTopSn;
		long lLegSn = stTeam.lPartsLegSn;
		long lSetSn = stTeam.lPartsSetSn;
		int iGenreW = 0;
		int iGenreT = 0;
		int iGenreL = 0;

		STUnitData stCommander = SharedData.tableMyUnit.Find(lCommanderSn);
		STUnitData stAttacker = SharedData.tableMyUnit.Find(lAttackerSn);
		STUnitData stDriver = SharedData.tableMyUnit.Find(lDriverSn);

		// 전역 (군장, 어태커, 운전수)
		if(null != stCommander && null != stAttacker && null != stDriver)
		{
			AppUI.SetItemImage(_imgCommander, Defines.E_OBJECT_KIND.UNIT, stCommander.iImgId, true);
			AppUI.SetItemImage(_imgAttacker, Defines.E_OBJECT_KIND.UNIT, stAttacker.iImgId, true);
			AppUI.SetItemImage(_imgDriver, Defines.E_OBJECT_KIND.UNIT, stDriver.iImgId, true);

			AppUI.SetImage(_imgCommanderRarity, stCommander.GetRarityPath(), true);
			AppUI.SetImage(_imgAttackerRarity, stAttacker.GetRarityPath(), true);
			AppUI.SetImage(_imgDriverRarity, stDriver.GetRarityPath(), true);

			string strName = string.Empty;
			string strSkill1 = string.Empty;
			string strSkill2 = string.Empty;

			// A skill ID of 0 or below leaves its label empty; both skill names are looked up
			// through the commander unit.
			if(stTeam.iSkillID1 > 0)
			{
				stCommander.GetSkillName(stTeam.iSkillID1, ref strName );
				strSkill1 = strName;
			}
			if(stTeam.iSkillID2 > 0)
			{
				stCommander.GetSkillName(stTeam.iSkillID2, ref strName );
				strSkill2 = strName;
			}

			AppUI.SetText(_txtSkill1, strSkill1);
			AppUI.SetText(_txtSkill2, strSkill2);
		}
		else
		{
			AppUI.SetImage(GetComponent<Image>(), "img/organize/PartyComposition/shutter_ogz01", true);
			AppUI.SetLocalPosition(transform, -47f, float.NaN);
		}
		// A positive set serial wins: the set's part ID is split into weapon, top and leg IDs
		// whose TeamDatabase rows give the genres, and the separately equipped parts are ignored;
		// with no set, one missing part leaves all three genres at 0.
		if(lSetSn <= 0)
		{
			STPartsData stWeapon = SharedData.tableMyParts.Find(lWeaponSn);
			STPartsData stTop = SharedData.tableMyParts.Find(lTopSn);
			STPartsData stLeg = SharedData.tableMyParts.Find(lLegSn);

			if(null != stWeapon && null != stTop && null != stLeg)
			{
				iGenreW = stWeapon.GetGenre(Defines.E_PARTS_TYPE.WEAPON );
				iGenreT = stTop.GetGenre(Defines.E_PARTS_TYPE.TOP );
				iGenreL = stLeg.GetGenre(Defines.E_PARTS_TYPE.LEG );
			}
		}
		else
		{
			STPartsData stSet = SharedData.tableMyParts.Find(lSetSn);

			if(null != stSet)
			{
				int iWeaponIdx = 0;
				int iTopIdx = 0;
				int iLegIdx = 0;
				TeamDatabase.GetTankPartsID_From_Set(ref iWeaponIdx, ref iTopIdx, ref iLegIdx, stSet.iPartsId);

				TankWeaponData.Param stWeapon = TeamDatabase.GetTankWeaponData( iWeaponIdx );
				TankTopData.Param stTop = TeamDatabase.GetTankTopData( iTopIdx );
				TankLegData.Param stLeg = TeamDatabase.GetTankLegData( iLegIdx );

				iGenreW = stWeapon.iGenre;
				iGenreT = stTop.iGenre;
				iGenreL = stLeg.iGenre;
			}
		}

		// Genre icons and job labels are written only when all three genres are positive, so
		// otherwise they keep what the prefab or an earlier Enter left in them.
		if(0 < iGenreW && 0 < iGenreT && 0 < iGenreL)
		{
			Sprite sprGenreW = SharedData.GetGenreW(iGenreW);
			Sprite sprGenreT = SharedData.GetGenreT(iGenreT);
			Sprite sprGenreL = SharedData.GetGenreL(iGenreL);

			AppUI.SetImage(_imgWeaponGenre, sprGenreW);
			AppUI.SetImage(_imgTopGenre, sprGenreT);
			AppUI.SetImage(_imgLegGenre, sprGenreL);

			AppUI.SetText(_txtCommanderJob, TextManager.Get(2013));
			AppUI.SetText(_txtAttackerJob, TextManager.Get(2014));
			AppUI.SetText(_txtDriverJob, TextManager.Get(2015));
		}
	}

	public void Out()
	{
	}
}
