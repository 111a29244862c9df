/*
 * Decodes one named binary audio table from SharedData.dicDatasAudio into Param records keyed by
 * clip index. The constructor reads a record count and a column count, skips a header of two bytes
 * per column, then reads each record's fixed fields followed by optional fields. Which optional
 * fields are read depends on the column count and on whether the table name is "BattleSnd" or
 * "Gatya", whose layout has an extra prefab column. A name missing from the dictionary leaves the
 * table empty. A read failure opens an error popup with the exception and the record index
 * reached, and the records added before it are kept.
 */
using UnityEngine;

// クラス宣言
public class AudioClipData {

	/// <summary>
	/// One decoded row. Fields that the row's layout does not include keep their defaults: 0 for
	/// floats, false for flags, and empty for the two strings.
	/// </summary>
	public class Param {
		public SoundManager.E_SOUND_CATEGORY	eCategory;							// AudioClipの種類
		public int								iClipIdx;							// AudioClipのインデックス
		public string							strPath;							// AudioClipのリソースパス
		public bool								bLoop;								// ループフラグ
		public string							strAudioSourcePrefab		= string.Empty;  //文字列なのだが挙動がおかしのでstringで登録する
		public string							strAudioMixerGroup			= string.Empty;  //文字列なのだが挙動がおかしのでstringで登録する
		public float							fVolume;							// ボリューム
		public float							fFadeIn;							// フェードイン時間
		public float							fFadeOut;							// フェードアウト時間
		public bool								bCommandMapPause;
	};

	/// <summary>
	/// Filled in file order by the constructor and keyed by each record's iClipIdx.
	/// </summary>
	public Table<int,AudioClipData.Param> param = new Table<int, Param>();

	/// <summary>
	/// クラスの初期化
	/// </summary>
	public AudioClipData( string strFN ){
		// 読み込んでないやづは取得しなし
		if( !SharedData.dicDatasAudio.ContainsKey( strFN ) == true ){
			// The table stays empty when the named binary has not been loaded.
			return;
		}
		// Declared outside the try block so that the catch can report which record was being read
		// when the failure happened.
		int iLine = 0;

		// Only these two table names use the layout with the extra AudioSourcePrefab column.
		bool isBuddle = (strFN == "BattleSnd") ? true:false;bool isGacha = (strFN == "Gatya") ? true:false;

		try {
			// バイナリを取得
			byte[] byData = SharedData.dicDatasAudio[strFN];
			CIn cIn = new CIn( byData );
			// データ数
			int iData = cIn.ReadInt(); 
			//カラム数
			int columnNum = cIn.ReadInt();
			// Skips the two-byte-per-column header without decoding it, so that the reader is
			// positioned at the first record.
			cIn.ReadBytes( 2 * columnNum );
			// データ分回す
			for(iLine=0;iLine < iData;iLine++ ){

				// インスタンス化
				AudioClipData.Param param = new AudioClipData.Param();
				// The read order must match the record layout exactly, because each call advances
				// the reader. Every record starts with category, index, path and loop flag.
				param.eCategory = (SoundManager.E_SOUND_CATEGORY)cIn.ReadByte();
				param.iClipIdx = cIn.ReadInt();
				param.strPath = cIn.ReadString();
				// Any nonzero byte counts as looping.
				param.bLoop = cIn.ReadByte() == 0? false : true;


				// For a regular table, 8 columns means volume, fade in, fade out and mixer group
				// follow the four fixed fields. 7 columns drops fade out, and 9 columns adds the
				// pause flag.
				if (!isBuddle && !isGacha){
					switch (columnNum){
					case 7:
						param.fVolume = cIn.ReadFloat();
						param.fFadeIn = cIn.ReadFloat();
						param.strAudioMixerGroup = cIn.ReadString();
						break;
					case 8:
						param.fVolume = cIn.ReadFloat();
						param.fFadeIn = cIn.ReadFloat();
						param.fFadeOut = cIn.ReadFloat();
						param.strAudioMixerGroup = cIn.ReadString();
						break;
					case 9:
						param.fVolume = cIn.ReadFloat();
						param.fFadeIn = cIn.ReadFloat();
						param.fFadeOut = cIn.ReadFloat();
						param.bCommandMapPause = cIn.ReadBool();
						param.strAudioMixerGroup = cIn.ReadString();
						break;
					default:
						// Unknown column counts read only the mixer group and force full volume,
						// so both fades stay 0.
						param.fVolume = 1.0f;
						param.strAudioMixerGroup = cIn.ReadString();
						break;
					}
				}else{
					//BattleとGachaはAudioSourcePrefab項目が増えているのでここで分岐する
					switch (columnNum){
					// Battle and gacha tables with 9 columns have no fade-out column. With 10
					// columns, fade out follows fade in.
					case 9:
						param.fVolume = cIn.ReadFloat();
						param.fFadeIn = cIn.ReadFloat();
						param.bCommandMapPause = cIn.ReadBool();
						param.strAudioSourcePrefab = cIn.ReadString();
						param.strAudioMixerGroup = cIn.ReadString();
						break;
					case 10:
						param.fVolume = cIn.ReadFloat();
						param.fFadeIn = cIn.ReadFloat();
						param.fFadeOut = cIn.ReadFloat();
						param.bCommandMapPause = cIn.ReadBool();
						param.strAudioSourcePrefab = cIn.ReadString();
						param.strAudioMixerGroup = cIn.ReadString();
						break;
					default:
						param.fVolume = 1.0f;
						param.strAudioMixerGroup = cIn.ReadString();
						break;
					}
				}
					
				// リストに追加
				this.param.Add( param.iClipIdx, param );
			}
		}catch( System.Exception e ) {
			// The message shows the exception in red and the index of the failing record in
			// yellow.
			PopupError.InstantiatePopupWithLog(GameObject.Find( "overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>",e)+string.Format("\n<color=#ffff00>Line Is {0}</color>",iLine), PopupError.E_ACTION.NONE); 
		}
	}
};
