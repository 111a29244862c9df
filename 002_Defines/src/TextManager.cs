/*
 * Holds the game's localized text tables in static dictionaries keyed by integer index, and hands
 * out entries by table kind. Init reads the error-protocol and in-game tables from bundled
 * Resources. InitAfterPatch rebuilds the other tables from byte arrays in SharedData.dicDatasText,
 * picking each file by a prefix plus the lowercase language code, and LoadDrama swaps the drama
 * table per episode. Each table file has the same binary head: a row count, a column count, then a
 * column header skipped as 2 bytes per column, followed by rows whose field order depends on the
 * table. Lookups such as Get return a placeholder whose text is the index followed by " - IsNull"
 * when a key is missing. Init and InitAfterPatch must both have run first, or the lookups hit null
 * dictionaries and throw.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextManager
{
	#region E_TYPE
	/// <summary>
	/// Selects the table in Get, and for InitAfterPatch files it also selects the row layout that
	/// LoadAfterPatch reads.
	/// </summary>
	public enum E_TYPE
	{
		ERROR_PROTOCOL,
		TEXT_IN_GAME,

		TEXT,
		UNIT,
		EPISODE,
		WEAPON,
		TOP,
		LEG,
		SKILL_NAME,
		DRAMA,
		BASEMENT,
		UNVERIFIED_GOODS,
		TITLE,
		MISSION,
		ITEM,
		SHOP,
		EVENT_BUFF,
		TIP,
		HELP,
		RAW_TEXT,
		MISSION_CONDITION_TEXT,
		QUEST,
		ACHIEVE,
		Buff,
		GALLERY,
		GATYA_SETTING,
		SET_HAGANE,
		BADWORD,
		TUTORIAL_NAME,
		ARTIST_ACTOR_NAME,
		PREPARED_HAGANE_TEXT,
		GATYA_BONUS,
		FAME_GATYA_OBJECT,
		OBJECT_KIND,
		// 18.12.02 신규 추가 처리.
		NEWADDTEXT,
	}
	#endregion

	#region CLASS
	/// <summary>
	/// One row of a generic table; which fields are filled depends on the layout branch in
	/// LoadAfterPatch that read it, and the rest keep their defaults.
	/// </summary>
	public class Data
	{
		public int		iIdx;
		public int		iIdx2;

		/// <summary>
		/// Only the default branch of LoadAfterPatch fills this, from a single byte that comes
		/// before the text.
		/// </summary>
		public int		iFontSize;
		public string	strText;

		public int		iFontSize2;
		public string	strText2;

		public string	strText3;
	}

	/// <summary>
	/// One row of the FameGatya table read by LoadFameGatyaSetting: an int index followed by five
	/// strings in this field order.
	/// </summary>
	public class FameGatyaText
	{
		public int		iIdx;
		public string	strName;
		public string	strRank1;
		public string	strRank2;
		public string	strRank3;
		public string	strNotice;
	}

	/// <summary>
	/// One row of the skill table; LoadUnitSkillText reads the index as a short and then five
	/// strings in declaration order.
	/// </summary>
	public class UnitSkillTextData
	{
		public int		iIdx;
		public string	strSkillIcon;
		public string	strFullName;
		public string strDesc;
		public string strText1;
		public string strText2;
	}

	/// <summary>
	/// One row of the buff table; the row layout is a short index, the text, then a one-byte type
	/// read after the text.
	/// </summary>
	public class BuffDebuffTextData
	{
		public int		iIdx;
		public string	strText;
		public int		iType;
	}
	#endregion

	/// <summary>
	/// Filled by Init from Resources, not by InitAfterPatch, so it exists before any patch data has
	/// arrived.
	/// </summary>
	static Dictionary<int, Data> dicErrorProtocol;
	static Dictionary<int, Data> dicInGame;
	/// <summary>
	/// Also answers ERROR_PROTOCOL lookups for indices of -101 and below, see Get.
	/// </summary>
	static Dictionary<int, Data> dicText;
	static Dictionary<int, Data> dicBadword;
	static Dictionary<int, Data> dicUnit;
	static Dictionary<int, Data> dicEpisode;
	static Dictionary<int, Data> dicWeapon;
	static Dictionary<int, Data> dicTop;
	static Dictionary<int, Data> dicLeg;
	static Dictionary<int, Data> dicSet;
	static Dictionary<int, UnitSkillTextData> dicSkill;
	static Dictionary<int, Data> dicPerk;
	static Dictionary<int, Data> dicBase;
	static Dictionary<int, Data> dicUnGoods;
	static Dictionary<int, Data> dicTitle;
	/// <summary>
	/// Public and refilled by every LoadDrama call, so it only ever holds the lines of the most
	/// recently loaded episode.
	/// </summary>
	public static Dictionary<int, Data> dicDrama;
	static Dictionary<int, Data> dicMission;
	static Dictionary<int, Data> dicMissionCondition;
	static Dictionary<int, Data> dicItem;
	static Dictionary<int, Data> dicShop;
	static Dictionary<int, Data> dicEventBuff;
	static Dictionary<int, Data> dicTip;
	static Dictionary<int, Data> dicHelp;
	static Dictionary<int, Data> dicRaw;
	static Dictionary<int, Data> dicQuest;
	static Dictionary<int, Data> dicAchieve;
	static Dictionary<int, BuffDebuffTextData> dicBuffDebuffText;
	static Dictionary<int, Data> dicGallery;
	static Dictionary<int, Data> dicGatyaSetting;
	static Dictionary<int, Data> dicTutorialName;
	static Dictionary<int, Data> dicArtistAndActor;
	static Dictionary<int, Data> dicPrepared;
	static Dictionary<int, Data> dicGatyaBonus;
	static Dictionary<int, FameGatyaText> dicFameGatyaSetting;
	static Dictionary<int, Data> dicFameGatyaObject;
	static Dictionary<int, Data> dicObjectKind;

	// 18.12.02 신규 추가 각종 시스템 처리용.
	static Dictionary<int, NewAddTextData> dicNewAddTexts;

	// 18.12.02 신규 추가 처리.
	public class NewAddTextData
	{
		public int iIdx;
		public string strText;
	}

	/// <summary>
	/// Each table is given a fresh dictionary before Load fills it, because Load adds into the
	/// passed dictionary and a duplicate index from an earlier call would throw.
	/// </summary>
	public static void Init()
	{
		dicInGame = new Dictionary<int, Data>();
		dicErrorProtocol = new Dictionary<int, Data>();		
		// Load has no catch, so a missing asset or a duplicate index throws out of Init to its
		// caller.
		Load( E_TYPE.ERROR_PROTOCOL, ref dicErrorProtocol );
		Load( E_TYPE.TEXT_IN_GAME, ref dicInGame );
	}

	/// <summary>
	/// Every dictionary is replaced, not cleared, so a repeated call drops old rows. A reference
	/// obtained earlier, for example from GetBadwordDictionary, keeps pointing at the old instance.
	/// </summary>
	public static void InitAfterPatch()
	{
		// The lowercase language code forms the suffix of every file key below; switching language
		// and calling this again loads the other set.
		string		strLanguage = App.language.GetLowerText();

		dicText		= new Dictionary<int, Data>();
		dicBadword	= new Dictionary<int, Data>();
		dicUnit		= new Dictionary<int, Data>();
		dicEpisode	= new Dictionary<int, Data>();
		dicWeapon	= new Dictionary<int, Data>();
		dicTop		= new Dictionary<int, Data>();
		dicLeg		= new Dictionary<int, Data>();
		dicSet		= new Dictionary<int, Data>();
		dicSkill	= new Dictionary<int, UnitSkillTextData>();
		dicPerk		= new Dictionary<int, Data>();
		dicBase		= new Dictionary<int, Data>();
		dicUnGoods	= new Dictionary<int, Data>();
		dicTitle	= new Dictionary<int, Data>();
		dicDrama	= new Dictionary<int, Data>();
		dicMission	= new Dictionary<int, Data>();
		dicMissionCondition	= new Dictionary<int, Data>();
		dicItem		= new Dictionary<int, Data>();
		dicShop		= new Dictionary<int, Data>();
		dicEventBuff  = new Dictionary<int, Data>();
		dicTip		= new Dictionary<int, Data>();
		dicHelp		= new Dictionary<int, Data>();
		dicRaw		= new Dictionary<int, Data>();
		dicQuest		= new Dictionary<int, Data>();
		dicAchieve	= new Dictionary<int, Data>();
		dicBuffDebuffText = new Dictionary<int, BuffDebuffTextData>();
		dicGallery	= new Dictionary<int, Data>();
		dicGatyaSetting	= new Dictionary<int, Data>();
		dicTutorialName = new Dictionary<int, Data>();
		dicArtistAndActor = new Dictionary<int, Data>();
		dicPrepared	= new Dictionary<int, Data>();
		dicGatyaBonus	= new Dictionary<int, Data>();
		dicFameGatyaSetting	= new Dictionary<int, FameGatyaText>();
		dicFameGatyaObject	= new Dictionary<int, Data>();
		dicObjectKind = new Dictionary<int, Data>();

		// The main text table is keyed by the bare language code with no prefix. A file missing
		// from SharedData leaves its table empty without any error.
		LoadAfterPatch( strLanguage, E_TYPE.TEXT, ref dicText );
		LoadAfterPatch( "badword"+strLanguage, E_TYPE.BADWORD, ref dicBadword );
		LoadAfterPatch( "unit"+strLanguage, E_TYPE.UNIT, ref dicUnit );
		LoadAfterPatch( "episode"+strLanguage, E_TYPE.EPISODE, ref dicEpisode );
		LoadAfterPatch( "tankweapon"+strLanguage, E_TYPE.WEAPON, ref dicWeapon );
		LoadAfterPatch( "tanktop"+strLanguage, E_TYPE.TOP, ref dicTop );
		LoadAfterPatch( "tankleg"+strLanguage, E_TYPE.LEG, ref dicLeg );
		LoadAfterPatch( "tankset"+strLanguage, E_TYPE.SET_HAGANE, ref dicSet );
		LoadAfterPatch( "basetext"+strLanguage, E_TYPE.BASEMENT, ref dicBase );
		LoadAfterPatch( "ungoods"+strLanguage, E_TYPE.UNVERIFIED_GOODS, ref dicUnGoods );
        // The skill and buff loaders fill dicSkill and dicBuffDebuffText directly instead of
        // taking a ref, so those two dictionaries must be created above before these calls.
        LoadUnitSkillText("skill" + strLanguage);
		LoadAfterPatch( "TitleData"+strLanguage, E_TYPE.TITLE, ref dicTitle );
		LoadAfterPatch( "mission"+strLanguage, E_TYPE.MISSION, ref dicMission );
		LoadAfterPatch( "item"+strLanguage, E_TYPE.ITEM, ref dicItem );
		LoadAfterPatch( "shop"+strLanguage, E_TYPE.SHOP, ref dicShop );
		LoadAfterPatch( "EventBuff"+strLanguage, E_TYPE.EVENT_BUFF, ref dicEventBuff );
		LoadAfterPatch( "tip"+strLanguage, E_TYPE.TIP, ref dicTip );
		LoadAfterPatch( "HelpText"+strLanguage, E_TYPE.HELP, ref dicHelp );
		LoadAfterPatch( "Raw"+strLanguage, E_TYPE.RAW_TEXT, ref dicRaw );
		LoadAfterPatch( "mc"+strLanguage, E_TYPE.MISSION_CONDITION_TEXT, ref dicMissionCondition );
		LoadAfterPatch( "Quest"+strLanguage, E_TYPE.QUEST, ref dicQuest );
		LoadAfterPatch( "Achievement"+strLanguage, E_TYPE.ACHIEVE, ref dicAchieve );
        LoadBuffDebuffText("buff" + strLanguage);
		LoadAfterPatch( "GalleryText_"+strLanguage, E_TYPE.GALLERY, ref dicGallery );
		LoadAfterPatch( "gatyasetting" + strLanguage, E_TYPE.GATYA_SETTING, ref dicGatyaSetting );
		LoadAfterPatch( "TutorialName_" + strLanguage, E_TYPE.TUTORIAL_NAME, ref dicTutorialName );
		// TutorialTextManager.Load runs right after the tutorial names are loaded.
		TutorialTextManager.Load();
		LoadAfterPatch( "ArtistAndActor"+strLanguage, E_TYPE.ARTIST_ACTOR_NAME, ref dicArtistAndActor );
		LoadAfterPatch( "preparedhagane"+strLanguage, E_TYPE.PREPARED_HAGANE_TEXT, ref dicPrepared );
		LoadAfterPatch( "gatyabonus"+strLanguage, E_TYPE.GATYA_BONUS, ref dicGatyaBonus );
		LoadAfterPatch( "FameGatyaObject" + strLanguage, E_TYPE.FAME_GATYA_OBJECT, ref dicFameGatyaObject );
		LoadAfterPatch( "DataObjectKind" + strLanguage, E_TYPE.OBJECT_KIND, ref dicObjectKind );

		LoadFameGatyaSetting( "FameGatya"+strLanguage );

		// 18.12.01 신규 추가 처리.
		dicNewAddTexts = new Dictionary<int, NewAddTextData>();
		// Unlike the tables above, this dictionary is only created here, so GetNewAddText throws
		// until InitAfterPatch has run.
		LoadNewAddText( "NewAddText_" + App.language.GetLowerText() );
	}

    /// <summary>
    /// Empties the tables but leaves the dictionaries in place, so after this call Get returns
    /// placeholders instead of throwing.
    /// </summary>
    public static void Clear()
    {
        // These two checks make the call a no-op until both Init and InitAfterPatch have created
        // their dictionaries; without them, the Clear calls below would throw on null.
        if (dicInGame == null) return;
        if (dicText == null) return;

        dicInGame.Clear();
        dicText.Clear();
        dicBadword.Clear();
        dicUnit.Clear();
        dicEpisode.Clear();
        dicWeapon.Clear();
        dicTop.Clear();
        dicLeg.Clear();
        dicSet.Clear();
        dicSkill.Clear();
        dicPerk.Clear();
        dicDrama.Clear();
        dicBase.Clear();
        dicUnGoods.Clear();
        dicTitle.Clear();
        dicMission.Clear();
        dicMissionCondition.Clear();
        dicItem.Clear();
        dicShop.Clear();
        dicEventBuff.Clear();
        dicTip.Clear();
        dicHelp.Clear();
        dicRaw.Clear();
        dicQuest.Clear();
        dicBuffDebuffText.Clear();
        dicGallery.Clear();
        dicGatyaSetting.Clear();
        dicTutorialName.Clear();
        dicArtistAndActor.Clear();
        dicFameGatyaSetting.Clear();
        dicFameGatyaObject.Clear();
        dicObjectKind.Clear();
    }

	/// <summary>
	/// Reads one of the two tables bundled under Resources/InGameText, named by type plus the
	/// lowercase language code. Rows are always an int index followed by a string, whatever the
	/// column count.
	/// </summary>
	static void Load( E_TYPE eType, ref Dictionary<int, Data> dic )
	{
		string		strFN = string.Empty;
		switch( eType ) {
			case E_TYPE.ERROR_PROTOCOL: strFN = "inerrpro"; break;
			case E_TYPE.TEXT_IN_GAME: strFN = "ingame"; break;
		}

		// The cast assumes the resource exists and is a TextAsset; otherwise asset is null and
		// reading .bytes throws.
		TextAsset			asset	= (TextAsset)Resources.Load( "InGameText/"+strFN+App.language.GetLowerText() );
		byte[]				pData	= asset.bytes;
		CIn					kIn		= new CIn( pData );

        // The head is read in a fixed order, row count then column count, and the same order is
        // used by every loader in this class.
        int iDataCount = kIn.ReadInt();
        int iColCount = kIn.ReadInt();

        // column 통째로 skip
        kIn.ReadBytes(2 * iColCount);

		for( int i=0; i<iDataCount; i++ ) {
			Data d		= new Data();
			d.iIdx	= kIn.ReadInt();
			d.strText	= kIn.ReadString();

			// Dictionary.Add throws ArgumentException on a repeated index instead of overwriting.
			dic.Add( d.iIdx, d );
		}
	}

	/// <summary>
	/// Parses one patched table from SharedData.dicDatasText into dic, using the row layout that
	/// belongs to eType. Returns quietly if the key is absent.
	/// </summary>
	static void LoadAfterPatch( string strFN, E_TYPE eType, ref Dictionary<int, Data> dic )
	{
        if (SharedData.dicDatasText == null || !SharedData.dicDatasText.ContainsKey(strFN)) return;
		// Declared outside the try so the catch can report which row failed; rows added before the
		// failure stay in dic and the rest of the file is not read.
		int iLine = 0;
		try
		{
			byte[]				pData	= SharedData.dicDatasText[strFN];
			CIn					kIn		= new CIn( pData );

            int iDataCount  = kIn.ReadInt();
            int iColCount   = kIn.ReadInt();

            // column 통째로 skip
            kIn.ReadBytes(2 * iColCount);

			// The explicit cases below take priority over default regardless of their position.
			// Only types without a case, such as TEXT, EPISODE, TITLE or MISSION, fall through to
			// the column-count branches.
			switch( eType )
			{
				default:
					// 정리상으로 보기 좋게 처리.
					if( 3 == iColCount )
					{
						iLine = 0;
						for( ; iLine<iDataCount; iLine++ )
						{
							Data d		= new Data();
							d.iIdx		= kIn.ReadInt();
							d.iFontSize	= kIn.ReadByte();
							d.strText	= kIn.ReadString();

							dic.Add( d.iIdx, d );
						}
					}
					else if( 2 == iColCount )
					{
						iLine = 0;
						for( ; iLine<iDataCount; iLine++ )
						{
							Data d		= new Data();
							d.iIdx		= kIn.ReadInt();
							d.strText	= kIn.ReadString();

							dic.Add( d.iIdx, d );
						}
					}
					else
					{
						iLine = 0;
						for( ; iLine<iDataCount; iLine++ )
						{
							Data d		= new Data();
							d.iIdx		= kIn.ReadInt();
							d.iFontSize	= kIn.ReadByte();
							d.strText	= kIn.ReadString();
							d.iFontSize2= kIn.ReadByte();
							d.strText2	= kIn.ReadString();

							dic.Add( d.iIdx, d );
						}
					}
					break;

				// 아이디:스트링
				case E_TYPE.RAW_TEXT:
				case E_TYPE.MISSION_CONDITION_TEXT:
				case E_TYPE.GATYA_SETTING:
				case E_TYPE.ARTIST_ACTOR_NAME:
					iLine = 0;
					for( ; iLine<iDataCount; iLine++ )
					{
						Data d		= new Data();
						d.iIdx		= kIn.ReadInt();
						d.strText	= kIn.ReadString();

						dic.Add( d.iIdx, d );
					}
					break;

				// 아이디:스트링:스트링
				case E_TYPE.WEAPON:
				case E_TYPE.TOP:
				case E_TYPE.LEG:
				case E_TYPE.QUEST:
				case E_TYPE.SET_HAGANE:
				case E_TYPE.GATYA_BONUS:
				case E_TYPE.FAME_GATYA_OBJECT:
					iLine = 0;
					for( ; iLine<iDataCount; iLine++ )
					{
						Data d		= new Data();
						d.iIdx		= kIn.ReadInt();
						d.strText	= kIn.ReadString();
						d.strText2	= kIn.ReadString();

						dic.Add( d.iIdx, d );
					}
					break;

				// 아이디:숫자:스트링
				case E_TYPE.TUTORIAL_NAME:
					iLine = 0;
					for( ; iLine<iDataCount; iLine++ )
					{
						Data d		= new Data();
						d.iIdx		= kIn.ReadShort();
						d.strText	= kIn.ReadString();

						dic.Add( d.iIdx, d );
					}
					break;

				// 아이디:스트링:스트링
				// 이름:이미지ID
				case E_TYPE.GALLERY:
					iLine = 0;
					for( ; iLine<iDataCount; iLine++ )
					{
						Data d		= new Data();
						d.iIdx		= kIn.ReadShort();
						d.strText	= kIn.ReadString();
						d.strText2	= kIn.ReadString();

						dic.Add( d.iIdx, d );
					}
					break;

				// 아이디:스트링:스트링:스트링
				case E_TYPE.ITEM:
				case E_TYPE.SHOP:
				case E_TYPE.EVENT_BUFF:
				case E_TYPE.ACHIEVE:
					iLine = 0;
					for( ; iLine<iDataCount; iLine++ )
					{
						Data d		= new Data();
						d.iIdx		= kIn.ReadInt();
						d.strText	= kIn.ReadString();
						d.strText2	= kIn.ReadString();
						d.strText3	= kIn.ReadString();

						dic.Add( d.iIdx, d );
					}
					break;

				// 18.01.05 이름:스트링
				case E_TYPE.UNIT:
				case E_TYPE.HELP:
					iLine = 0;
					for( ; iLine<iDataCount; iLine++ )
					{
						Data d		= new Data();
						d.iIdx		= kIn.ReadInt();
						d.strText	= kIn.ReadString();
						d.strText2	= kIn.ReadString();

						dic.Add( d.iIdx, d );
					}
					break;

				// 19.01.10 아이디:제목스트링:내용스트링
				case E_TYPE.PREPARED_HAGANE_TEXT:
					iLine = 0;
					for( ; iLine<iDataCount; iLine++ )
					{
						Data d		= new Data();
						d.iIdx		= kIn.ReadShort();
						d.strText	= kIn.ReadString();
						d.strText2	= kIn.ReadString();

						dic.Add(d.iIdx, d);
					}
					break;

				// 아이디:스트링
				case E_TYPE.OBJECT_KIND:
					iLine = 0;
					for( ; iLine<iDataCount; iLine++ )
					{
						Data d		= new Data();
						d.iIdx		= kIn.ReadSByte();
						d.strText	= kIn.ReadString();

						dic.Add( d.iIdx, d );
					}
					break;
			}
		}
		catch ( System.Exception e )
		{
			// Errors go to an on-screen popup under the "overlay" object instead of being
			// rethrown, so InitAfterPatch carries on with the next table.
			PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay" ), Debug.GetLastLog() + "\n" + string.Format( "{0}\n{1}\n{2}", strFN, eType, e ) + string.Format( "\n<color=#ffff00>Line Is {0}</color>", iLine ), PopupError.E_ACTION.NONE );
		}
	}

	/// <summary>
	/// Loads the NEWADDTEXT rows, each an int index and one string, into dicNewAddTexts. Uses the
	/// same skip-if-absent and popup-on-failure pattern as LoadAfterPatch.
	/// </summary>
	static void LoadNewAddText(string strFN)
	{
		if( SharedData.dicDatasText == null || false == SharedData.dicDatasText.ContainsKey( strFN ) ) return;

		int iLine = 0;
		try
		{
			byte[]				pData	= SharedData.dicDatasText[ strFN ];
			CIn					kIn		= new CIn( pData );

			int iDataCount	= kIn.ReadInt();
			int iColCount	= kIn.ReadInt();

			// column 통째로 스킵.
			kIn.ReadBytes( 2 * iColCount );
			iLine = 0;
			for( ; iLine < iDataCount; ++iLine )
			{
				NewAddTextData kData = new NewAddTextData();
				kData.iIdx	 = kIn.ReadInt();
				kData.strText = kIn.ReadString();

				dicNewAddTexts.Add( kData.iIdx, kData );
			}
		}
		catch( System.Exception e )
		{
			PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay" ), Debug.GetLastLog() + "\n" + string.Format( "<color=#ff0000>{0} :: {1}</color>", "buff(BuffText)", e ) + string.Format( "\n<color=#ffff00>Line Is {0}</color>", iLine ), PopupError.E_ACTION.NONE );
		}
	}

	/// <summary>
	/// Missing keys return a new placeholder holding "index - IsNull"; it is not stored, so each
	/// miss returns a different object.
	/// </summary>
	public static NewAddTextData GetNewAddText(int iIndex)
	{
		if( !dicNewAddTexts.ContainsKey( iIndex ) )
			return new NewAddTextData() { strText = iIndex + " - IsNull" };

		return dicNewAddTexts[ iIndex ];
	}

	/// <summary>
	/// Five strings per row after the int index, read in the order of the FameGatyaText fields.
	/// </summary>
	static void LoadFameGatyaSetting( string strFN )
	{
		if( SharedData.dicDatasText == null || false == SharedData.dicDatasText.ContainsKey( strFN ) ) return;

		int					iLine	= 0;
		try
		{
			byte[]					pData	= SharedData.dicDatasText[ strFN ];
			CIn						kIn		= new CIn( pData );

            int iDataCount  = kIn.ReadInt();
            int iColCount   = kIn.ReadInt();

            // column 통째로 skip
            kIn.ReadBytes(2 * iColCount);

			iLine = 0;
			for( ; iLine < iDataCount; ++iLine )
			{
				FameGatyaText			kItem	= new FameGatyaText();

				kItem.iIdx			= kIn.ReadInt();
				kItem.strName		= kIn.ReadString();
				kItem.strRank1		= kIn.ReadString();
				kItem.strRank2		= kIn.ReadString();
				kItem.strRank3		= kIn.ReadString();
				kItem.strNotice		= kIn.ReadString();

				dicFameGatyaSetting.Add( kItem.iIdx, kItem );
			}
		}
		catch ( System.Exception e )
		{
			PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay" ), Debug.GetLastLog() + "\n" + string.Format( "<color=#ff0000>{0} :: {1}</color>", "buff(BuffText)", e ) + string.Format( "\n<color=#ffff00>Line Is {0}</color>", iLine ), PopupError.E_ACTION.NONE );
		}
	}

    /// <summary>
    /// Fills dicSkill, which must already exist; the index is read as a short and widened to the
    /// int key.
    /// </summary>
    static void LoadUnitSkillText(string strFN)
    {
        if (SharedData.dicDatasText == null || false == SharedData.dicDatasText.ContainsKey(strFN)) return;

        int iLine = 0;
        try
        {
            byte[] pData = SharedData.dicDatasText[strFN];
            CIn kIn = new CIn(pData);

            int iDataCount	= kIn.ReadInt();
            int iColCount	= kIn.ReadInt();

            // column 통째로 skip
            kIn.ReadBytes(2 * iColCount);

            iLine = 0;
            for (; iLine < iDataCount; ++iLine)
            {
                UnitSkillTextData kItem = new UnitSkillTextData();

                kItem.iIdx			= kIn.ReadShort();
                kItem.strSkillIcon	= kIn.ReadString();
                kItem.strFullName	= kIn.ReadString();
                kItem.strDesc		= kIn.ReadString();
                kItem.strText1		= kIn.ReadString();
                kItem.strText2		= kIn.ReadString();

                dicSkill.Add(kItem.iIdx, kItem);
            }
        }
        catch (System.Exception e)
        {
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), Debug.GetLastLog() + "\n" + string.Format("<color=#ff0000>{0} :: {1}</color>", "Unit(UnitSkillText)", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", iLine), PopupError.E_ACTION.NONE);
        }
    }

    /// <summary>
    /// The type byte comes after the text in each row, so the field order here must match the file
    /// exactly.
    /// </summary>
    static void LoadBuffDebuffText(string strFN)
    {
        if (SharedData.dicDatasText == null || false == SharedData.dicDatasText.ContainsKey(strFN)) return;

        int iLine = 0;
        try
        {
            byte[] pData = SharedData.dicDatasText[strFN];
            CIn kIn = new CIn(pData);

            int iDataCount = kIn.ReadInt();
            int iColCount  = kIn.ReadInt();

            // column 통째로 skip	
            kIn.ReadBytes(2 * iColCount);

            iLine = 0;
            for (; iLine < iDataCount; ++iLine)
            {
                BuffDebuffTextData kItem = new BuffDebuffTextData();

                kItem.iIdx		= kIn.ReadShort();
                kItem.strText	= kIn.ReadString();
                kItem.iType		= kIn.ReadByte();

                dicBuffDebuffText.Add(kItem.iIdx, kItem);
            }
        }
        catch (System.Exception e)
        {
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), Debug.GetLastLog() + "\n" + string.Format("<color=#ff0000>{0} :: {1}</color>", "buff(BuffText)", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", iLine), PopupError.E_ACTION.NONE);
        }
    }

	/// <summary>
	/// Clears before checking for the file, so a missing episode leaves the drama table empty
	/// rather than holding the previous episode. Assumes InitAfterPatch has created dicDrama.
	/// </summary>
	public static void LoadDrama(string strEpisode)
	{
		string		strLanguage = App.language.GetLowerText();

		dicDrama.Clear();

		string			strFN	= strEpisode + strLanguage;
		// Drama files come from a separate store, SharedData.dicDatasDramaText, keyed by episode
		// name plus language.
		if (SharedData.dicDatasDramaText == null || !SharedData.dicDatasDramaText.ContainsKey(strFN)) return;

		byte[]			pData	= SharedData.dicDatasDramaText[strFN];
		CIn				kIn		= new CIn( pData );
        int iDataCount	= kIn.ReadInt();
        int iColCount	= kIn.ReadInt();

        // column 통째로 skip
        kIn.ReadBytes(2 * iColCount);


		for( int i = 0; i < iDataCount; i++ )
		{
			Data d		= new Data();
			d.iIdx		= kIn.ReadInt();
			d.strText	= kIn.ReadString();

			// A repeated index keeps the first row and skips the later ones, so this loader cannot
			// throw on duplicates the way Add-based loaders do.
			if( !dicDrama.ContainsKey(d.iIdx) ) dicDrama.Add( d.iIdx, d );
		}
	}

	/*
	 * Badword 를 스트가 얻어가는 전용 함수
	 */
	public static Dictionary<int, Data> GetBadwordDictionary()
	{
		// Returns the live dictionary, not a copy; callers that change it change the table itself.
		return dicBadword;
	}

	/* Data를 받아서 텍스트와 Fontsize 스트링을 돌려줌.
	*/
	public static Data Get( int iIdx, E_TYPE eType=E_TYPE.TEXT)
	{
		// Returns the stored Data instance itself, so a caller that edits it alters the shared
		// table entry.
		switch( eType ) {
		case E_TYPE.TEXT_IN_GAME :
			if( dicInGame.ContainsKey( iIdx ) ) return dicInGame[ iIdx ];
			break;
		case E_TYPE.TEXT :
			if( dicText.ContainsKey( iIdx ) ) return dicText[ iIdx ];
			break;
		case E_TYPE.UNIT :
			if( dicUnit.ContainsKey( iIdx ) ) return dicUnit[ iIdx ];
			break;
		case E_TYPE.EPISODE :
			if( dicEpisode.ContainsKey( iIdx ) ) return dicEpisode[ iIdx ];
			break;
		case E_TYPE.WEAPON :
			if( dicWeapon.ContainsKey( iIdx ) ) return dicWeapon[ iIdx ];
			break;
		case E_TYPE.TOP :
			if( dicTop.ContainsKey( iIdx ) ) return dicTop[ iIdx ];
			break;
		case E_TYPE.LEG :
			if( dicLeg.ContainsKey( iIdx ) ) return dicLeg[ iIdx ];
			break;
		case E_TYPE.SET_HAGANE :
			if( dicSet.ContainsKey( iIdx ) ) return dicSet[ iIdx ];
			break;
		case E_TYPE.BASEMENT :
			if( dicBase.ContainsKey( iIdx ) ) return dicBase[ iIdx ];
			break;
		case E_TYPE.UNVERIFIED_GOODS :
			if( dicUnGoods.ContainsKey( iIdx ) ) return dicUnGoods[ iIdx ];
			break;
		case E_TYPE.TITLE :
			if( dicTitle.ContainsKey( iIdx ) ) return dicTitle[ iIdx ];
			break;
		case E_TYPE.MISSION :
			if( dicMission.ContainsKey( iIdx ) ) return dicMission[ iIdx ];
			break;
		case E_TYPE.MISSION_CONDITION_TEXT :
			if( dicMissionCondition.ContainsKey( iIdx ) ) return dicMissionCondition[ iIdx ];
			break;
		case E_TYPE.ITEM :
			if( dicItem.ContainsKey( iIdx ) ) return dicItem[ iIdx ];
			break;
		case E_TYPE.SHOP :
			if( dicShop.ContainsKey( iIdx ) ) return dicShop[ iIdx ];
			break;
		case E_TYPE.EVENT_BUFF :
			if( dicEventBuff.ContainsKey( iIdx ) ) return dicEventBuff[ iIdx ];
			break;
		case E_TYPE.TIP :
			if( dicTip.ContainsKey( iIdx ) ) return dicTip[ iIdx ];
			break;
		case E_TYPE.HELP :
			if( dicHelp.ContainsKey( iIdx ) ) return dicHelp[ iIdx ];
			break;
		case E_TYPE.RAW_TEXT :
			if( dicRaw.ContainsKey( iIdx ) ) return dicRaw[ iIdx ];
			break;
		case E_TYPE.ERROR_PROTOCOL :
			// Example: Get(-101, ERROR_PROTOCOL) looks in dicText, while Get(-100, ERROR_PROTOCOL)
			// looks in dicErrorProtocol; a miss in either falls through to the placeholder.
			if( iIdx <= -101 ) {
				if( dicText.ContainsKey( iIdx ) ) return dicText[ iIdx ];
			} else if( dicErrorProtocol.ContainsKey( iIdx ) ) return dicErrorProtocol[ iIdx ];
			break;
		case E_TYPE.QUEST :
			if( dicQuest.ContainsKey( iIdx ) ) return dicQuest[ iIdx ];
			break;
		case E_TYPE.ACHIEVE :
			if( dicAchieve.ContainsKey( iIdx ) ) return dicAchieve[ iIdx ];
			break;
		case E_TYPE.GALLERY :
			if( dicGallery.ContainsKey( iIdx ) ) return dicGallery[ iIdx ];
			break;
		case E_TYPE.GATYA_SETTING :
			if( dicGatyaSetting.ContainsKey( iIdx ) ) return dicGatyaSetting[ iIdx ];
			break;
		case E_TYPE.TUTORIAL_NAME :
			if( dicTutorialName.ContainsKey( iIdx ) ) return dicTutorialName[ iIdx ];
			break;
		case E_TYPE.ARTIST_ACTOR_NAME :
			if( dicArtistAndActor.ContainsKey( iIdx ) ) return dicArtistAndActor[ iIdx ];
			break;
		case E_TYPE.PREPARED_HAGANE_TEXT :
			if (dicPrepared.ContainsKey(iIdx)) return dicPrepared[iIdx];
			break;
		case E_TYPE.GATYA_BONUS :
			if( dicGatyaBonus.ContainsKey( iIdx ) ) return dicGatyaBonus[ iIdx ];
			break;
		case E_TYPE.OBJECT_KIND:
			if( dicObjectKind.ContainsKey( iIdx ) ) return dicObjectKind[ iIdx ];
			break;
		case E_TYPE.FAME_GATYA_OBJECT :
			if( dicFameGatyaObject.ContainsKey( iIdx ) ) return dicFameGatyaObject[ iIdx ];
			break;
		// DRAMA, SKILL_NAME, BADWORD, Buff and NEWADDTEXT have no case here; they log an error and
		// then return the placeholder.
		default:
			Debug.LogError( "E_TYPE is wrong " + eType );
			break;
		}
		// Example: Get(5, E_TYPE.UNIT) with no row 5 returns a new Data whose strText is "5 -
		// IsNull" and whose other fields are defaults.
		return new Data() { strText= iIdx + " - IsNull" };
	}

	public static FameGatyaText GetFameGatya( int iGatya )
	{
		// A miss puts the placeholder text in strName, leaving the rank and notice strings null.
		if( !dicFameGatyaSetting.ContainsKey( iGatya ) ) 
			return new FameGatyaText() { strName = iGatya + " - IsNull" };
		return dicFameGatyaSetting[ iGatya ];
	}

	/*
	 * 유닛의 스킬 설명 불러오기.
	 */
	public static UnitSkillTextData GetUnitSkillText( int iSkillGroupId )
	{
		// The same lookup as GetEventBuffSkillIconName; the only difference is that a miss fills
		// strFullName instead of strSkillIcon.
		if( !dicSkill.ContainsKey( iSkillGroupId ) )
			return new UnitSkillTextData() { strFullName = iSkillGroupId + " - IsNull" };

		return dicSkill[ iSkillGroupId ];
	}

	/*
	 * EventBuff에 스킬 발동 표시를 보여줌.
	 */
	public static UnitSkillTextData GetEventBuffSkillIconName( int iSkillGroupId )
	{
		// On a miss only strSkillIcon carries the placeholder, so callers reading other fields get
		// null.
		if( !dicSkill.ContainsKey( iSkillGroupId ) )
			return new UnitSkillTextData() { strSkillIcon = iSkillGroupId+ " - IsNull" };

		return dicSkill[ iSkillGroupId ];
	}

	/*
	 * BuffText를 보여줌.
	 */
	public static BuffDebuffTextData GetBuffText( int iSkillId )
	{
		// On a miss the placeholder has iType 0 and strText "index - IsNull".
		if( !dicBuffDebuffText.ContainsKey( iSkillId ) )
			return new BuffDebuffTextData() { strText = iSkillId + " - IsNull" };

		return dicBuffDebuffText[ iSkillId ];
	}

	/*
	 * 팁을 불러옴
	 */
	public static List<int> GetTip()
	{
		// A new list of the keys, so callers can change it without touching dicTip; the order
		// follows dictionary enumeration.
		List<int> listIDs = new List<int>();
		listIDs.AddRange( dicTip.Keys );
		return listIDs; 
	}

	/// <summary>
	/// Copies the stored Data references into a new list: the list is separate from dicHelp, but
	/// its entries are the same objects held in the table.
	/// </summary>
	public static List<Data> GetHelp()
	{
		List<Data> listIDs = new List<Data>();
		foreach( KeyValuePair<int, Data> item in dicHelp  )
		{
			listIDs.Add( item.Value );
		}

		return listIDs; 
	}
}
