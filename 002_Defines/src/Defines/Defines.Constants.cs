/*
 * Holds shared static settings: PATHS keeps writable path strings, and Define keeps the base
 * 1136×640 screen size, shop ids, layer and depth numbers, limits, counts and text index starts.
 * Define also maps a rarity index to an image-name piece, appending a language suffix for one
 * rarity family. Init reads the device screen once and caches the GUI and device aspect ratios.
 * Until it runs, guiAspect and deviceAspect read 0 and isDeviceScreenWide reads false, so Init
 * must come before InputData.calcScreenRate relies on them.
 */
using UnityEngine;

namespace Defines
{
	public class PATHS
	{
		public PATHS()
		{
		}

		// パスセットする場所が無かった・・・
		public static string PATH_DRAMA_IMAGE = string.Empty;
		/// <summary>
		/// These four fields are static and not readonly, so they stay empty until some code
		/// assigns them.
		/// </summary>
		public static string PATH_DRAMA_LWF = string.Empty;
		public static string PATH_QUESTION = string.Empty;
		public static string PATH_GACHA = string.Empty;
	}

	public class Define
	{
		public static bool bIsLive1 = true;
	

		// ゲーム用スクリーンサイズ
		public static readonly float BASE_SCREEN_WIDTH	= 1136.0f;
		public static readonly float BASE_SCREEN_HEIGHT = 640.0f;
		/// <summary>
		/// Static readonly fields are initialised in textual order, so WIDTH and HEIGHT are already
		/// set here: 1136 / 640 = 1.775.
		/// </summary>
		public static readonly float BASE_SCREEN_ASPECT = Define.BASE_SCREEN_WIDTH / Define.BASE_SCREEN_HEIGHT;

		public static readonly string SHOP_FULE_TANK = "1000";
		public static readonly string SHOP_REVENGE_CALL = "1001";
		public static readonly string SHOP_UNIT_LIMIT_INC = "10001";
		public static readonly string SHOP_PARTS_LIMIT_INC = "10002";

		public static readonly string SHOP_TAMAHAGANE = "com.solvivex.hagane.and.cash.630";

		public static readonly string SHOP_CHARGE_BONUS_SAV = "ShopChargeBonusLv.sav";

		public static readonly int MATERIAL_LIMIT_MAX = 999999;

		public static readonly int GROWTH_BASE_LEVEL_GAP = 3;
		public static readonly int GROWTH_FACILITY_LEVEL_GAP = 15;

		public static readonly int TUTORIAL_BITCHECK_COUNT = 80; // MAX80 
		public static readonly int TUTORIAL_LIMITFUNCTION_COUNT = 80; // MAX80 

		public static readonly int SAW_DRAMA_COUNT = 80; // MAX80 

		// カメラ・レイヤ
		public static readonly int LAYER_UI = 5;
		public static readonly int LAYER_LWF = 10;
		public static readonly int LAYER_NO_RENDER = 11;
		public static readonly int LAYER_BG = 12;
		public static readonly int LAYER_ENEMY = 15;
		public static readonly int LAYER_PLAYER = 19;
		public static readonly int LAYER_BANNER = 20;
		public static readonly int LAYER_FIELDOBJECT_COVER = 17;
		public static readonly int LAYER_FIELDOBJECT_NONCOVER = 18;
		public static readonly int LAYER_NO_RENDER_FIELDOBJECT_COVER = 21;
		public static readonly int LAYER_REWARD_EFFECT = 22;

		public static readonly float DEPTH_LWF_NORMAL = 200.0f;
		public static readonly float DEPTH_LWF_MESSAGE_WINDOW = 100.0f;
		public static readonly float DEPTH_LWF_MISSION_CUT_IN = 90.0f;
		public static readonly float DEPTH_LWF_TUTORIAL_MASK = 80.0f;
		public static readonly float DEPTH_LWF_TUTORIAL_INSTRUCTION = 30.0f;

		// フレームレート
		public static readonly float FRAME_RATE = 30.0f;

		// 最大ゲームスピード
		public static readonly int MAX_GAME_SPEED = 2;
		
		// 最大タマハガネ所持数
		public static readonly int MAX_TAMAHAGANE_NUM = 100000;

		public static readonly int MAX_HAVE_ITEM_NUM_DISP = 9999;
		public static readonly int MAX_HAVE_ITEM_NUM_INTE = 99999;

		// 0はパーツ無装着と同じ
		public static readonly long UNDEFINED_CARD_PARTS = 0;

		public static readonly int UNDEFINED_SKL_ABI = -1;

		// キャラクター最大レベル
		public static readonly uint MAX_COMMANDER_LEVEL = 100;
		public static readonly int AWAKENING_CHARACTER_LEVEL = 100;

		// パーティ最大数
		public static readonly int MAX_PARTY_NUM = 5;

		public static readonly int MAX_MY_PARTY_NUM = 3;

		//最大チーム数
		public static readonly int MAX_TEAM_NUM = 3;

		public static readonly float FLICK_MOVE_VALUE = 10f;

		public static readonly float DRAW_ICON_TIME_IN_LIST = 0.2f;
		
		public static readonly int ABILITY_LIMIT_VALUE = 25000;
		public static readonly int ABILITY_LIMIT_VALUE_UNIT = 12000;
		public static readonly int ABILITY_RADAR_LIMIT_PLACES = 1000;

		public static readonly int PARAMETER_COUNT = 11;

		/// <summary>
		/// With integer division, a part id of 300000012 / 100000000 gives 3, which is TANK_LEG in
		/// E_OBJ_KIND below.
		/// </summary>
		public static readonly int CIPHER_OF_PARTSID = 100000000;

		// A part id divided by CIPHER_OF_PARTSID gives its kind.
		public enum E_OBJ_KIND
		{
			TANK_WEAPON = 1,
			TANK_TOP = 2,
			TANK_LEG = 3,
			TANK_SET = 4,
		}

		/// <summary>
		/// These dummy ids have the same numbers as TANK_WEAPON, TANK_TOP and TANK_LEG.
		/// </summary>
		public static readonly int WEAPON_DUMMY_ID = 1;
		public static readonly int TOP_DUMMY_ID = 2;
		public static readonly int LEG_DUMMY_ID = 3;

		public static readonly string WEAPON_DUMMY_MODEL_STRING = "w1_dummy";
		public static readonly string TOP_DUMMY_MODEL_STRING = "top_dummy";
		public static readonly string LEG_DUMMY_MODEL_STRING = "leg_dummy";

		public static readonly int UNITM_CLIENTTEXT_STARTIDX = 41100;

		/// <summary>
		/// The gaps between these starts are 41008 − 41000 = 8, equal to WEAPON_PARAMETER_COUNT,
		/// and 41012 − 41008 = 4, equal to TOP_PARAMETER_COUNT.
		/// </summary>
		public static readonly int PARTSW_CLIENTTEXT_STARTIDX = 41000;
		public static readonly int PARTST_CLIENTTEXT_STARTIDX = 41008;
		public static readonly int PARTSL_CLIENTTEXT_STARTIDX = 41012;
		
		/// <summary>
		/// Likewise, 44006 − 44000 = 6 equals WEAPON_SIMPLE_PARAM_COUNT, and 44009 − 44006 = 3
		/// equals TOP_SIMPLE_PARAM_COUNT.
		/// </summary>
		public static readonly int SIMPLEW_CLIENTTEXT_STARTIDX = 44000;
		public static readonly int SIMPLET_CLIENTTEXT_STARTIDX = 44006;
		public static readonly int SIMPLEL_CLIENTTEXT_STARTIDX = 44009;

		// 並び替え用テキスト
		public static readonly int SIMPLE_TEXT_STARTINX_ORGANIZE = 45000;

		public static readonly int COMMON_ITEM_TYPE_ITEMUSE = 99;

		public static readonly int WEAPON_PARAMETER_COUNT = 8;	
		public static readonly int SIMPLE_ASSESSMENT_COUNT = 8;	
		public static readonly int WEAPON_SIMPLE_PARAM_COUNT = 6;	

		public static readonly int TOP_PARAMETER_COUNT = 4;		
		public static readonly int TOP_SIMPLE_PARAM_COUNT = 3;

		public static readonly int LEG_PARAMETER_COUNT = 5;		
		public static readonly int LEG_SIMPLE_PARAM_COUNT = 4;

		public static readonly int UNIT_PARAMETER_COUNT = 6;

		public static readonly int CHAPTER_EPISODE_INDEX = 100000;

		// 契約ユニット成長率
		public static readonly int  PARTNER_MAXRATE = 10000;

		// 進化に必要なキャラの数
		public static readonly int EVOLUTION_N  = 5;
		public static readonly int EVOLUTION_HN = 15;
		public static readonly int EVOLUTION_R  = 5;
		public static readonly int EVOLUTION_SR = 2;
		public static readonly int EVOLUTION_UR_SSR = 2;
		public static readonly int EVOLUTION_SSR = 1;
		public static readonly int EVOLUTION_UR  = 1;

		public static readonly int	BEFORE_AI_KATTA_MAX = 10000;
		public static readonly int	AI_KATTA_MAX = 20000;


		public static string strUnitRarity = "img/common/UnitRarity/Rarity_";
		/// <summary>
		/// The 24 entries form six families of four (base, p, pp, max), so indices 20–23 are the
		/// last family, the one UNIT_RARITY_ARRAY suffixes by language.
		/// </summary>
		private static string[] UNIT_RARITY_ARRAY_Org= new string[]{
			"N", 
			"Np", 
			"Npp", 
			"Nmax",
			"HN", 
			"HNp", 
			"HNpp", 
			"HNmax",
			"R", 
			"Rp", 
			"Rpp",
			"Rmax",
			"SR", 
			"SRp", 
			"SRpp", 
			"SRmax", 
			"SSR", 
			"SSRp", 
			"SSRpp", 
			"SSRmax", 
			"RYU", 
			"RYUp", 
			"RYUpp", 
			"RYUmax",
		};

		public static int GetIntFromBool(bool b) { return b ? 1 : 0; }

		public static int UNIT_RARITY_ARRAY_Count()
		{
			return UNIT_RARITY_ARRAY_Org.Length;
		}

		/// <summary>
		/// apNumber must be within 0–23, or the array access throws IndexOutOfRangeException. Only
		/// indices 20–23 under KOR or ENG get a suffix; for example, index 21 under ENG gives
		/// "RYUp_eng", while any other index or language returns the bare entry.
		/// </summary>
		public static string UNIT_RARITY_ARRAY(int apNumber)
		{
			string loc = UNIT_RARITY_ARRAY_Org[apNumber];
			if (App.language.Get() == Language.E_LANGUAGE.KOR) {
				if ((apNumber == 20 || apNumber == 21 || apNumber == 22 || apNumber == 23)) {
					loc += "_kor";
				}
			} else if (App.language.Get() == Language.E_LANGUAGE.ENG) {
				if ((apNumber == 20 || apNumber == 21 || apNumber == 22 || apNumber == 23)) {
					loc += "_eng";
				}
			}
			return loc;
		}

		// 画面の縦横比
		private static float _GUIAspect;
		// デバイスウィンドウの縦横比
		private static float _fDeviceAspect;

		/// <summary>
		/// Screen is read once here, so a later change in window size is not reflected until Init
		/// is called again. The GUI ratio is height over width, 640 / 1136 ≈ 0.563, the inverse of
		/// BASE_SCREEN_ASPECT.
		/// </summary>
		public static void Init()
		{
			// ゲームで使用する縦横比（ bg、背景の画像が黒くなるのを防ぐために借りているもの）
			Defines.Define._GUIAspect = Defines.Define.BASE_SCREEN_HEIGHT / Defines.Define.BASE_SCREEN_WIDTH;
			// デバイスで採用されているアスペクト比を取得します
			_fDeviceAspect = (float)Screen.height / (float)Screen.width;
		}

		public static float guiAspect
		{
			get
			{
				return _GUIAspect;
			}
		}

		public static float deviceAspect
		{
			get
			{
				return _fDeviceAspect;
			}
		}

		/// <summary>
		/// This is true when the device's height-to-width ratio exceeds the base ratio. A 1024×768
		/// screen gives 0.75 &gt; 0.563, so it is true; 2340×1080 gives about 0.46, so it is false.
		/// </summary>
		public static bool isDeviceScreenWide
		{
			get
			{
				return guiAspect < deviceAspect;
			}
		}
	}
}
