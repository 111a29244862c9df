// Stand-in for LWF (the Flash-animation runtime) and its Unity renderer: a plain stand-in that draws nothing.
// A movie holds no frames; while it plays its frame counter runs at the frame rate. The event handlers set on
// it are kept, and DispatchEvent (also reachable by SendMessage on LWFObject) fires them as the movie's frames
// and buttons would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LWF
{
	public delegate void EventHandler(Movie movie, Button button);

	public class Matrix
	{
		public float scaleX = 1f, scaleY = 1f, skew0, skew1, translateX, translateY;
	}

	public class ColorTransform
	{
	}

	public class Property
	{
		public Matrix matrix = new Matrix();
		public float m_scaleX = 1f;
	}

	public class Format
	{
		public class Texture { public string filename; }
		public class Font { public int stringId; }
		public class Text { public int stringId; public int textPropertyId; }
		public class TextProperty { public int fontId; }
	}

	/// <summary>The movie's data: the stand-in reads no frames, textures or texts from the bytes.</summary>
	public class Data
	{
		public Format.Texture[] textures = new Format.Texture[0];
		public Format.Font[] fonts = new Format.Font[0];
		public string[] strings = new string[0];
		public Format.TextProperty[] textProperties = new Format.TextProperty[0];
		public Format.Text[] texts = new Format.Text[0];
		internal int frameRate = 24;
	}

	public class Button
	{
	}

	public class Text
	{
		public string name;
		public Movie parent;
	}

	public class Movie
	{
		public string name;
		public Movie parent;
		public int currentFrame = 1;
		public bool playing = true;
		public bool visible = true;
		internal float frameTime;

		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		/// <summary>
		/// The label is ignored here; in LWF the movie jumps to the labelled frame before it plays.
		/// </summary>
		public void GotoAndPlay(string label) { playing = true; }
		public void GotoAndPause(string label) { playing = false; }
		public void SetVisible(bool visible) { this.visible = visible; }
	}

	public interface IRendererFactory
	{
	}

	public abstract class TextRenderer
	{
		protected LWF m_lwf;

		public TextRenderer(LWF lwf)
		{
			m_lwf = lwf;
		}

		public virtual void Destruct()
		{
		}

		public abstract void Render(Matrix matrix, ColorTransform colorTransform, int renderingIndex, int renderingCount, bool visible);

		public virtual void SetText(string text)
		{
		}
	}

	public class LWF
	{
		private readonly Dictionary<string, List<EventHandler>> m_eventHandlers = new Dictionary<string, List<EventHandler>>();
		private int m_frameRate;

		public Data data { get; private set; }
		public IRendererFactory rendererFactory { get; private set; }
		public Property property { get; private set; }
		public Movie rootMovie { get; private set; }
		public Movie parent { get { return null; } }
		public bool interactive { get; set; }

		public LWF(Data data, IRendererFactory rendererFactory)
		{
			this.data = data;
			this.rendererFactory = rendererFactory;
			property = new Property();
			rootMovie = new Movie { name = "_root" };
			m_frameRate = data.frameRate;
			interactive = true;
		}

		public void SetFrameRate(int frameRate)
		{
			if (frameRate > 0)
				m_frameRate = frameRate;
		}

		public Movie SearchMovieInstance(string instanceName)
		{
			// Only the root movie is found in this stub; LWF searches every movie instance by
			// name.
			return instanceName == rootMovie.name ? rootMovie : null;
		}

		public void SetEventHandler(string eventName, EventHandler eventHandler)
		{
			m_eventHandlers[eventName] = new List<EventHandler>();
			AddEventHandler(eventName, eventHandler);
		}

		public void AddEventHandler(string eventName, EventHandler eventHandler)
		{
			List<EventHandler> list;
			if (!m_eventHandlers.TryGetValue(eventName, out list))
				m_eventHandlers[eventName] = list = new List<EventHandler>();
			list.Add(eventHandler);
		}

		public void DispatchEvent(string eventName, Movie m = null, Button b = null)
		{
			List<EventHandler> list;
			if (!m_eventHandlers.TryGetValue(eventName, out list))
				return;
			foreach (EventHandler handler in list.ToArray())
				handler(m ?? rootMovie, b);
		}

		/// <summary>Advances the playing root movie's frame counter by the elapsed time.</summary>
		public void Exec(float tick)
		{
			if (!rootMovie.playing)
				return;
			rootMovie.frameTime += tick * m_frameRate;
			int frames = (int)rootMovie.frameTime;
			rootMovie.currentFrame += frames;
			rootMovie.frameTime -= frames;
		}
	}
}

namespace LWF.UnityRenderer
{
	public class Factory : IRendererFactory
	{
		public GameObject gameObject { get; private set; }
		public float zOffset { get; private set; }
		public float zRate { get; private set; }
		public int renderQueueOffset { get; private set; }
		public Camera camera { get; private set; }
		public string texturePrefix { get; private set; }
		public string fontPrefix { get; private set; }
		public Data data { get; private set; }

		public Factory(Data data, GameObject gameObject, float zOffset = 0, float zRate = 1, int renderQueueOffset = 0, Camera camera = null,
			string texturePrefix = "", string fontPrefix = "", Func<string, Texture2D> textureLoader = null, Action<Texture2D> textureUnloader = null)
		{
			this.data = data;
			this.gameObject = gameObject;
			this.zOffset = zOffset;
			this.zRate = zRate;
			this.renderQueueOffset = renderQueueOffset;
			this.camera = camera;
			this.texturePrefix = texturePrefix;
			this.fontPrefix = fontPrefix;
		}

		public virtual TextRenderer ConstructText(LWF lwf, int objectId, Text text)
		{
			return null;
		}

		/// <summary>The LWF matrix as a Unity one: y turned upwards, z from the depth.</summary>
		public void ConvertMatrix(ref Matrix4x4 m, Matrix src, float scale, float z, float height)
		{
			m.m00 = src.scaleX * scale;
			m.m01 = src.skew0 * scale;
			m.m02 = 0f;
			m.m03 = src.translateX;
			m.m10 = -src.skew1 * scale;
			m.m11 = -src.scaleY * scale;
			m.m12 = 0f;
			m.m13 = height - src.translateY;
			m.m20 = 0f;
			m.m21 = 0f;
			m.m22 = 1f;
			m.m23 = zOffset + z * zRate;
			m.m30 = 0f;
			m.m31 = 0f;
			m.m32 = 0f;
			m.m33 = 1f;
		}

		public static void MultiplyMatrix(ref Matrix4x4 m, Matrix4x4 m0, Matrix4x4 m1)
		{
			m = m0 * m1;
		}
	}

	public interface ISystemFontRenderer
	{
		public enum Align { LEFT, RIGHT, CENTER }

		public class Parameter
		{
			public float mSize;
			public float mWidth;
			public Align mAlign;
		}

		private static Func<ISystemFontRenderer> s_constructor;

		public static void SetConstructor(Func<ISystemFontRenderer> constructor)
		{
			s_constructor = constructor;
		}
	}

	public class TextContext
	{
		public Factory factory { get; private set; }
		public GameObject parent { get; private set; }
		public Color color { get; private set; }
		public ISystemFontRenderer.Parameter systemFontRendererParameter { get; private set; }

		public TextContext(Factory factory, GameObject parent, Data data, int objectId)
		{
			this.factory = factory;
			this.parent = parent;
			color = Color.white;
			systemFontRendererParameter = new ISystemFontRenderer.Parameter();
		}
	}

	public class ResourceCache
	{
		private static readonly ResourceCache s_instance = new ResourceCache();

		public static ResourceCache SharedInstance()
		{
			return s_instance;
		}

		public Data LoadLWFData(byte[] bytes)
		{
			// The bytes are ignored and an empty Data comes back; LWF parses the movie from them.
			return new Data();
		}
	}
}

namespace LWF.CombinedMeshRenderer
{
	public class Factory : UnityRenderer.Factory
	{
		public Factory(Data data, GameObject gameObject, float zOffset = 0, float zRate = 1, int renderQueueOffset = 0, Camera camera = null,
			string texturePrefix = "", string fontPrefix = "", Func<string, Texture2D> textureLoader = null, Action<Texture2D> textureUnloader = null)
			: base(data, gameObject, zOffset, zRate, renderQueueOffset, camera, texturePrefix, fontPrefix, textureLoader, textureUnloader)
		{
		}
	}
}

namespace LWF.DrawMeshRenderer
{
	public class Factory : UnityRenderer.Factory
	{
		public Factory(Data data, GameObject gameObject, float zOffset = 0, float zRate = 1, int renderQueueOffset = 0, Camera camera = null,
			string texturePrefix = "", string fontPrefix = "", Func<string, Texture2D> textureLoader = null, Action<Texture2D> textureUnloader = null)
			: base(data, gameObject, zOffset, zRate, renderQueueOffset, camera, texturePrefix, fontPrefix, textureLoader, textureUnloader)
		{
		}
	}
}

/// <summary>What LWFObject hands to a renderer factory constructor.</summary>
public class RendererFactoryArguments
{
	public LWF.Data data;
	public GameObject gameObject;
	public float zOffset;
	public float zRate;
	public int renderQueueOffset;
	public Camera camera;
	public string texturePrefix;
	public string fontPrefix;
	public Func<string, Texture2D> textureLoader;
	public Action<Texture2D> textureUnloader;
}

/// <summary>The component that loads an LWF movie and runs it each frame.</summary>
public class LWFObject : MonoBehaviour
{
	public LWF.LWF lwf;
	public string lwfName;
	private bool autoUpdate;
	private Func<RendererFactoryArguments, LWF.IRendererFactory> rendererFactoryConstructor;
	private readonly List<Action<LWFObject>> loadCallbacks = new List<Action<LWFObject>>();

	public void SetRendererFactoryConstructor(Func<RendererFactoryArguments, LWF.IRendererFactory> c)
	{
		rendererFactoryConstructor = c;
	}

	public void Load(string path, string texturePrefix = null, string fontPrefix = "", float zOffset = 0, float zRate = 1, int renderQueueOffset = 0,
		Camera camera = null, bool autoUpdate = true, Func<LWF.Data, bool> lwfDataCallback = null, Action<LWFObject> lwfLoadCallback = null,
		Action<LWFObject> lwfDestroyCallback = null, Func<string, byte[]> lwfDataLoader = null, Func<string, Texture2D> textureLoader = null,
		Action<Texture2D> textureUnloader = null, LWF.Data data = null)
	{
		lwfName = path;
		if (data == null)
			data = LWF.UnityRenderer.ResourceCache.SharedInstance().LoadLWFData(lwfDataLoader != null ? lwfDataLoader(path) : null);
		if (lwfDataCallback != null && !lwfDataCallback(data))
			return;
		RendererFactoryArguments arguments = new RendererFactoryArguments
		{
			data = data, gameObject = gameObject, zOffset = zOffset, zRate = zRate, renderQueueOffset = renderQueueOffset, camera = camera,
			texturePrefix = texturePrefix, fontPrefix = fontPrefix, textureLoader = textureLoader, textureUnloader = textureUnloader,
		};
		LWF.IRendererFactory factory = rendererFactoryConstructor != null ? rendererFactoryConstructor(arguments)
			: new LWF.CombinedMeshRenderer.Factory(data, gameObject, zOffset, zRate, renderQueueOffset, camera, texturePrefix, fontPrefix, textureLoader, textureUnloader);
		lwf = new LWF.LWF(data, factory);
		this.autoUpdate = autoUpdate;
		foreach (Action<LWFObject> callback in loadCallbacks)
			callback(this);
		loadCallbacks.Clear();
		if (lwfLoadCallback != null)
			lwfLoadCallback(this);
	}

	/// <summary>Handlers set before the movie is loaded are kept and set on it when it loads.</summary>
	public void SetEventHandler(string eventName, LWF.EventHandler handler)
	{
		if (lwf != null)
			lwf.SetEventHandler(eventName, handler);
		else
			loadCallbacks.Add(o => o.lwf.SetEventHandler(eventName, handler));
	}

	/// <summary>Fires the movie's handlers for the event, as a frame or button of the movie would.</summary>
	public void DispatchEvent(string eventName)
	{
		if (lwf != null)
			lwf.DispatchEvent(eventName);
	}

	public void MoveTo(float x, float y)
	{
		lwf.property.matrix.translateX = x;
		lwf.property.matrix.translateY = y;
	}

	public void Move(float x, float y)
	{
		lwf.property.matrix.translateX += x;
		lwf.property.matrix.translateY += y;
	}

	/// <summary>
	/// Empty in this stub; LWF scales the movie so its stage fits the given height.
	/// </summary>
	public void FitForHeight(int stageHeight)
	{
	}

	public void FitForWidth(int stageWidth)
	{
	}

	public virtual void Update()
	{
		if (lwf != null && autoUpdate)
			lwf.Exec(Time.deltaTime);
	}
}
