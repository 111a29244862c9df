/*
 * Hosts an LWF animation whose data bytes and textures are handed over in memory rather than read
 * from files, and defines the exceptions its loader throws. AddComponentEx creates the GameObject
 * and stores the eight loading arguments, Awake collects reflection targets for events, and Start
 * unpacks the arguments into loadLWF. loadLWF fixes the camera, the loader delegates and the
 * renderer factory, then starts the AfterLoad coroutine. AfterLoad waits for SoundManager
 * preloading, binds events, calls base.Load, fits the canvas to the screen and records the
 * starting position used by the move helpers. Members that read lwf need AfterLoad to have
 * finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;
using UnityEngine;
using LWF;
using ga.util;

namespace ga.lwfEx
{
	#region LWF拡張例外
	/// <summary>
	/// 例外基底クラス
	/// </summary>
	public class ExceptionBase : System.Exception
	{
		public ExceptionBase() { }
		public ExceptionBase(string message) : base(message) { }
	}

	/// <summary>
	/// 標準例外クラス
	/// </summary>
	public class Exception : ExceptionBase
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
	}

	/// <summary>
	/// すでにロード済みの例外クラス
	/// </summary>
	public class AlreadyLoadedException : Exception
	{
		/// <summary>
		/// Thrown by loadLWF when lwf is already set; the message carries the current lwfName.
		/// </summary>
		public AlreadyLoadedException() { }
		public AlreadyLoadedException(string message) : base(message) { }
	}

	/// <summary>
	/// カメラ未取得の事情つクラス
	/// </summary>
	public class NotExistCameraException : Exception
	{
		/// <summary>
		/// Thrown by loadLWF whenever its camera argument is null, even if _Camera was assigned
		/// beforehand.
		/// </summary>
		public NotExistCameraException() { }
		public NotExistCameraException(string message) : base(message) { }
	}
	#endregion

	public class LWFObjectEx : LWFObject
	{
		#region 設定項目
		/// <summary>
		/// カメラ変数
		/// </summary>
		public Camera _Camera;

		/// <summary>
		/// ドラマデータ
		/// </summary>
		LWF.Data _dataDrama;

		/// <summary>
		/// 初期の座標X
		/// </summary>
		protected float _fInitialPosX;

		/// <summary>
		/// 初期の座標Y
		/// </summary>
		protected float _fInitialPosY;

		/// <summary>
		/// 初期の大きさX
		/// </summary>
		protected float _fInitialScaleX;

		/// <summary>
		/// 初期の大きさY
		/// </summary>
		protected float _fInitialScaleY;

		/// <summary>
		/// LWFデータファイルのロードデリゲート
		/// </summary>
		protected System.Func<string, byte[]> _LwfDataLoader;

		/// <summary>
		/// テクスチャロードデリゲート
		/// </summary>
		protected System.Func<string, Texture2D> _TextureLoader;

		/// <summary>
		/// テクスチャアンロードデリゲート
		/// </summary>
		protected System.Action<Texture2D> _TextureUnloader;

		/// <summary>
		/// コールバックメソッド
		/// </summary>
		protected System.Func<LWF.Data, bool> _LwfDataCallback;

		/// <summary>
		/// イベントリスト
		/// </summary>
		protected Dictionary<string, MethodInfo> _EventList;

		//0:lwfName 1:strTexturePath 2:camera 3:bUseSystemFont 4:eOption 5:aByte 6:dicRes 7:dataDrama
		[HideInInspector]
		public object[] _aoParam;
		#endregion

		#region 型定義

		/// <summary>
		/// オプション
		/// </summary>
		public enum E_OPTION
		{
			/// <summary>
			/// Values are separate bits and can be combined with |; loadLWF only tests
			/// USE_SYSTEM_FONT and USE_MULTI_TEXTUE, by masking.
			/// </summary>
			NONE	            = 0x00001,	/// ユニティのフォント機能を使わない ※指定無しの場合はKeyFrameのテキストを使用する
			USE_SYSTEM_FONT     = 0x00002,	/// ユニティのフォント機能を使う X1.bUseSystemFontの指定があれば強制的に参照される
			USE_MULTI_TEXTUE    = 0x00004,	/// テクスチャを複数使用する
		}
		#endregion

		/// <summary>
		/// 追加コンストラクタ
		/// </summary>
		/// <param name="i_goParent">親GameObject</param>
		/// <param name="strGoName">ゲームオブジェクト名</param>
		/// <param name="aoParam">0:lwfName 1:strTexturePath 2:camera 3:bUseSystemFont 4:eOption 5:aByte 6:dicRes 7:dataDrama</param>
		static public LWFObjectEx AddComponentEx<T>(GameObject goParent, string strGoName, params object[] aoParam)
		{
			// Only creates, parents and stores arguments; loading starts in Start on a later
			// frame. T must be LWFObjectEx or a subclass, or the cast fails.
			GameObject goLwf = new GameObject(strGoName);
			LWFObjectEx Lwf = (LWFObjectEx)goLwf.AddComponent(typeof(T));
			Lwf.transform.SetParent(goParent.transform);
			Lwf._aoParam = aoParam;
			return Lwf;
		}

		/// <summary>
		/// 実行前処理
		/// </summary>
		protected virtual void Awake()
		{
			_EventList = new Dictionary<string, MethodInfo>();
			
			//イベントのメソッドを取得しておく
			MethodInfo[] aInfoMethod = this.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
			// Only non-public instance methods are scanned, so a public lwf_ method is never
			// registered as an event target.
			foreach(MethodInfo InfoMethod in aInfoMethod)
			{
				if(!InfoMethod.Name.StartsWith("lwf_"))
				{
					continue;
				}
				// Indexer assignment lets a later overload with the same name overwrite an earlier
				// one instead of throwing.
				_EventList[InfoMethod.Name] = InfoMethod;
			}
		}
		
		/// <summary>
		/// 初期化
		/// </summary>
		protected virtual void Start()
		{
			// With no stored arguments nothing loads, and loadLWF must be called directly.
			// Otherwise the array needs all eight entries in the documented order, since each is
			// cast by index; a null at index 3 or 4 fails to unbox.
			if(_aoParam!=null){
				string lwfName 			= (string)_aoParam[0];
				string strTexturePath 	= (string)_aoParam[1];
				Camera camera			= (Camera)_aoParam[2];
				bool bUseSystemFont 	= (bool)_aoParam[3];
				E_OPTION eOption		= (E_OPTION)_aoParam[4];
				byte[] aByte			= (byte[])_aoParam[5];
				//追加結果 byte[] aByte
				Dictionary<string, UnityEngine.Texture2D> dicRes   		   = (Dictionary<string, UnityEngine.Texture2D>)_aoParam[6];
				//追加結果 Data data
				LWF.Data Data=(LWF.Data)_aoParam[7];
				loadLWF ( lwfName,strTexturePath, camera,bUseSystemFont,  eOption,aByte,dicRes,Data);
			}
		}
		
		/// <summary>
		/// LWFデータ読み込み※呼び出されれば描画を開始する
		/// </summary>
		/// <param name="lwfName">読み込むLWFファイル</param>
		/// <param name="strTexturePath">読み込むTextureファイルパス</param>
		/// <param name="camera">適応させるカメラ</param>
		/// <param name="bUseSystemFont">システムフォントを使用するかどうか</param>
		/// <param name="eOption">オプション機能</param>
		/// <param name="aByte">ロード済みのLWFデータ※メソッド呼び出しで実行される場合は使われません</param>
		public void loadLWF( [Optional][DefaultParameterValue(null)] string strLwfName,
							[Optional][DefaultParameterValue(null)]string strTexturePath,
							[Optional][DefaultParameterValue(null)]Camera camera,
							[Optional][DefaultParameterValue(false)]bool bUseSystemFont,
							[Optional][DefaultParameterValue(E_OPTION.NONE)]E_OPTION eOption,
							byte[] aByte=null,
							Dictionary<string, UnityEngine.Texture2D> dicRes = null,
							LWF.Data			dataDrama =null)
		{
			// Each instance loads once; a second call after loading throws before any state
			// changes.
			if (lwf != null)
			{
				throw new AlreadyLoadedException(lwfName);
			}

			//LWFファイル入力値を決める
			if (!string.IsNullOrEmpty(strLwfName))
				lwfName = strLwfName;

			//Camera
			if (camera != null)
				_Camera = camera;
			else
				throw new NotExistCameraException();

			//dataDrama
			if (dataDrama != null)
				_dataDrama = dataDrama;


			// The LWF object takes the camera's layer, so a camera whose culling mask includes its
			// own layer will draw it.
			gameObject.layer = _Camera.gameObject.layer;

			//データロード方法
			_LwfDataLoader = (string filename) => { return aByte; };

			//テクスチャロード
			_TextureLoader = (string filename) => 
			{
				// A missing name is logged and yields no texture; dicRes itself must be non-null
				// whenever a texture is requested.
				if (dicRes.ContainsKey(filename) == false) 
				{
					Debug.LogError ("_TextureLoader file not " + filename );
							return null;
				} 
				return dicRes [filename];
			};
			_TextureUnloader = (Texture2D texture) => 
			{ 
				if (null != texture) 
					Resources.UnloadAsset(texture); 
			};

			// Custom text factories are installed only when a system font is asked for, through
			// either the flag argument or the option bits; otherwise SetRendererFactoryConstructor
			// is not called here.
			if (bUseSystemFont || ((eOption & E_OPTION.USE_SYSTEM_FONT) != 0))
			{
				if ((eOption & E_OPTION.USE_MULTI_TEXTUE) != 0)
				{
					//DrawMeshRendererFactoryEx：複数テクスチャ版
					SetRendererFactoryConstructor(constructDrawMeshRendererFactory);
				}
				else
				{
					//RendererFactoryEx：単数テクスチャ版
					SetRendererFactoryConstructor(constructRendererFactory);
				}
			}

			//テクスチャのロードパス
			if (!string.IsNullOrEmpty(strTexturePath))
			{
				// A non-empty path gains a trailing slash, so "tex" becomes "tex/"; a null or
				// empty path stays as it is.
				char[] chars = strTexturePath.ToCharArray();

				//最後にスラッシュがなければ、付加させる。まあ、付けても意味ないのだが
				if (chars[strTexturePath.Length - 1] != '/')
				{
					strTexturePath += '/';
				}
			}

            // loadLWF returns before lwf exists; the coroutine performs the actual load.
            StartCoroutine (this.AfterLoad (strTexturePath,dataDrama));
		}

		private IEnumerator AfterLoad(string strTexturePath,LWF.Data dataDrama)
		{
			
			// Polls once per frame end until SoundManager reports preloading done, so the load and
			// event binding never run before it.
			while(SoundManager.instance.IsPreLoaded() == false)
			{
				yield return new WaitForEndOfFrame();
				continue;
			}
			
			//イベント読み込み
			setEvent();
			var camera  = _Camera;
			var callback = _LwfDataCallback;
			var lwfLoader=_LwfDataLoader;
			var texLoader=_TextureLoader;
			var dat = _dataDrama;
			// Passes _dataDrama rather than the coroutine's dataDrama argument, and the stored
			// _LwfDataCallback as the load callback.
			base.Load (lwfName, strTexturePath, string.Empty, 0f, 1f, 0, camera, true,
				callback,
				null,
				null,
				lwfLoader,
				texLoader,
				_TextureUnloader,
				dat
			);
			//LWFの一括fitForを適応させる
			float baseAspect = Defines.Define.BASE_SCREEN_HEIGHT / Defines.Define.BASE_SCREEN_WIDTH;
			// baseAspect and nowAspect are height over width. For a 1136x640 base (0.563), a
			// 2048x1536 screen (0.75) is taller and fits by width, while a 2436x1125 screen
			// (0.462) fits by height.
			float nowAspect = ((float)Screen.height) / ((float)Screen.width);

			//solt.csでLWFに一括fitForを設定した場合、LWF側でキャンバスサイズが変わる為　演出のみの変形であの処理をもう一度行う
			if( baseAspect < nowAspect ){
				FitForWidth( (int)Defines.Define.BASE_SCREEN_WIDTH );
			}else{
				FitForHeight( (int)Defines.Define.BASE_SCREEN_HEIGHT );
			}

			//ロード直後のオブジェクトの座標を保持する	※FitFollowMaxScaleWでおかしくなる座標が半分になるため
			_fInitialPosX = lwf.property.matrix.translateX;
			_fInitialPosY = lwf.property.matrix.translateY;

			//全体オブジェクトの参照を保持するのは難しいらしいので大きさ情報は保持しない
			_fInitialScaleX = 1f;
			_fInitialScaleY = 1f;

			// Calls base.Update once right after loading instead of leaving it to the next frame's
			// Update.
			base.Update();
		}

		/// <summary>
		/// テキスト入りレンダラーファクトリー取得：単数テクスチャ
		/// </summary>
		/// <param name="arguments"></param>
		/// <returns></returns>
		private RendererFactoryEx constructRendererFactory(RendererFactoryArguments arguments)
		{
			// Forwards every argument unchanged; only the factory type differs from
			// constructDrawMeshRendererFactory.
			return new RendererFactoryEx(arguments.data, arguments.gameObject, arguments.zOffset, arguments.zRate, arguments.renderQueueOffset,
									arguments.camera, arguments.texturePrefix, arguments.fontPrefix, arguments.textureLoader, arguments.textureUnloader);
		}

		/// <summary>
		/// テキスト入りレンダラーファクトリー取得：複数テクスチャ
		/// </summary>
		/// <param name="arguments"></param>
		/// <returns></returns>
		private DrawMeshRendererFactoryEx constructDrawMeshRendererFactory(RendererFactoryArguments arguments)
		{
			return new DrawMeshRendererFactoryEx(arguments.data, arguments.gameObject, arguments.zOffset, arguments.zRate, arguments.renderQueueOffset,
							arguments.camera, arguments.texturePrefix, arguments.fontPrefix, arguments.textureLoader, arguments.textureUnloader);
		}

		/// <summary>
		/// イベントセット
		/// </summary>
		protected virtual void setEvent()
		{
			// Each collected method name is also used as the LWF event name, so an event fires its
			// method only if the names match exactly.
			foreach (string strEventName in _EventList.Keys)
			{
				setEvent(strEventName);
			}
		}

		/// <summary>
		/// イベントセット
		/// </summary>
		/// <param name="strEventName">イベント名</param>
		protected virtual void setEvent(string strEventName)
		{
			lwf.SetEventHandler(
								//アニメーション中の名称。アニメーション中で変更が必要
								strEventName,
								delegate(LWF.Movie movie, LWF.Button button)
								{
									// The method is looked up when the event fires and is invoked
									// with no arguments, so it must take no parameters; movie and
									// button are not passed.
									MethodInfo InfoMethod = _EventList[strEventName];
									InfoMethod.Invoke(this, null);
								}
					);
		}

		/// <summary>
		/// depth配置
		/// </summary>
		public float depth
		{
			get
			{
				// Depth is the local z position, so it is relative to the parent's transform.
				return base.transform.localPosition.z;
			}
			set
			{
				base.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y, value);
			}
		}

		/// <summary>
		/// 指定されたインスタンス名のMovieを検索して返す
		/// </summary>
		/// <param name="strInstanceName"></param>
		/// <returns></returns>
		public LWF.Movie findMovie(string strInstanceName)
		{
			return lwf.SearchMovieInstance(strInstanceName);
		}

		/// <summary>
		/// ルートのムービーを返す
		/// </summary>
		public LWF.Movie rootMovie
		{
			get
			{
				return lwf.rootMovie;
			}
		}

		/// <summary>
		/// 親のムービーを返す
		/// </summary>
		public LWF.Movie parentMovie
		{
			get
			{
				return lwf.parent;
			}
		}

		/// <summary>
		/// インタラクティブのOn/Off
		/// </summary>
		/// <param name="isInteractive"></param>
		public void setInteractive(bool isInteractive)
		{
			lwf.interactive = isInteractive;
		}


		/// <summary>
		/// 指定位置にLWFを移動する　※短い方向の倍率関係でLWF再生位置に倍率をかける
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void moveLwf(float x, float y)
		{
			// Relative move through Move; with both scales at 1, moveLwf(3, 4) moves by (3, 4).
			Move( x * _fInitialScaleX , y * _fInitialScaleY);
		}

		/// <summary>
		/// 指定位置にLWFを移動する	※LWF再生時の位置
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void moveToLwf(float x, float y)
		{
			// Absolute target from the recorded start: with a start of (100, 50), moveToLwf(10,
			// 20) moves to (110, 70).
			MoveTo( _fInitialPosX +( x *_fInitialScaleX ) ,  _fInitialPosY +( y *_fInitialScaleY ) );
		}

		/// <summary>
		/// 指定位置にLWFを移動する	※再生位置から渡された移動距離を移動させる
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void moveToCalc(float x, float y)
		{
			// Same target as moveToLwf while the scales are 1, but never scaled.
			MoveTo( _fInitialPosX + x ,  _fInitialPosY + y );
		}

		/// <summary>
		/// 再生中かどうか
		/// </summary>
		public bool isPlaying
		{
			get
			{
				// Reports only the root movie's playing flag; nested movies are not checked.
				return lwf.rootMovie.playing;
			}
		}

		/// <summary>
		/// LWFオブジェクトの初期倍率Xを取得する	※スワイプされてるかどうかの判断に
		/// </summary>
		public float initialScaleX
		{
			get
			{
				return _fInitialScaleX;
			}
		}

		/// <summary>
		/// LWFオブジェクトの初期倍率Xを取得する	※スワイプされてるかどうかの判断に
		/// </summary>
		public float initialScaleY
		{
			get
			{
				return _fInitialScaleY;
			}
		}

		public void SetLoadTexture( string i_TextureName )
		{
			// Replaces the main texture of this object's Renderer material; a missing resource or
			// an asset that is not a Texture2D sets it to null.
			GetComponent<Renderer>().material.mainTexture = Resources.Load( i_TextureName ) as Texture2D;
		}
		
		#region 黒ベタ用
		public void SetLoadTextureByWWW( string strFile )
		{
			// The file name is prefixed with img/, so bg.png is requested as img/bg.png.
			AppUI.SetImageByLocal( this.gameObject,"img/" + strFile,true );
		}
		#endregion //黒ベタ用
	}
}
