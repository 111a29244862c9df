using System;
using System.Text;

/// <summary>
/// This class turns an Int16 server result code into readable text. Values of zero or above count
/// as success, and negative values count as errors.
/// </summary>
public class ServerResult
{
	/// <summary>
	/// Here the sign alone decides which enum a code is read against. For example, 0 gives "OK",
	/// while -1402 gives "UnitNotExist: " followed by the protocol name.
	/// </summary>
	public static string GetMessage(Int16 result, ProtocolID protocolId)
	{
		// Zero is counted on the success side, so it is read against Success, where it is OK.
		if (result >= 0)
		{
			// An integer cast to an enum never throws. A code with no matching member comes out
			// from ToString as its number, so the fallback text below only shows if something else
			// throws.
			try
			{
				// Success has no protocol suffix because its messages do not depend on which
				// request was sent.
				return GetMessage((Success)result);
			}
			catch (Exception)
			{
				return "Unknown Success";
			}
		}

		// Every negative value reaches this point, including ones that no Error member defines.
		try
		{
			// An undefined code such as -5000 yields "-5000: " and the protocol name rather than
			// reaching the catch below.
			return GetMessage((Error)result, protocolId);
		}
		catch (Exception)
		{
			return "Unknown Error";
		}
	}

	/// <summary>
	/// The text is just the member name, so renaming a member changes what is shown to the user.
	/// </summary>
	public static string GetMessage(Success result)
	{
		return result.ToString();
	}

	/// <summary>
	/// The text is built as the error name, a colon and a space, then the protocol. For example,
	/// FuelAlreadyFull with Alive gives "FuelAlreadyFull: Alive".
	/// </summary>
	public static string GetMessage(Error result, ProtocolID protocolId)
	{
		// StringBuilder joins the three pieces without creating a new string for each one.
		StringBuilder builder = new StringBuilder();
		builder.Append(result.ToString());
		builder.Append(": ");
		builder.Append(protocolId.ToString());
		return builder.ToString();
	}

	/// <summary>
	/// The values must fit in Int16 and be zero or above, because GetMessage only sends
	/// non-negative results here.
	/// </summary>
	public enum Success : Int16
	{
		/// <summary>
		///  OK
		/// </summary>
		OK                                       =       0,
	}

	/// <summary>
	/// Every value must be negative to be reached through the Int16 overload, and they are grouped
	/// by feature in ranges such as -1100 for gacha and -1400 for units.
	/// </summary>
	public enum Error : Int16
	{
		/// <summary>
		///  現在メンテナンス中です。開始時刻は、sの後に表記
		/// </summary>
		MaintenanceStart                         =   -9999,

		/// <summary>
		///  不定
		/// </summary>
		RequestNotAllowed                        =      -1,

		/// <summary>
		///  不定
		/// </summary>
		DecryptionFailed                         =      -2,

		/// <summary>
		///  不定
		/// </summary>
		RegisterGuestFailed                      =      -3,

		/// <summary>
		///  不定
		/// </summary>
		AuthenticationFailed                     =      -4,

		/// <summary>
		///  不定
		/// </summary>
		ReloginNeeded                            =      -5,

		/// <summary>
		///  不定
		/// </summary>
		DbError                                  =      -6,

		/// <summary>
		///  不定
		/// </summary>
		UserPropertyNotExist                     =      -7,

		/// <summary>
		///  不定
		/// </summary>
		UserNotExist                             =      -8,

		/// <summary>
		///  不定
		/// </summary>
		EnumValueNotExist                        =      -9,

		/// <summary>
		///  不定
		/// </summary>
		AppVersionError                          =     -10,

		/// <summary>
		///  新規登録が必要
		/// </summary>
		NeedNewRegster                           =     -11,

		/// <summary>
		///  アカウント停止
		/// </summary>
		FailAccount                              =     -12,

		/// <summary>
		///  不定
		/// </summary>
		OverRangePage                            =     -21,

		/// <summary>
		///  不定
		/// </summary>
		NeedErrorCheck                           =     -99,

		/// <summary>
		///  提督性格ガチャ：予期されないエラー
		/// </summary>
		PersonalityUnknownError                  =    -901,

		/// <summary>
		///  提督性格ガチャ：ガチャ自体失敗
		/// </summary>
		PersonalityGatyaFailed                   =    -902,

		/// <summary>
		///  提督性格ガチャ：性格ガチャ回したけど性格がマスタにない場合
		/// </summary>
		PersonalityUnitNotFound                  =    -903,

		/// <summary>
		///  提督性格ガチャ：既に性格を所持している
		/// </summary>
		PersonalityAlreadyGet                    =    -904,

		/// <summary>
		///  提督性格ガチャ：DB インサート失敗
		/// </summary>
		PersonalityInsertFailed                  =    -905,

		/// <summary>
		///  一致しない参照キーです
		/// </summary>
		ServerApiTokenMismatched                 =   -1001,

		/// <summary>
		///  課金ブロックされています
		/// </summary>
		ServerApiBillingBlocked                  =   -1002,

		/// <summary>
		///  商品設定の間違いです
		/// </summary>
		ServerApiProductError                    =   -1003,

		/// <summary>
		///  一致しないオーダー番号です
		/// </summary>
		ServerApiWrongOrderNo                    =   -1004,

		/// <summary>
		///  8905 DBのエラー---
		/// </summary>
		ServerApiDbError                         =   -1005,

		/// <summary>
		///  すでに別のゲームに再ログインされています。
		/// </summary>
		ServerApiReloggedIn                      =   -1006,

		/// <summary>
		///  ログアウトしています。
		/// </summary>
		ServerApiLoggedOut                       =   -1007,

		/// <summary>
		///  年齢確認が必要な状態です
		/// </summary>
		ServerApiNeedToCheckAge                  =   -1008,

		/// <summary>
		///  支払い限度額を超えています
		/// </summary>
		ServerApiOverBillingLimit                =   -1009,

		/// <summary>
		///  未登録のの参照キーです
		/// </summary>
		ServerApiBillingNotExist                 =   -1010,

		/// <summary>
		///  決済に失敗しました
		/// </summary>
		ServerApiChargeFailed                    =   -1011,

		/// <summary>
		///  ストアがれ許されていません
		/// </summary>
		ServerApiStoreNotAllowed                 =   -1012,

		/// <summary>
		///  支払い可能金額が残高を上回っています
		/// </summary>
		ServerApiInsufficientBalance             =   -1013,

		/// <summary>
		///  8902 DBのエラー---
		/// </summary>
		ServerApiDbError102                      =   -1014,

		/// <summary>
		///  8903 DBのエラー---
		/// </summary>
		ServerApiDbError103                      =   -1015,

		/// <summary>
		///  8904 DBのエラー---
		/// </summary>
		ServerApiDbError104                      =   -1016,

		/// <summary>
		///  8906 DBのエラー---
		/// </summary>
		ServerApiDbError106                      =   -1017,

		/// <summary>
		///  8907 DBのエラー---
		/// </summary>
		ServerApiDbError107                      =   -1018,

		/// <summary>
		///支払い使用ポイント数が残数を上回っています
		/// </summary>
		ServerApiPlusAmount                      =   -1019,

		/// <summary>
		///該当データがありません
		/// </summary>
		ServerApiNoData                          =   -1020,

		/// <summary>
		///ユニークIDの登録ができませんでした
		/// </summary>
		ServerApiRegisteredName                  =   -1021,

		/// <summary>
		///きつねマークのサーバー登録時エラー
		/// </summary>
		ServerApiServerSetupError                =   -1022,

		/// <summary>
		///きつねマークのサーバー登録時のステータスチェックエラー
		/// </summary>
		ServerApiInspecting                      =   -1023,

		/// <summary>
		///Already Charged
		/// </summary>
		ServerApiAlreadyCharged                  =   -1024,

		/// <summary>
		///パラメータエラー
		/// </summary>
		ServerApiParameterError                  =   -1097,

		/// <summary>
		///MP認証：ログイン不許可期間です
		/// </summary>
		ServerApiMpAccessDenied                  =   -1098,

		/// <summary>
		///予期せぬエラー
		/// </summary>
		ServerApiUnexpectedError                 =   -1099,

		/// <summary>
		///ガチYャ設定エラー
		/// </summary>
		GatyaSettingError                        =   -1101,

		/// <summary>
		///ガチャ提督ランクエラー
		/// </summary>
		GatyaRankError                           =   -1102,

		/// <summary>
		///ガチャユニットエラー
		/// </summary>
		GatyaUnitError                           =   -1103,

		/// <summary>
		///ガチャ開催期間外エラー
		/// </summary>
		GatyaOutOfDate                           =   -1104,

		/// <summary>
		///提督ランク：名声力不足
		/// </summary>
		GatyaInsufficientFame                    =   -1105,

		/// <summary>
		///艦艇スロット空き無し
		/// </summary>
		GatyaNotEmptyUnitSlot                    =   -1106,

		/// <summary>
		///鋼材不足
		/// </summary>
		GatyaInsufficientTamahagane              =   -1107,

		/// <summary>
		///資源不足
		/// </summary>
		GatyaInsufficientMaterial                =   -1108,

		/// <summary>
		///戦線報道誌購買券不足
		/// </summary>
		GatyaInsufficientGatyaTicket             =   -1109,

		/// <summary>
		///FP不足
		/// </summary>
		GatyaInsufficientFP                      =   -1110,

		/// <summary>
		///提督性格ガチャ使用時の課金方法指定エラー
		/// </summary>
		GatyaPaymentTypeError                    =   -1111,

		/// <summary>
		///抽選処理が終了していません3
		/// </summary>
		ReSaleIsNotDone                          =   -1112,

		/// <summary>
		///再販期間外
		/// </summary>
		ReSaleOutOfPeriod                        =   -1113,

		/// <summary>
		///レア戦線報道誌購買券不足
		/// </summary>
		GatyaInsufficientSSRGatyaTicket          =   -1114,

		/// <summary>
		///ガチャ購入回数制限超過
		/// </summary>
		GatyaBuyCountOver                        =   -1115,

		/// <summary>
		///無効なクーポンコードが入力された
		/// </summary>
		CouponNotExist                           =   -1201,

		/// <summary>
		///使用済みの物を再度使用しようとした
		/// </summary>
		CouponAlreadyUsed                        =   -1202,

		/// <summary>
		///未使用可能のクーポンを使用しようとした
		/// </summary>
		CouponNotUsableYet                       =   -1203,

		/// <summary>
		///使用期限切れのクーポンを使用しようとした。
		/// </summary>
		CouponExpired                            =   -1204,

		/// <summary>
		/// This is the first code in the -1300 friend range.
		/// </summary>
		FriendUnknownError                       =   -1301,

		/// <summary>
		///すでに申請中
		/// </summary>
		FriendAlreadyRequested                   =   -1302,

		/// <summary>
		///このユーザはフレンド申請を自動許可していない
		/// </summary>
		FriendNeedToAllow                        =   -1303,

		/// <summary>
		///フレンドの登録数のオーバー
		/// </summary>
		FriendTooMany                            =   -1304,

		/// <summary>
		///フレンド申請の対象者が存在しない
		/// </summary>
		FriendNotExist                           =   -1305,

		/// <summary>
		///既に通信方法がキャンセルされていた
		/// </summary>
		FriendAlreadyCanceled                    =   -1306,

		/// <summary>
		///送信できるフレンド申請数オーバー(自分)
		/// </summary>
		FriendTooManyRequestMine                 =   -1307,

		/// <summary>
		///申請の受付ユーザテ＝ブルのオーバー。
		/// </summary>
		FriendTooManyRequestTarget               =   -1308,

		/// <summary>
		///申請の受付ユーザテ＝ブルのオーバー。
		/// </summary>
		FriendTooManyTarget                      =   -1309,

		/// <summary>
		///既にフレンド登録済み
		/// </summary>
		FriendAlreadyFriend                      =   -1310,

		/// <summary>
		/// Team errors take -1351 to -1353, which sits inside the -1300 hundreds but after the
		/// friend codes.
		/// </summary>
		TeamNotExist                             =   -1351,

		AlreadyOpenedTeam                        =   -1352,

		NotSettingTempHagane                     =   -1353,

		/// <summary>
		/// This is the first code in the -1400 unit range.
		/// </summary>
		UnitUnknownError                         =   -1401,

		/// <summary>
		///艦船が見つからない。
		/// </summary>
		UnitNotExist                             =   -1402,

		/// <summary>
		///艦が持つパラメータが見つかりません
		/// </summary>
		UnitPropertyNotExist                     =   -1403,

		/// <summary>
		///名声値不足
		/// </summary>
		UnitInsufficientFame                     =   -1404,

		/// <summary>
		///FP不足
		/// </summary>
		UnitInsufficientFp                       =   -1405,

		/// <summary>
		///艦はロック状態です
		/// </summary>
		UnitLock                                 =   -1406,

		/// <summary>
		///艦マスター上に艦IDが存在しない
		/// </summary>
		UnitIdNotExist                           =   -1407,

		/// <summary>
		///艦エクスチェンジの最大値を超えています。
		/// </summary>
		UnitLevelRaiseMax                        =   -1408,

		/// <summary>
		/// These unit codes have no description; only their names explain them.
		/// </summary>
		UnitSameGrouptoOrganize                  =   -1409,

		UnitEvolutionMaxCount                    =   -1410,

		/// <summary>
		///進化素材艦が進化対象と違う。
		/// </summary>
		UnitEvolutionOverMaterialUnit            =   -1411,

		/// <summary>
		///副官
		/// </summary>
		UnitAdjutant                             =   -1412,

		/// <summary>
		/// Like the other undescribed codes, this one shows only its name to the user.
		/// </summary>
		UnitInTeam                               =   -1413,

		/// <summary>
		///スキル習得時のユニットレベル未達
		/// </summary>
		FailedSettingSkillToReachLevel           =   -1414,

		/// <summary>
		///該当スキル未習得
		/// </summary>
		FailedSettingSkillToNotExist             =   -1415,

		/// <summary>
		///EDで選択したユニットのレアリティと進化素材選択したユニットのレアリティが異なります
		/// </summary>
		UnitEvolutionNotSameRarity               =   -1416,

		/// <summary>
		/// -1417 and -1418 also have no description.
		/// </summary>
		UnitUpdateImageFailed                    =   -1417,

		UpdateTeamFailedSameUnit                 =   -1418,

		/// <summary>
		///艦は訓練中です
		/// </summary>
		UnitInTraining                           =   -1419,

		/// <summary>
		///艦はLV最大です
		/// </summary>
		UnitLevelMax                             =   -1420,

		/// <summary>
		///負けるリクエスト時にアイテム値を使用しようとした（八百長時間防止）
		/// </summary>
		FailedUseExpItemForRequestMinus          =   -1421,

		/// <summary>
		///艦の継承対象と継承艦のスキルグループが一致しない
		/// </summary>
		UnitSuccessionSameSkillGroup             =   -1422,

		/// <summary>
		///艦エディット画面の前衛後衛に同一のユニットグループの艦を選択しています。
		/// </summary>
		UpdateTeamFailedSameUnitGroup            =   -1423,

		/// <summary>
		///艦の進化対象が存在しませんでした
		/// </summary>
		EvolutionUnitNotExist                    =   -1424,

		/// <summary>
		///艦の能力継承素材艦が存在しませんでした
		/// </summary>
		UnitSuccessionNotExistMaterial           =   -1425,

		/// <summary>
		///継承ベースの艦が存在しません
		/// </summary>
		UnitSuccessionNotExistBase               =   -1426,

		/// <summary>
		///艦を解除できません
		/// </summary>
		UnlockableUnit                           =   -1427,

		/// <summary>
		///艦勲章が存在しない
		/// </summary>
		UnitPerkNotExitedPerk                    =   -1428,

		/// <summary>
		///艦勲章はすでに有効化されています
		/// </summary>
		AlreadyActivePerk                        =   -1429,

		/// <summary>
		///艦勲章が最大数を超えている
		/// </summary>
		UnitPerkMaxOver                          =   -1430,

		/// <summary>
		/// This is the last unit code, -1431.
		/// </summary>
		EventUnitEvolutionLibMissMatch           =   -1431,

		/// <summary>
		///装備パーツが存在しません
		/// </summary>
		PartsNotExist                            =   -1501,

		/// <summary>
		/// Part errors without descriptions run from -1502 to -1506.
		/// </summary>
		PartsBreakUnknownError                   =   -1502,

		PartsBreakLastOne                        =   -1503,

		PartsLocked                              =   -1504,

		PartsTypeUnknown                         =   -1505,

		PartsYouDontHave                         =   -1506,

		/// <summary>
		///装備パーツの開発に必要な素材が足りない。
		/// </summary>
		PartsDevelopLackMaterial                 =   -1507,

		/// <summary>
		/// -1508 and -1509 also have no description.
		/// </summary>
		PartsDevelopMaxParts                     =   -1508,

		UpdateTeamFailedSameParts                =   -1509,

		/// <summary>
		///パーツは編成中です
		/// </summary>
		PartsInTeam                              =   -1510,

		/// <summary>
		///パーツ解体結果で不明なパラメーターを返しています。
		/// </summary>
		WrongPartsSn                             =   -1511,

		/// <summary>
		///装備パーツの開発でIDが存在しない。
		/// </summary>
		PartsDevelopUnknownType                  =   -1512,

		/// <summary>
		///装備パーツのタイプがダミーじゃない
		/// </summary>
		PartsTypeNotDummy                        =   -1513,

		/// <summary>
		///開発指定チケットとGETしたパーツ の所属艦Mマッチしない
		/// </summary>
		NotMatchTicket                           =   -1514,

		/// <summary>
		///パーツは強化できません
		/// </summary>
		CannotUpgradeParts                       =   -1515,

		/// <summary>
		///そのパーツのビルドは試作できません
		/// </summary>
		NotAvailableColor                        =   -1516,

		/// <summary>
		///必要な試作レベルに達していません
		/// </summary>
		NotEnougnBaseLevel                       =   -1517,

		/// <summary>
		///指定された種類の試作型は見つかりませんでした
		/// </summary>
		NoMatchedDevelop                         =   -1518,

		/// <summary>
		/// This is the first code in the -1600 mailbox range.
		/// </summary>
		MailBoxUnknownError                      =   -1601,

		/// <summary>
		///メールからの受取り物のDBへのインサートエラー
		/// </summary>
		MailBoxReceiveError                      =   -1602,

		/// <summary>
		///メールボックスの受け取りで上限超えるていたので拒否した
		/// </summary>
		MailBoxReceiveAlreadyMax                 =   -1603,

		/// <summary>
		/// Each of these codes is the cap on receiving one kind of resource through the mailbox,
		/// running from -1604 to -1616.
		/// </summary>
		MailBoxReceiveTamahaganeMax              =   -1604,

		MailBoxReceiveFameMax                    =   -1605,

		MailBoxReceiveMaterialMax                =   -1606,

		MailBoxReceiveFPMax                      =   -1607,

		MailBoxReceiveItemMax                    =   -1608,

		/// <summary>
		///受け取りで艦艇数が上限を超えてしまうため拒否しました。
		/// </summary>
		MailBoxReceiveUnitMax                    =   -1609,

		MailBoxReceivePartsMax                   =   -1610,

		MailBoxReceiveTitleMax                   =   -1611,

		MailBoxReceiveEventBuffMax               =   -1612,

		MailBoxReceiveEventPointMax              =   -1613,

		MailBoxReceiveUnverifiedGoodsMax         =   -1614,

		MailBoxReceiveGatyaTicketMax             =   -1615,

		MailBoxReceivePosessionUpMax             =   -1616,

		/// <summary>
		/// The -1700 range covers property values going out of range or failing to add or subtract.
		/// </summary>
		PropertyOutOfRangeMaterial               =   -1701,

		PropertyOutOfRangeFame                   =   -1702,

		PropertyOutOfRangeFp                     =   -1703,

		PropertyOutOfRangeTamahagane             =   -1704,

		PropertyAddFailed                        =   -1705,

		PropertySubtractFailed                   =   -1706,

		/// <summary>
		/// This is the first code in the -1800 fuel range.
		/// </summary>
		FuelUnknownError                         =   -1801,

		/// <summary>
		///すでに満タン
		/// </summary>
		FuelAlreadyFull                          =   -1802,

		/// <summary>
		///すでに満タン
		/// </summary>
		FuelNoFuelTank                           =   -1803,

		/// <summary>
		/// -1804 has no description.
		/// </summary>
		FuelNotRestFuel                          =   -1804,

		/// <summary>
		///持ち鋼材が足りずFuel増設に失敗しました
		/// </summary>
		FailedBuyFuelTankInsufficientTamahagane  =   -1805,

		/// <summary>
		/// This is the first code in the -1900 title range.
		/// </summary>
		TitleUnknownError                        =   -1901,

		/// <summary>
		///指定IDの称号が見つからない
		/// </summary>
		TitleNotExists                           =   -1902,

		/// <summary>
		/// -1903 has no description.
		/// </summary>
		TitleAlreadyExists                       =   -1903,

		/// <summary>
		/// The -2000 range covers failures when granting rewards, one code for each kind of reward.
		/// </summary>
		SendTamahaganeError                      =   -2001,

		SendFameError                            =   -2002,

		SendMaterialError                        =   -2003,

		SendFPError                              =   -2004,

		/// <summary>
		/// -2005 has no description.
		/// </summary>
		SendItemError                            =   -2005,

		/// <summary>
		///報酬としてユニットを付与しようとしたが失敗した
		/// </summary>
		SendUnitError                            =   -2006,

		/// <summary>
		/// -2007 to -2010 have no description.
		/// </summary>
		SendPartsError                           =   -2007,

		SendTitleError                           =   -2008,

		SendEventBuffError                       =   -2009,

		SendEventPointError                      =   -2010,

		/// <summary>
		///未鑑定品
		/// </summary>
		SendUnverifiedGoodsError                 =   -2011,

		/// <summary>
		///ログインボーナス付与数字エラー
		/// </summary>
		SendLoginBonusError                      =   -2012,

		/// <summary>
		/// -2013 and -2014 have no description.
		/// </summary>
		SendGatyaTicketError                     =   -2013,

		ExtensionSlotError                       =   -2014,

		/// <summary>
		///メールボックスの上限を超えるので、メール経由で送付しました。
		/// </summary>
		SendbyMail                               =   -2015,

		/// <summary>
		///指定された報酬に対応する報酬区分が存在しません
		/// </summary>
		SendRewardError                          =   -2016,

		/// <summary>
		///本日のログインボーナスはすでにもらっているよ
		/// </summary>
		AlreadyGetLoginBonus                     =   -2017,

		/// <summary>
		/// The friend code errors sit at -2100 and -2101.
		/// </summary>
		FriendCodeAlreadyUse                     =   -2100,

		FriendCodeUsedMax                        =   -2101,

		/// <summary>
		///クリアフラグ対応のストーリ＝が存在しない
		/// </summary>
		StoryMissionNotFound                     =   -2200,

		/// <summary>
		///存在しないランクを返された
		/// </summary>
		NotDefinedRank                           =   -2201,

		/// <summary>
		///ドロップSNが一致しません。
		/// </summary>
		NotMatchDropSn                           =   -2202,

		/// <summary>
		///自由出撃に対応するミッションがありません
		/// </summary>
		FreeMissionNotFound                      =   -2203,

		/// <summary>
		///一つ前のクエストをクリアしていない
		/// </summary>
		MissionStartFailedToNotClearPreDifficulty =   -2204,

		/// <summary>
		///デイリーに対応するクエストがありません
		/// </summary>
		DailyMissionNotFound                     =   -2205,

		/// <summary>
		///開催期間が過ぎたデイリーの所へ突入した
		/// </summary>
		DailyMissionPeriodOutside                =   -2206,

		/// <summary>
		///パーティが遅れていない状態でミッションを開始しようとした
		/// </summary>
		CannotStartMissionwithNoParty            =   -2207,

		/// <summary>
		///イベント：該当イベントクエストがありません
		/// </summary>
		EventMissionNotFount                     =   -2208,

		/// <summary>
		///レイド：該当レイドがありません
		/// </summary>
		RaidMissionNotFound                      =   -2209,

		/// <summary>
		///レイド：該当レイドエピソードがありません
		/// </summary>
		RaidMissionEpisodeNotFound               =   -2210,

		/// <summary>
		///レイド：招待時間のデータがありません
		/// </summary>
		RaidMissionNotInviteTime                 =   -2211,

		/// <summary>
		///クエストがありません
		/// </summary>
		SpecialMissionNotFound                   =   -2212,

		/// <summary>
		///既にクエストが更新されています。
		/// </summary>
		AlreadyUpdatedMission                    =   -2213,

		/// <summary>
		///ショップ：アイテム購入で持ち物の上限を超える購入
		/// </summary>
		BuyShopItemFailItemMax                   =   -2300,

		/// <summary>
		///ショップ：鋼材追加購入で上限を超える購入
		/// </summary>
		BuyShopChargeTamaHaganeMax               =   -2301,

		/// <summary>
		///ショップ：商品リストのMD5不正
		/// </summary>
		ShopListDifferentHash                    =   -2302,

		/// <summary>
		///ショップ：戦略ブーストをすでに持っているものを購入した。
		/// </summary>
		BuyShopBuffFailAlreadyExist              =   -2303,

		/// <summary>
		///ショップ：購入上限を超える購入
		/// </summary>
		BuyShopItemFailBuyCount                  =   -2304,

		/// <summary>
		///ショップ不正対策：存在
		/// </summary>
		BuyShopItemFailNotOnSail                 =   -2305,

		/// <summary>
		///ショップ不正対策：購入期間外
		/// </summary>
		BuyShopItemFailNotSailDuration           =   -2306,

		/// <summary>
		///ショップ：規定の鋼材数に達していない。
		/// </summary>
		FailedForInsufficientTamahagane          =   -2307,

		/// <summary>
		///規定の鋼材数に達していない。
		/// </summary>
		FailedForInsufficientFP                  =   -2308,

		/// <summary>
		///ショップ報酬をメールボックスに届けた。
		/// </summary>
		BuyShopSendMail                          =   -2309,

		/// <summary>
		///ショップ：購入失敗
		/// </summary>
		BuyShopFailed                            =   -2310,

		/// <summary>
		///まとめ買い出来ない商品をまとめ買いしようとした
		/// </summary>
		CannotBuyMultiCount                      =   -2311,

		/// <summary>
		/// The -2400 quest codes have no descriptions.
		/// </summary>
		WrongQuestId                             =   -2400,

		FailedExchangeQuestState                 =   -2401,

		UpdateQuestError                         =   -2402,

		QuestRenewError                          =   -2403,

		/// <summary>
		///レシート情報が不正な時のエラー（改ざん時）
		/// </summary>
		AlreadyUsedReceipt                       =   -2500,

		/// <summary>
		///インベントリに対象のアイテムが足りない
		/// </summary>
		LackItemInInventory                      =   -2600,

		/// <summary>
		///燃料指定に関するエラー　リクエストに対して改ざんを検知した場合に表現される
		/// </summary>
		NotExistInInventory                      =   -2601,

		/// <summary>
		///燃料でないアイテムを指定された
		/// </summary>
		IsNotFuel                                =   -2602,

		/// <summary>
		/// The -2700 event buff codes have no descriptions.
		/// </summary>
		EventBuffNotExist                        =   -2700,

		EventBuffAlreadyExists                   =   -2701,

		EventBuffOverapedSkill                   =   -2702,

		/// <summary>
		///施設はすでにLVMAXです
		/// </summary>
		FacilityLevelMax                         =   -2800,

		/// <summary>
		/// The -2900 codes cover material gains.
		/// </summary>
		GainMaterialOverMaxMaterial              =   -2900,

		FailGetMaterialInMaterialFever           =   -2901,

		/// <summary>
		/// This is the first code in the -3000 item range.
		/// </summary>
		ItemNotExist                             =   -3000,

		/// <summary>
		///等価アイテムをアイテムセットしようとした
		/// </summary>
		SameItemInItemSlot                       =   -3001,

		/// <summary>
		///ミッションに出撃できない状態で、出撃パーティを送信した (アイテム情報を要素として送付)
		/// </summary>
		ItemSlotCheckFailed                      =   -3002,

		/// <summary>
		///使用アイテムリストをローカルリストと照合しようとしたところ指定されたものがなかった
		/// </summary>
		ItemSlotUseFailed                        =   -3003,

		/// <summary>
		///購入していないアイテムを使用しようとした
		/// </summary>
		NotBattleItem                            =   -3004,

		/// <summary>
		///チケットの入力数字が間違っいる
		/// </summary>
		UnmatchItemCount                         =   -3005,

		/// <summary>
		///艦の相性タイプが一致しないユニットに対して相性タイプ上昇要求を出した
		/// </summary>
		FriendShipTypeMissMatch                  =   -3006,

		/// <summary>
		///艦の相性タイプ上昇が最大でプライスを使おうとした。
		/// </summary>
		FriendShipPointMax                       =   -3007,

		/// <summary>
		///相性タイプ上昇時に鋼材要求でPriceを超える鋼材を使用しようとした
		/// </summary>
		FriendShipPointLessThan                  =   -3008,

		/// <summary>
		///パートナー登録済み
		/// </summary>
		AlreadyPartner                           =   -3009,

		/// <summary>
		///パートナー登録外
		/// </summary>
		UnitNotPartner                           =   -3010,

		/// <summary>
		///戦術教練でアンロック済みユニットを解放しようとした。
		/// </summary>
		AlreadyUnlocked                          =   -3100,

		/// <summary>
		///戦術教練で出撃中の艦を追加しようとした
		/// </summary>
		FailedTrainingAddUnitAlreadyInParty      =   -3101,

		/// <summary>
		///戦術教練で出撃中の艦と同じ艦（IDベース）を追加しようとした
		/// </summary>
		FailedTrainingAddUnitAlreadySameUnit     =   -3102,

		/// <summary>
		///出撃時アイテム不足
		/// </summary>
		BattleContinueFailedLackItem             =   -3300,

		/// <summary>
		///未鑑定品マスタに存在しないアイテム
		/// </summary>
		UnverifiedGoodsNotExist                  =   -3500,

		/// <summary>
		///達成度情報が不正な時のエラー
		/// </summary>
		WrongAchievementId                       =   -3600,

		/// <summary>
		/// -3601 and -3602 have no description.
		/// </summary>
		FailedExchangeAchievementState           =   -3601,

		UpdateAchievementError                   =   -3602,

		/// <summary>
		///達成度を達成していないのに報酬を受け取ろうとした
		/// </summary>
		NotCompletedAchievement                  =   -3603,

		/// <summary>
		///日本時間午後６時以降は討伐に挑戦できません
		/// </summary>
		RaidHasAlreadyEnded                      =   -3700,

		/// <summary>
		///存在しないレイドです
		/// </summary>
		RaidNotExists                            =   -3701,

		/// <summary>
		///招待するためのフレンドが見つからない。既に存在しないことを意味する
		/// </summary>
		RaidUnitedFriendNotFound                 =   -3702,

		/// <summary>
		///討伐リプレイ更新エラー
		/// </summary>
		UpdateGhostError                         =   -3703,

		/// <summary>
		///※招待フレンド枠が 0 のときに得られる
		/// </summary>
		RaidInvteCountZero                       =   -3704,

		/// <summary>
		///※招待フレンド枠が 最大数を超えた数を招待しようとしたときに得られる
		/// </summary>
		RaidInvteCountGreater                    =   -3705,

		/// <summary>
		///対象の報酬はとっくに解放されている
		/// </summary>
		UnlockNotFound                           =   -3801,

		/// <summary>
		///狙われたデイリーの解放可能回数の情報がなにもない状態で解放しようとした
		/// </summary>
		UnlockCountNotFound                      =   -3802,

		/// <summary>
		///既に開放しているデイリーを開放しようとした
		/// </summary>
		DailyMissionIsAlreadyOpen                =   -3803,

		/// <summary>
		/// -3901 has no description.
		/// </summary>
		IncludedUnusableString                   =   -3901,

		/// <summary>
		///戦術教練の部隊預け入れ失敗
		/// </summary>
		FailedKeepIn                             =   -4001,

		/// <summary>
		///戦術教練の部隊取り出し失敗
		/// </summary>
		FailedKeepOut                            =   -4002,

		/// <summary>
		///預けパーツスロット満杯
		/// </summary>
		NotEnoughPartsKeepSlot                   =   -4003,

		/// <summary>
		/// -4004 has no description.
		/// </summary>
		NotEnoughPartsSlot                       =   -4004,

		/// <summary>
		///預け艦スロット満杯
		/// </summary>
		NotEnoughUnitKeepSlot                    =   -4005,

		/// <summary>
		/// -4006 has no description.
		/// </summary>
		NotEnoughUnitSlot                        =   -4006,

		/// <summary>
		///戦線報道誌購買券使用 購入処理 ガチャ開催日時期限切れ
		/// </summary>
		FGatya_ExpiredDate                       =   -4101,

		/// <summary>
		///戦線報道誌購買券使用 購入処理 戦線報道誌購買券不足
		/// </summary>
		FGatya_NotEnoughCost                     =   -4102,

		/// <summary>
		///戦線報道誌購買券使用 購入処理 神引き回数制限超えたので拒否
		/// </summary>
		FGatya_OverBuyCount                      =   -4103,

		/// <summary>
		///戦線報道誌購買券使用 購入処理 ガチャ失敗
		/// </summary>
		FGatya_PayError                          =   -4104,

		/// <summary>
		///既に使用した名前を使用しようとした
		/// </summary>
		Legion_AlreadyUsedName                   =   -4201,

		/// <summary>
		///既に自分が加入している
		/// </summary>
		Legion_AlreadyLegionMember               =   -4202,

		/// <summary>
		///艦隊を解散中
		/// </summary>
		Legion_InBreakTime                       =   -4203,

		/// <summary>
		///艦隊に所属していない
		/// </summary>
		Legion_NotMember                         =   -4204,

		/// <summary>
		///権限がない
		/// </summary>
		Legion_MemberRight                       =   -4205,

		/// <summary>
		///存在しないエラー
		/// </summary>
		Legion_MemberOver                        =   -4205,
	}
}
