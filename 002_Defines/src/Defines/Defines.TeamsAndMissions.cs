/*
 * Data holders that convert server protocol messages (TeamData, TeamResultData, TeamSkill,
 * UnitData, PartsData, MissionData) into client records and, for teams, results and skills, back
 * again. STTeamData takes serials from a message or a SharedData team, then looks up part texture
 * ids in SharedData.tableMyParts; its two friend loaders fill the id, level and texture fields
 * instead. STUnitData inherits the master unit fields, fills them from a UnitByteData.Param
 * through Set, then lays per-unit values from UnitData over them through SetProto, and computes
 * each stat from its level on every read. The mission classes copy clear state and ranks from
 * MissionData and read fuel costs and rewards through EpisodeManager.
 */
using UnityEngine;
using System.Collections.Generic;
using ga.util;

// ＊＊＊＊＊　Defines　＊＊＊＊＊ 
namespace Defines{
	// ＊＊＊　チーム情報　＊＊＊
	// ClientTeamData
	public class STTeamData{
		/// <summary>
		/// Serial numbers of the team and of each assigned unit and part. These are the values Set
		/// and ToProto exchange with TeamData. The matching Id fields further down are filled only
		/// by ForBattleFriend and ForFriendDetail.
		/// </summary>
		public long lTeamSn;
		public long lUnitCommanderSn;
		public long lUnitAttackerSn;
		public long lUnitDriverSn;
		public long lPartsTopSn;
		public long lPartsLegSn;
		public long lPartsWeaponSn;
		public long lPartsSetSn;

		/// <summary>
		/// Set and ToProto assign this array by reference, so this object, the incoming proto and
		/// any proto built by ToProto all share one array. Whenever it is non-null, entries [0] and
		/// [1] are read or written, so it must hold at least two skills.
		/// </summary>
		public TeamSkill[]	TeamSkills;//チームスキル情報

		/// <summary>
		/// Flat copies of TeamSkills[0] and [1]. ToProto writes them back into the shared array, so
		/// a change made here reaches every holder of that array once ToProto runs.
		/// </summary>
		public int iSkillID1;
		public int iSkillID2;
		public long iSkillOwnerUniSn1;
		public long iSkillOwnerUniSn2;
		public UnitType eUnitType1;
		public UnitType eUnitType2;

		public bool IsFixedOpenTeam;//固定出撃チーム判定

		public string strTeamName;// チーム名
		public bool	bAppearance;// 外見表示
		public Tank tank;
		public int iTeamSlotId;

		public int iUnitCommanderId;
		public int iCommanderLevel;
		/// <summary>
		/// Each instance gets its own three-slot array with every slot at -1. Only ForFriendDetail
		/// overwrites the slots, and the copy constructor does not carry them over.
		/// </summary>
		public int[] aiCommanderUnitPerk = new int[] {  -1, -1, -1 }; //クライアント整形前のcommandersの書き方(?)に伴い

		public int iUnitAttackerId;
		public int iAttackerLevel;
		public int[] aiAttackerUnitPerk = new int[] {  -1, -1, -1 };

		public int iUnitDriverId;
		public int iDriverLevel;
		public int[] aiDriverUnitPerk = new int[] {  -1, -1, -1 };

		public int iPartsWeaponId;
		public int iPartsTopId;
		public int iPartsLegId;
		public int iPartsSetId;

		public int iTeamType;
		public bool IsWhenPrepared_MyTeam;

		public int iTeamSerialIdx;

		public int iLevel;         //編成中のチームレベル
		public string strName;     //編成中のチーム名

		public bool	bFriendFlag;

		public int iAttackerFriendshipPoint;
		public int iCommanderFriendshipPoint;
		public int iDriverFriendshipPoint;


		public int iWeaponTextureId;
		public int iTopTextureId;
		public int iLegTextureId;

		public int iTeamState;


		public STTeamData(){
		}
		
		/// <summary>
		/// Copies only the serials, the skill fields, the name and the appearance flag. Ids,
		/// levels, perks, texture ids, tank and slot keep their defaults, and TeamSkills is shared
		/// rather than cloned.
		/// </summary>
		public STTeamData(STTeamData data){

			lTeamSn  			= data.lTeamSn;
			lUnitCommanderSn 	= data.lUnitCommanderSn;
			lUnitAttackerSn 	= data.lUnitAttackerSn;
			lUnitDriverSn 		= data.lUnitDriverSn;
			lPartsWeaponSn 		= data.lPartsWeaponSn;
			lPartsTopSn 		= data.lPartsTopSn;
			lPartsLegSn 		= data.lPartsLegSn;
			lPartsSetSn 		= data.lPartsSetSn;

			TeamSkills 			= data.TeamSkills;
			
			strTeamName 		= data.strTeamName; 
			bAppearance 		= data.bAppearance;
			iSkillID1			= data.iSkillID1;
			iSkillID2			= data.iSkillID2;
			iSkillOwnerUniSn1	= data.iSkillOwnerUniSn1;
			iSkillOwnerUniSn2	= data.iSkillOwnerUniSn2;
			eUnitType1			= data.eUnitType1;
			eUnitType2			= data.eUnitType2;
		}
		
		public STTeamData( TeamData proto ){	Set( proto );	}
		
		public void SetWhenForcedMyTeam( STTeamData proto )
		{
			// Only the serial of the argument is used. When SharedData has no team with that
			// serial, nothing on this object changes.
			STTeamData teamData = SharedData.FindTeam( proto.lTeamSn );
			if( null != teamData )
			{
				lTeamSn 			= teamData.lTeamSn;
				lUnitCommanderSn 	= teamData.lUnitCommanderSn;
				lUnitAttackerSn 	= teamData.lUnitAttackerSn;
				lUnitDriverSn 		= teamData.lUnitDriverSn;
				lPartsTopSn 		= teamData.lPartsTopSn;
				lPartsLegSn 		= teamData.lPartsLegSn;
				lPartsSetSn 		= teamData.lPartsSetSn;
				lPartsWeaponSn 		= teamData.lPartsWeaponSn;

				// With no skill array, the earlier skill fields are kept as they were instead of
				// being cleared.
				if (teamData.TeamSkills != null)
				{	
					TeamSkills 			= teamData.TeamSkills;
					iSkillID1			= teamData.TeamSkills[0].SkillId;
					iSkillID2			= teamData.TeamSkills[1].SkillId;
					iSkillOwnerUniSn1	= teamData.TeamSkills[0].UnitSn;
					iSkillOwnerUniSn2	= teamData.TeamSkills[1].UnitSn;
				}

				// A serial of zero or below means no part is equipped and gives texture 0.
				// Otherwise the texture comes from the owned-parts table entry for that serial.
				if( 0 < lPartsWeaponSn ){	iWeaponTextureId 	= SharedData.tableMyParts.Find( teamData.lPartsWeaponSn ).iTextureId;	}
				else						iWeaponTextureId 	= 0;
				if( 0 < lPartsTopSn ){		iTopTextureId  		= SharedData.tableMyParts.Find( teamData.lPartsTopSn ).iTextureId;		}
				else						iTopTextureId  		= 0;
				if( 0 < lPartsLegSn ){		iLegTextureId 		= SharedData.tableMyParts.Find( teamData.lPartsLegSn ).iTextureId;		}
				else						iLegTextureId  		= 0;
			}
		}

		/// <summary>
		/// Copies every serial from the message, then the skills when present, then the texture
		/// ids. The Id, level and name fields are left untouched.
		/// </summary>
		public void Set( TeamData proto ){
			lTeamSn 			= proto.TeamSn;
			lUnitCommanderSn 	= proto.CommanderUnitSn;
			lUnitAttackerSn 	= proto.AttackerUnitSn;
			lUnitDriverSn 		= proto.DriverUnitSn;
			lPartsTopSn 		= proto.TopPartsSn;
			lPartsLegSn 		= proto.LegPartsSn;
			lPartsSetSn 		= proto.SetPartsSn;
			lPartsWeaponSn 		= proto.WeaponPartsSn;
			if (proto.TeamSkills != null)
			{	
				TeamSkills 			= proto.TeamSkills;
				iSkillID1			= proto.TeamSkills[0].SkillId;
				iSkillID2			= proto.TeamSkills[1].SkillId;
				iSkillOwnerUniSn1	= proto.TeamSkills[0].UnitSn;
				iSkillOwnerUniSn2	= proto.TeamSkills[1].UnitSn;
			}
			
			// Each part is looked up once to decide whether its texture field may change at all.
			// When a serial is not in tableMyParts, that texture id keeps its earlier value. When
			// it is found, a positive serial takes the table's texture and any other serial gives
			// 0.
			STPartsData stParts;
			stParts = SharedData.tableMyParts.Find( proto.WeaponPartsSn );
			STPartsData stParts2;
			stParts2 = SharedData.tableMyParts.Find( proto.TopPartsSn );
			STPartsData stParts3;
			stParts3 = SharedData.tableMyParts.Find( proto.LegPartsSn );

			if( null != stParts ){
				if( 0 < lPartsWeaponSn )	iWeaponTextureId 	= SharedData.tableMyParts.Find( proto.WeaponPartsSn ).iTextureId;
				else						iWeaponTextureId 	= 0;
			}
			if( null != stParts2 ){
				if( 0 < lPartsTopSn )		iTopTextureId  		= SharedData.tableMyParts.Find( proto.TopPartsSn ).iTextureId;
				else						iTopTextureId  		= 0;
			}
			
			if( null != stParts3 ){
				if( 0 < lPartsLegSn )		iLegTextureId 		= SharedData.tableMyParts.Find( proto.LegPartsSn ).iTextureId;
				else						iLegTextureId  		= 0;
			}
		}
		
		/// <summary>
		/// Builds a new TeamData from the serials. TeamSkills is handed over by reference and then
		/// overwritten from iSkillID1/2 and the owner serials, so those flat fields win over
		/// whatever the array held before.
		/// </summary>
		public TeamData ToProto(){	
			TeamData proto;
			proto 				= new TeamData();	
			proto.TeamSn 		= lTeamSn;
			proto.WeaponPartsSn = lPartsWeaponSn;
			proto.TopPartsSn 	= lPartsTopSn;
			proto.LegPartsSn 	= lPartsLegSn;
			proto.SetPartsSn 	= lPartsSetSn;
			
			proto.CommanderUnitSn 	= lUnitCommanderSn;
			proto.AttackerUnitSn 	= lUnitAttackerSn;
			proto.DriverUnitSn 		= lUnitDriverSn;
			proto.TeamSkills		= TeamSkills;

			if (TeamSkills != null)
			{	
				proto.TeamSkills[0].SkillId			= iSkillID1;
				proto.TeamSkills[1].SkillId			= iSkillID2;
				proto.TeamSkills[0].UnitSn			= iSkillOwnerUniSn1;
				proto.TeamSkills[1].UnitSn			= iSkillOwnerUniSn2;
			}
			return proto;
		}

		// フレンド用に最低限必要な要素を抽出
		// フレンドのチーム情報を比較する時に使用
		public STTeamData ToProtoForFriend()
		{
			// The result holds only master ids and unit types. Serials, levels, names and textures
			// stay at their defaults, so two results differ only in what the teams are made of,
			// not in which owned copies they use.
			STTeamData data = new STTeamData();

			data.iPartsWeaponId				= iPartsWeaponId;
			data.iPartsTopId 				= iPartsTopId;
			data.iPartsLegId 				= iPartsLegId;
			data.iPartsSetId 				= iPartsSetId;

			data.iUnitCommanderId 			= iUnitCommanderId;
			data.iUnitAttackerId 			= iUnitAttackerId;
			data.iUnitDriverId 				= iUnitDriverId;
			data.eUnitType1				= eUnitType1;
			data.eUnitType2				= eUnitType2;

			return data;
		}

		/// <summary>
		/// Fills the friend view from a battle friend record. lTeamSn takes the friend's lSuid, and
		/// the skill owner fields take unit ids rather than unit serials. The perk arrays are left
		/// as they were, -1 on a fresh object.
		/// </summary>
		public void ForBattleFriend( STBattleFriendData stFriendData )
		{
			iUnitCommanderId	= stFriendData.iCommanderId;
			iCommanderLevel 	= stFriendData.iCommanderLevel;
			iCommanderFriendshipPoint = stFriendData.iCommanderFriendshipPoint;

			iUnitAttackerId 	= stFriendData.iAttackerId;
			iAttackerLevel  	= stFriendData.iAttackerLevel;
			iAttackerFriendshipPoint = stFriendData.iAttackerFriendshipPoint;

			iUnitDriverId 		= stFriendData.iDriverId;
			iDriverLevel  		= stFriendData.iDriverLevel;
			iDriverFriendshipPoint = stFriendData.iDriverFriendshipPoint;

			iPartsWeaponId 		= stFriendData.iWeaponPartsId;
			iPartsTopId 		= stFriendData.iTopPartsId;
			iPartsLegId 		= stFriendData.iLegPartsId;
			iPartsSetId 		= stFriendData.iSetPartsId;

			strName = stFriendData.strName;
			iTeamSerialIdx = stFriendData.iFriendSerial;
			iTeamType      = stFriendData.iTeamType;
			lTeamSn    = stFriendData.lSuid;

			iSkillID1				= stFriendData.iSkillID1;
			iSkillID2				= stFriendData.iSkillID2;
			iSkillOwnerUniSn1		= stFriendData.iSkillUnitId1;
			iSkillOwnerUniSn2		= stFriendData.iSkillUnitId2;
			iLevel = stFriendData.iLevel;

			bFriendFlag = stFriendData.bFriendFlag;

			iWeaponTextureId = stFriendData.iWeaponTexture;
			iTopTextureId = stFriendData.iTopTexture;
			iLegTextureId = stFriendData.iLegTexture;
		}


		/// <summary>
		/// Same mapping as ForBattleFriend, plus all nine perk slots written into this instance's
		/// own arrays. The skill owner fields are not set here and keep their earlier values.
		/// </summary>
		public void ForFriendDetail( STFriendDetail stFriendData )
		{
			iUnitCommanderId	= stFriendData.iCommanderId;
			iCommanderLevel 	= stFriendData.iCommanderLevel;

			iUnitAttackerId 	= stFriendData.iAttackerId;
			iAttackerLevel  	= stFriendData.iAttackerLevel;

			iUnitDriverId 		= stFriendData.iDriverId;
			iDriverLevel  		= stFriendData.iDriverLevel;


			iPartsWeaponId 		= stFriendData.iWeaponPartsId;
			iPartsTopId 		= stFriendData.iTopPartsId;
			iPartsLegId 		= stFriendData.iLegPartsId;
			iPartsSetId 		= stFriendData.iSetPartsId;

			strName = stFriendData.strName;
			iTeamSerialIdx = stFriendData.iFriendSerial;
			iTeamType      = stFriendData.iTeamType;
			lTeamSn    = stFriendData.lSuid;

			iSkillID1				= stFriendData.iSkillID1;
			iSkillID2				= stFriendData.iSkillID2;

			iCommanderFriendshipPoint = stFriendData.iCommanderFriendshipPoint;
			iAttackerFriendshipPoint  = stFriendData.iAttackerFriendshipPoint;
			iDriverFriendshipPoint    = stFriendData.iDriverFriendshipPoint;

			iLevel = stFriendData.iLevel;

			bFriendFlag = stFriendData.bFriendFlag;
			iWeaponTextureId = stFriendData.iWeaponTexture;
			iTopTextureId = stFriendData.iTopTexture;
			iLegTextureId = stFriendData.iLegTexture;
			aiCommanderUnitPerk[0]	= stFriendData.iCommanderPerk1;
			aiCommanderUnitPerk[1]	= stFriendData.iCommanderPerk2;
			aiCommanderUnitPerk[2]	= stFriendData.iCommanderPerk3;

			aiAttackerUnitPerk[0]	= stFriendData.iAttackerPerk1;
			aiAttackerUnitPerk[1] 	= stFriendData.iAttackerPerk2;
			aiAttackerUnitPerk[2] 	= stFriendData.iAttackerPerk3;
			
			aiDriverUnitPerk[0]  	= stFriendData.iDriverPerk1;
			aiDriverUnitPerk[1]  	= stFriendData.iDriverPerk2;
			aiDriverUnitPerk[2]  	= stFriendData.iDriverPerk3;
		}
	};


	/*********************************************
		TeamResultData
	*********************************************/
	public class STTeamResultData
	{
		/// <summary>
		/// Field names map one-to-one onto TeamResultData in ToProto. iRemaindedHp becomes
		/// RemainedHP.
		/// </summary>
		public int			iMaxHp; // max HP
		public int			iRemaindedHp; // HP remainded
		public long			lTeamSn;

		public STTeamResultData() {}

		public TeamResultData ToProto()
		{
			return new TeamResultData()
			{
				MaxHP = iMaxHp,
				RemainedHP = iRemaindedHp,
				TeamSn = lTeamSn
			};
		}
	}


	/*********************************************
		TeamSkillData
	*********************************************/

	public class STTeamSkillData{
		/// <summary>
		/// Mirrors TeamSkill field for field. ToProto builds a new TeamSkill on every call, so
		/// changing the result never touches this object.
		/// </summary>
		public int iSkillId;
		public long lUnitSn;
		
		public STTeamSkillData(){
		}
		
		public STTeamSkillData( TeamSkill proto ){ Set( proto ); }	
		public void Set( TeamSkill proto ){
			iSkillId 		= proto.SkillId;
			lUnitSn 	= proto.UnitSn;
		}

		public TeamSkill ToProto(){
			TeamSkill proto = new TeamSkill();
			proto.SkillId		=	iSkillId;
			proto.UnitSn		=	lUnitSn;

			return proto;
		}
	};

	
	//===========================================================
	//
	//  ＊＊　ユニット情報　＊＊
	//
	//===========================================================
	[System.Serializable]
	public class STUnitData : UnitByteData.Param
	{
		/// <summary>
		/// The master fields (iId, iImgId, skills, perks, rarity, stat bounds) are inherited from
		/// UnitByteData.Param and filled by Set. The fields below are per owned unit.
		/// </summary>
		public long lUnitSn;								// ユニットSn
		public int iUnitId;									// ユニットID
		public bool bEvolutionFlag;							// 進化フラグ*
		public int iExp;									// 経験値*
		/// <summary>
		/// Starts at 1, the level at which every stat property returns its minimum.
		/// </summary>
		public int iLevel = 1;								// レベル
		public bool bLock;									// ロックフラグ*
		public bool bTraining;								// 訓練フラグ
		public bool bDefault;								// 固定出撃ユニット判定用
		public int iPrevEvolutionImageId;					// 進化前の画像ID
		public bool bEvolutionImgFlag;						// 進化後の画像を取得しているか *
		public int iMaxLevelRaise;							// 最大レベル追加値
		public int iTeamId;									// 何号車のユニットか(1 - 8 0の場合上陸用所属のユニットと見なす)
		public E_UNIT_TYPE _eJob;                           // ユニットの職業(クライアントのみで使用)
		public int iFriendshipPnt 	= 0;					// 相棒親密度
		public int iPartnerFlag;							// 相棒
		public bool bUnableToUnlock;					// Unable to unlock (for event premium units)
		public bool IsActiveSkillLvUpPopup_1;
		public bool IsActiveSkillLvUpPopup_2;

		public bool bKeep;							// Keep flag

		public STUnitData() {}

		/// <summary>
		/// The order matters. Set copies the master record's id and perks first, and SetProto then
		/// replaces them with this unit's own id, level, lock state and perks. In the reverse order
		/// the master perks would overwrite the owned unit's perks.
		/// </summary>
		public STUnitData(UnitData proto)
		{
			UnitByteData.Param unitByte = TeamDatabase.GetUnit( proto.UnitId );
			Set( unitByte );
			SetProto(proto);
		}
		
		public STUnitData(UnitByteData.Param stUnitByte, int iLevel=0)	{ Set( stUnitByte, iLevel );	}
		/// <summary>
		/// The level and raise are stored before Set runs with 0, and Set skips both when its level
		/// argument is 0, so the values given here survive.
		/// </summary>
		public STUnitData(UnitByteData.Param stUnitByte, int iLevel , int iLevelRaise, E_UNIT_GROWTH eGrowth)	{ 
			this.iLevel = iLevel;
			this.iLevelRaise = iLevelRaise;
			Set( stUnitByte,0 );	
		}

		public bool	IsEventEvolution(){
			// Any iEvoAmount of 0 or more counts as an event evolution. For example, 0 gives true
			// and -1 gives false.
			if( -1 < iEvoAmount ) return true;
			else				  return false;
		}

		public int 	GetEventEvolutionLibId(){
			return iEvoLibId;
		}
		
		public int	GetEventEvolutionAmount(){
			return iEvoAmount;
		}

		public bool IsMaxFriendShipPoint(){
			// Only a partner unit (flag 1) can report maximum friendship, whatever its point
			// total.
			if( 1 == iPartnerFlag && iFriendshipPnt >= Define.AI_KATTA_MAX ) return true;
			else															 return false;
		}

		public int GetSkillLevel(){

			// Bands by friendship points. For example, 4999 gives 0, 5000 gives 1, and any value
			// at or above Define.BEFORE_AI_KATTA_MAX gives 2.
			if( iFriendshipPnt < 5000 ) return 0;
			else if( iFriendshipPnt >= 5000 && iFriendshipPnt < Define.BEFORE_AI_KATTA_MAX ) return 1;
			else																											return 2;
		}

		public int GetImgId(){

			int imgId = iImgId;
			// An evolved unit whose evolved image is not yet unlocked shows the stored previous
			// image. For example, with iImgId 1201 and a base unit, Set stores 1200, so GetImgId
			// returns 1200 until bEvolutionImgFlag turns true. A previous image id of 0 falls back
			// to iImgId.
			if( true == bEvolutionFlag && false == bEvolutionImgFlag && 0 < iPrevEvolutionImageId )
				imgId = iPrevEvolutionImageId;

			return imgId;
		}
		//	IMagegId will be changed soon, so we need new method
		public int GetDefaultImgId(){

			return iImgId;
		}
		//	IMagegId will be changed soon, so we need new method
		public int GetAfterEvolutionImgId(){

			// Returns the stored previous image id, which Set computes as iImgId - 1 for units
			// that have a base unit and otherwise leaves unchanged.
			return iPrevEvolutionImageId;
		}

		/// <summary>
		/// Per-unit values from the server. A level below 1 is only logged and is still kept.
		/// </summary>
		public void SetProto( UnitData proto)
		{
			iId	   = proto.UnitId;
			
			lUnitSn   = proto.UnitSn;
			bEvolutionFlag = proto.EvolutionFlag;
			iExp   = proto.Exp;
			iLevel = proto.Level;
			if(  iLevel < 1 ){ Debug.LogError( "Level input error! 'level < 1'" );}
			iLevelRaise = proto.LevelRaise;

			// Lock code 2 locks the unit and marks it as impossible to unlock. Codes 0 and 1 set
			// the lock flag directly. Any other code leaves bLock as it was, and bUnableToUnlock
			// is never cleared here.
			if( proto.Lock == 2 ) {
				bUnableToUnlock = true;
				bLock = true;
			}

			else {
				if( proto.Lock == 0 )	bLock = false;
				if( proto.Lock == 1 )	bLock = true;
			
			}

			iNextLevelExp = proto.NextLevelUpExp;
			iCurrentMinExp = proto.CurrentLevelMinExp;
			iEvolutionCurrentCount 	= proto.EvolutionCurrentCount;
			bEvolutionImgFlag 		= proto.ImageEvolutionFlag;
			bTraining 				= proto.TrainingUnit;

			iFriendshipPnt			= proto.FriendShipPoint;
			iPartnerFlag			= proto.PartnerFlag;

			// These popup flags are only ever raised here, at 5000 and 10000 points, and are never
			// reset.
			if( iFriendshipPnt >= 5000	) IsActiveSkillLvUpPopup_1 = true;
			if( iFriendshipPnt >= 10000	) IsActiveSkillLvUpPopup_2 = true;
			// Perks
			aiPerkId[ 0 ] = proto.PerkId1;
			// The unit's own perks replace the master perks that Set copied, which is why SetProto
			// has to run after Set.
			aiPerkId[ 1 ] = proto.PerkId2;
			aiPerkId[ 2 ] = proto.PerkId3;

			bKeep = proto.KeepFlag;

		}
		
		/// <summary>
		/// Builds a fresh unit from a reward. Master data comes from the reward's object id, then
		/// the growth state is reset to level 1 with no experience, no raise, no lock and partner
		/// flag -1. The experience bounds are those ExpManager reports for level 1.
		/// </summary>
		public void		Set( RewardObjectData objData )
		{
			iId = objData.ObjectId;
			lUnitSn = objData.ObjectSn;
			UnitByteData.Param unitByte = TeamDatabase.GetUnit( iId );
			Set( unitByte );
			bEvolutionFlag = false;
			iExp   = 0;
			iLevel = 1;
			iPartnerFlag = -1;
			iLevelRaise = 0;
			bLock  = false;
			
			ExpByteData.Param stExpByte		= ExpManager.Get( iLevel );
			iNextLevelExp 			= stExpByte.iMaxExp;
			iCurrentMinExp		    = stExpByte.iMinExp;
			iEvolutionCurrentCount	= 0;
			bEvolutionImgFlag		= false;
		}

		// パラメータ値のセット
		// iLevel: 0は指定なしで、外部から設定することも可能
		public void		Set( UnitByteData.Param stUnitByte, int iLevel=0 )
		{
			// iLevel here is the parameter, which hides the field. With 0, both the current level
			// and iLevelRaise stay unchanged. With a nonzero value, both are taken from the
			// argument and the master record.
			if (0 != iLevel) {  this.iLevel = iLevel; }
			iId   		   			= stUnitByte.iId;
 			iGroup 	  	   			= stUnitByte.iGroup;
			iLibId         			= stUnitByte.iLibId;
			iImgId         			= stUnitByte.iImgId;
			iArtistId      			= stUnitByte.iArtistId;
			iVoiceActorId  			= stUnitByte.iVoiceActorId;			
			iSex						= stUnitByte.iSex;
			eRarity        			= stUnitByte.eRarity;
			iAffiliation   			= stUnitByte.iAffiliation;
			iRaiseType     			= stUnitByte.iRaiseType;
			iDataFriendshipType1	= stUnitByte.iDataFriendshipType1;
			iDataFriendshipType2	= stUnitByte.iDataFriendshipType2;
			iBreakFame				= stUnitByte.iBreakFame;
			iBreakFP				= stUnitByte.iBreakFP;
			iBaseUnitId				= stUnitByte.iBaseUnitId;
			iEvolutionUnitId		= stUnitByte.iEvolutionUnitId;
			if (0 != iLevel) {iLevelRaise	= stUnitByte.iLevelRaise; }

			SetParamMinMax( this ,stUnitByte );

			aiSkillID[ 0 ]    = stUnitByte.aiSkillID[ 0 ];
			aiSkillLevel[ 0 ] = stUnitByte.aiSkillLevel[ 0 ];
			aiSkillID[ 1 ]    = stUnitByte.aiSkillID[ 1 ];
			aiSkillLevel[ 1 ] = stUnitByte.aiSkillLevel[ 1 ];
			aiSkillID[ 2 ]    = stUnitByte.aiSkillID[ 2 ];
			aiSkillLevel[ 2 ] = stUnitByte.aiSkillLevel[ 2 ];
			iEvoLibId		  = stUnitByte.iEvoLibId;
			iEvoAmount		  =	stUnitByte.iEvoAmount;
			
			// Perks
			aiPerkId[ 0 ] = stUnitByte.aiPerkId[ 0 ];
			aiPerkId[ 1 ] = stUnitByte.aiPerkId[ 1 ];
			aiPerkId[ 2 ] = stUnitByte.aiPerkId[ 2 ];

			// Cutin
			iCutin       = stUnitByte.iCutin;

			// Units with a base unit get iImgId - 1 as their previous image. For other units the
			// field keeps its earlier value, 0 on a new object, which GetImgId ignores.
			if( 0 < iBaseUnitId)
				iPrevEvolutionImageId = iImgId - 1;

			// Maps rarity bands to the level at which a stat reaches its maximum. For example,
			// rarity 12 or 112 gives 500, 35 gives 300, and both the 50s and 60s bands give 100. A
			// rarity outside every band leaves iMaxLevelRaise unchanged.
			if(	10 <= (int)eRarity && (int)eRarity <= 13 ||
				110 <= (int)eRarity && (int)eRarity <= 113 ){	iMaxLevelRaise = 500;	}
			else if( 20 <= (int)eRarity && (int)eRarity <= 23 ||
				120 <= (int)eRarity && (int)eRarity <= 123){	iMaxLevelRaise = 400;	}
			else if( 30 <= (int)eRarity && (int)eRarity <= 33 ||
				130 <= (int)eRarity && (int)eRarity <= 133){	iMaxLevelRaise = 300;	}
			else if( 40 <= (int)eRarity && (int)eRarity <= 43 ||
				140 <= (int)eRarity && (int)eRarity <= 143){	iMaxLevelRaise = 200;	}
			else if( 50 <= (int)eRarity && (int)eRarity <= 53 ||
				150 <= (int)eRarity && (int)eRarity <= 153){	iMaxLevelRaise = 100;	}
			else if( 60 <= (int)eRarity && (int)eRarity <= 63 ||
				160 <= (int)eRarity && (int)eRarity <= 163){	iMaxLevelRaise = 100;	}
		}
		
		/// <summary>
		/// strDesc and the return value always end up equal. They hold the skill's full name when
		/// no explanation is asked for, and its description otherwise.
		/// </summary>
		public string GetSkillName( int iSkillGroupId, ref string strDesc, bool bUseExplaination=false){
			
			TextManager.UnitSkillTextData stTextData = TextManager.GetUnitSkillText( iSkillGroupId );
			bool bExplanation = bUseExplaination;
			if( false == bExplanation ){
				strDesc = stTextData.strFullName;
				return stTextData.strFullName;
			}
			strDesc = stTextData.strDesc;
			
			return strDesc;
		}

		public string GetDesc(){
			// Also caches the text in the inherited _strDesc on every call.
			TextManager.Data stText = TextManager.Get( iLibId ,TextManager.E_TYPE.UNIT );
			_strDesc = stText.strText2;
			return _strDesc;
		}
		
		/// <summary>
		/// Progress through the current level as a fraction. For example, bounds 100 to 300 with
		/// iExp 200 give (200-100)/(300-100) = 0.5.
		/// </summary>
		public float GetCurrentExp(){
			
			ExpByteData.Param stExpData = ExpManager.Get( iLevel );
			
			return ( (float)iExp - (float)stExpData.iMinExp)/((float)stExpData.iMaxExp-(float)stExpData.iMinExp);
		}

		/*====================================

			Unit Parameter Access
		 
		====================================*/
		public int iHealth
		{
			// Every stat property is computed on each read from the current iLevel and
			// iMaxLevelRaise, so a change to either takes effect on the next read.
			get{ return CalcGroth_New( iMinHealth, iMaxHealth, this.iLevel, this.iMaxLevelRaise ); }
		}

		public int iVisibility
		{
			get{ return CalcGroth_New( iMinVisibility, iMaxVisibility, this.iLevel, this.iMaxLevelRaise ); }
		}
	
		public int iHitstopReduction
		{
			get{ return CalcGroth_New( iMinHitstopReduction, iMaxHitstopReduction, this.iLevel, this.iMaxLevelRaise ); }
		}

		public int iSpeed
		{
			get{ return CalcGroth_New( iMinSpeed, iMaxSpeed, this.iLevel, this.iMaxLevelRaise );}
		}

		public int iAcceleration
		{
			get{ return CalcGroth_New( iMinAcceleration, iMaxAcceleration, this.iLevel, this.iMaxLevelRaise );}
		}

		public int iRotation
		{
			get{ return CalcGroth_New( iMinRotation, iMaxRotation, this.iLevel, this.iMaxLevelRaise );}
		}

		public int iAttack
		{
			get{ return CalcGroth_New( iMinAttack, iMaxAttack, this.iLevel, this.iMaxLevelRaise );}
		}

		public int iAccuracy
		{
			get{ return CalcGroth_New( iMinAccuracy, iMaxAccuracy, this.iLevel, this.iMaxLevelRaise );}
		}

		public int iCharge
		{
			get{ return CalcGroth_New( iMinCharge, iMaxCharge, this.iLevel, this.iMaxLevelRaise );}
		}

		public int iCriticalPercent
		{
			// The critical value is grown from the Pierce bounds.
			get{ return CalcGroth_New( iMinPierce, iMaxPierce, this.iLevel, this.iMaxLevelRaise ); }
		}

		/// <summary>
		/// Geometric growth, min * (max/min)^((level-1)/(raise-1)), truncated toward zero. For
		/// example, with min 100, max 400 and raise 500, level 250 gives 100 * 4^(249/499), about
		/// 199.7, so 199. Level 500 reaches roughly 400, and levels past the raise go beyond max.
		/// </summary>
		static int CalcGroth_New( int iMin, int iMax,  int iCurLevel, int iMaxLevelRaise ) 
		{
			if(iCurLevel <= 1) { return iMin; }
			// When min equals max the stat returns iMin for every level above 1.
			if(iMax == iMin) { return iMin; }

			float m = (float)iMax / iMin;
    		float n = 1.0f / (iMaxLevelRaise-1.0f);

    		float p = Mathf.Pow(m,n);
    		float q = (iMin * Mathf.Pow(p, iCurLevel-1));
    		int r = (int)q;
    		return r;
		}

		/*====================================

			チーム編成用計算式
		 
		====================================*/
		public int GetTotalUnitsCapa_Attack( int iAddValue, int iAddPercentageValue = 0 )
		{
			// Adds the flat bonus, then a percentage of the sum's absolute value, so a positive
			// percentage always raises the total. For example, attack 200, bonus 50 and 10% give
			// 250 + 25 = 275, while a sum of -40 with 50% gives -40 + 20 = -20. Integer division
			// drops fractions.
			int sum = iAttack + iAddValue;
			int def = (sum < 0) ? (-sum * iAddPercentageValue / 100) : (sum * iAddPercentageValue / 100);
			sum += def;
			
			return sum;
		}
		
		public int GetTotalUnitsCapa_Accuracy( int iAddValue, int iAddPercentageValue = 0 )
		{
			// Same flat-then-percentage rule as the attack total, applied to accuracy. The HP,
			// hitstop, acceleration and critical totals below repeat it for their stats.
			int sum = iAccuracy + iAddValue;
			int def = (sum < 0) ? (-sum * iAddPercentageValue / 100) : (sum * iAddPercentageValue / 100);
			sum += def;
			
			return sum;
		}
		
		public int GetTotalUnitsCapa_HP( int iAddValue, int iAddPercentageValue = 0 )
		{
			int sum = iHealth + iAddValue;
			int def = (sum < 0) ? (-sum * iAddPercentageValue / 100) : (sum * iAddPercentageValue / 100);
			sum += def;
			
			return sum;
		}
		
		public int GetTotalUnitsCapa_HitstopReduction( int iAddValue, int iAddPercentageValue = 0 )
		{
			int sum = iHitstopReduction + iAddValue;
			int def = (sum < 0) ? (-sum * iAddPercentageValue / 100) : (sum * iAddPercentageValue / 100);
			sum += def;
			
			return sum;
		}
		
		public int GetTotalUnitsCapa_Accel( int iAddValue, int iAddPercentageValue = 0 )
		{
			int sum = iAcceleration + iAddValue;
			int def = (sum < 0) ? (-sum * iAddPercentageValue / 100) : (sum * iAddPercentageValue / 100);
			sum += def;
			
			return sum;
		}

		public int GetTotalUnitsCapa_CriticalPercent( int iAddValue, int iAddPercentageValue = 0 )
		{
			int sum = iCriticalPercent + iAddValue;
			int def = (sum < 0) ? (-sum * iAddPercentageValue / 100) : (sum * iAddPercentageValue / 100);
			sum += def;
			
			return sum;
		}
	}
	
	//===========================================================
	//===========================================================

	
	//===========================================================
	//
	//  ＊＊　パーツ情報　＊＊
	//
	//===========================================================
	public class STPartsData{
		/// <summary>
		/// One owned part. lPartsSn is the serial that STTeamData looks up in
		/// SharedData.tableMyParts to get iTextureId.
		/// </summary>
		public long lPartsSn;
		public int iPartsId;
		public bool bLock;
		public int iTextureId;
		public bool bKeep;

		public STPartsData(){
		}
		
		public STPartsData( STPartsData data){
			
			lPartsSn 		= data.lPartsSn;
			iPartsId 		= data.iPartsId;
			bLock 			= data.bLock;
			iTextureId 		= data.iTextureId;
			bKeep 			= data.bKeep;
		}
		
		public STPartsData(PartsData proto){
			bLock 			= proto.Lock;
			iPartsId 		= proto.PartsId;
			lPartsSn 		= proto.PartsSn;
			iTextureId 		= proto.Texture;
			bKeep           = proto.KeepFlag;
		}
		
		/// <summary>
		/// A reward part is never locked and takes its texture from the reward's object parameter.
		/// bKeep stays false.
		/// </summary>
		public STPartsData(RewardObjectData objData){
			bLock 			= false;
			iPartsId 		= objData.ObjectId;
			lPartsSn	 	= objData.ObjectSn;
			iTextureId 		= objData.ObjectParam;
		}
		
		/// <summary>
		/// Reads the genre from the master table that matches the part type. Any type other than
		/// weapon, top or leg returns 0.
		/// </summary>
		public	int		GetGenre( E_PARTS_TYPE eParts ){
			int iGenre = 0;
			
			switch( eParts ){
			case E_PARTS_TYPE.WEAPON:
				TankWeaponData.Param stWeapon = TeamDatabase.GetTankWeaponData( iPartsId);
				iGenre = stWeapon.iGenre;
				break;
			case E_PARTS_TYPE.TOP:
				TankTopData.Param stTop = TeamDatabase.GetTankTopData( iPartsId);
				iGenre = stTop.iGenre;
				break;
			case E_PARTS_TYPE.LEG:
				TankLegData.Param stLeg = TeamDatabase.GetTankLegData( iPartsId );
				iGenre = stLeg.iGenre;
				break;
			}
			return iGenre;
		}

	};

	/// <summary>
	/// Base description of a tank part. GetName and GetReading return empty strings unless a
	/// subclass overrides them.
	/// </summary>
	[System.Serializable]
	public class TankParts{
		public int							iId;
		public int							iLibId;
		public int							iReadNum;
		public string						strIconId;
		public int							iGenre;
		public E_PARTS_TYPE					ePartsType;
		public string						strFileName;
		public string						strTextureName;
		public int							iDevelopLevel;
		public int							iTroubleProof;
		public int							iWeight;
		public E_PARTS_RARITY				eRarity;
		public int							iScale;
		public float						fSize;	
		public int							iGrade;			//読み専の場合は使わない
		public int							iMaterialBack;  //読み専の場合は使わない
		public int							iWhatId;
		public int							iColor;

		protected string					strName;
		protected string					strReading;

		public bool	bHave;
		public int  iTextureNum;	//パーツテキスチャ番号管理

		public TankParts(){}

		public virtual string GetName(){ return string.Empty; }
		public virtual string GetReading(){ return string.Empty; }
		/// <summary>
		/// Maps sizes 1 to 4 to scales of 0.7, 0.85, 1.0 and 1.5. Any other size gives 1.0.
		/// </summary>
		public float GetScaleFactor( int iSize )
		{
			switch( iSize ) {
			case 1:
				return 0.7f;
			case 2:
				return 0.85f;
			case 3:
				return 1.0f;
			case 4:
				return 1.5f;
			default:
				break;
			}
			return 1.0f;
		}
	};
	
	//===========================================================
	//
	//  ＊＊　ミッション情報　＊＊
	//
	//===========================================================
	public class STBaseMission
	{
		/// <summary>
		/// listClearState, listRanks and listActiveBuffs have no initializer and stay null until
		/// assigned. The other lists start empty.
		/// </summary>
		public List<bool>							listClearState;				// 3つのミッションのクリア状態
		
		public List<EpisodeData.STReward>			listRewardObject 		= new List<EpisodeData.STReward>();	// 初クリア時の報酬
		public List<EpisodeData.STReward>			listRewardObjectSRank 	= new List<EpisodeData.STReward>();	// S初クリア時の報酬
		public List<byte>							listRanks;					// ランク	
		public List<STActiveBuffAtMissions>			listActiveBuffs;			// このミッションで発動中のバフ
		public List<GMBuffDiffList>					GMBuffDiffList			= new List<GMBuffDiffList>();				// バフリスト
		/// <summary>
		/// STStoryMission fills this list in the order iConsumeFuel0, iConsumeFuel, iConsumeFuel2,
		/// iConsumeFuel3.
		/// </summary>
		public List<short>							listConsumeFuel			= new List<short>();	// 大・中・小・出撃時の燃料消費
		public List<short>							ListNeedFuel 			= new List<short>();	// 必要な燃料（3、2、1、デフォルト）
		public int 									iEpisodeId;
		public int 									iRewardId;
		public bool 								IsForcedMission; 			//強制出撃用
		public bool									IsWhenForcedMission_MyTeam;
		public bool									IsFavoriteMission;				// お気に入りミッション判定用
		public int									iChapter;						// エピソードタイプ毎の判別
		public int									iEventState;
		public E_EPISODE_TYPE						eEpisodeType;
		public bool									IsRaidMission;
		public long                                 lEpisodeSn;
		public bool									bVeryHardFlag;					// 尻尾ありのVeryHardフラグ
		public bool									bAlreadyGetReward;				// 初クリア報酬取得済みかどうか
		public bool									bAlreadyGetSRankReward;			// S初クリア報酬取得済みかどうか
	}


	//Activeバフ（章でも使ってるけどね）
	public class STActiveBuffAtMissions : GMEventBuffData
	{
		public string		strActiveBuff;
		public int 			iEpisodeId;

		public STActiveBuffAtMissions() {}

		/// <summary>
		/// Copies only the rate, type and end date from the event buff. strActiveBuff stays null.
		/// </summary>
		public STActiveBuffAtMissions(GMEventBuffData proto, int iEpisodeId)
		{
			this.iEpisodeId = iEpisodeId;
			BuffRate 		= proto.BuffRate;
			BuffType 		= proto.BuffType;
			EndDate 		= proto.EndDate;
		}


	}

	/// <summary>
	/// A chapter is itself a mission record that also holds its child missions.
	/// </summary>
	public class STChapter : STBaseMission
	{
		public List<STBaseMission>  listMission;
	}
	
	public class STStoryMission : STBaseMission
	{
	
		public STStoryMission(){
		}
		
		/// <summary>
		/// Copies a subset of fields and shares the list references instead of cloning them. Clear
		/// state, normal rewards, buff lists and episode type keep their initial values.
		/// </summary>
		public STStoryMission(STStoryMission data){
			
			bAlreadyGetReward 		= data.bAlreadyGetReward;
			bAlreadyGetSRankReward 	= data.bAlreadyGetSRankReward;
			listConsumeFuel 		= data.listConsumeFuel;
			iEpisodeId 				= data.iEpisodeId;
			listRanks 				= data.listRanks;
			listRewardObjectSRank 	= data.listRewardObjectSRank;
			IsForcedMission 		= data.IsForcedMission;
			iChapter 				= data.iChapter;
			ListNeedFuel 			= data.ListNeedFuel;
		}
		
		/// <summary>
		/// Clear state, ranks and the buff diff list are taken from the message by reference. Fuel
		/// costs and rewards come from the episode master data and are appended to the lists
		/// created by the field initializers.
		/// </summary>
		public STStoryMission( MissionData proto ){
			GMBuffDiffList			= proto.GMBuffDiffList;
			bAlreadyGetReward 		= proto.AllClearRewardFlag;
			bAlreadyGetSRankReward 	= proto.AllSRankClearRewardFlag;
			listClearState 			= proto.ClearState;
			iEpisodeId 				= proto.EpisodeId;
			
			EpisodeData.Param param = EpisodeManager.instance.GetEpisodeData( iEpisodeId );
			
			listConsumeFuel.Add( (short)param.iConsumeFuel0 );
			listConsumeFuel.Add( (short)param.iConsumeFuel );
			listConsumeFuel.Add( (short)param.iConsumeFuel2 );
			listConsumeFuel.Add( (short)param.iConsumeFuel3 );
			
			for( int i = 0; i < param.aReward.Length; i++){ 				listRewardObject.Add( param.aReward[i] ); }
			for( int i = 0; i < param.aSReward.Length; i++){ 				listRewardObjectSRank.Add( param.aSReward[i] ); }
			
			listRanks = proto.Rank;
			// A mission counts as forced when its episode is marked prepared. It then counts as
			// played with the player's own team only when iPreparedHagane1 is 0, and it is left
			// false otherwise.
			IsForcedMission = EpisodeManager.instance.GetEpisodeData( iEpisodeId ).bPrepared;
			if( IsForcedMission ) IsWhenForcedMission_MyTeam = ( 0 == EpisodeManager.instance.GetEpisodeData( iEpisodeId ).iPreparedHagane1 )? true : false;
		}
	}
}
