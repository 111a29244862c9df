// Stand-in for the Unity engine: assets (Resources, TextAsset, Sprite, Texture, Material, Font, AudioClip, Mesh),
// WWW over file:// and http(s)://, AssetBundle, and the blank placeholders that stand for absent art and prefabs.
//
// Resources.root (settable by the host; default: the first folder named "Resources" found walking up from the
// current directory). Resources.Load(path[, type]) gives a TextAsset for a real file under it (path as given or
// with .txt/.bytes/.json/.csv/.tsv/.xml); otherwise a blank placeholder of the asked type (GameObject when untyped,
// Font under "Font/", Material under "Shader/", Texture2D under "img/"): a prefab placeholder is a GameObject
// named after the last path segment carrying the game's MonoBehaviour of that name where one exists, and the
// objects and scripts that a layout file PATH.prefab under the root lists (see Placeholders.Layout).
// An asset bundle whose bytes are a zip archive holds its entries as TextAssets named by the entry's path.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Loads real text files under a Resources folder as TextAssets and caches each loaded object
    /// by type and path. For any asked type but TextAsset, a missing asset gives a blank
    /// placeholder here, unlike Unity's Resources.Load, which gives null. Textures, materials,
    /// fonts, audio clips and meshes mostly keep the values set on them and render or decode
    /// little, Texture2D.LoadImage aside. WWW reads file URLs and fetches http(s) URLs for real,
    /// but the texture and audio clip it gives stay blank.
    /// </summary>
    public static class Resources
    {
        static string _root;
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly string[] exts = { "", ".txt", ".bytes", ".json", ".csv", ".tsv", ".xml" };
        public static string root
        {
            get
            {
                if (_root != null) return _root;
                for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Resources"))) return _root = Path.Combine(d.FullName, "Resources");
                return _root = Path.Combine(Directory.GetCurrentDirectory(), "Resources");
            }
            set { _root = value; cache.Clear(); }
        }
        internal static string FindFile(string path)
        {
            foreach (var e in exts) { var f = Path.Combine(root, path + e); if (File.Exists(f)) return f; }
            return null;
        }
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            var t = systemTypeInstance ?? typeof(Object);
            string key = t.FullName + ":" + path;
            if (cache.TryGetValue(key, out var o) && o) return o;
            var file = FindFile(path);
            if (file != null && t.IsAssignableFrom(typeof(TextAsset))) o = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(path) };
            else if (t == typeof(TextAsset)) return null;
            else
            {
                if (t == typeof(Object))
                {
                    var p = path.ToLowerInvariant();
                    t = p.StartsWith("font/") ? typeof(Font) : p.StartsWith("shader/") ? typeof(Material) : p.StartsWith("img/") ? typeof(Texture2D) : typeof(GameObject);
                }
                o = Placeholders.Asset(path.Split('/').Last(), t);
                if (o is GameObject pg) Placeholders.Layout(pg, path);
            }
            if (o != null) cache[key] = o;
            return o;
        }
        /// <summary>
        /// Gives an empty array in this stub, whereas Unity returns every asset of the asked type
        /// under that folder.
        /// </summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance) => new Object[0];
        public static T[] LoadAll<T>(string path) where T : Object => new T[0];
        public static T GetBuiltinResource<T>(string path) where T : Object => (T)Placeholders.Asset(path, typeof(T));
        public static Object GetBuiltinResource(Type type, string path) => Placeholders.Asset(path, type);
        /// <summary>
        /// Does nothing here; Unity unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    // Blank stand-ins for assets the repository lacks. Nothing outside the stand-in knows an object is one.
    internal static class Placeholders
    {
        static Dictionary<string, Type> behaviourTypes;
        static int scanned;
        static readonly List<Type> filling = new List<Type>();
        internal static Type GameType(string name)
        {
            var all = AppDomain.CurrentDomain.GetAssemblies();
            if (behaviourTypes == null || scanned != all.Length)
            {
                behaviourTypes = new Dictionary<string, Type>();
                scanned = all.Length;
                foreach (var a in all)
                {
                    if (a == typeof(Object).Assembly || a.IsDynamic) continue;
                    Type[] ts;
                    try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
                    foreach (var t in ts) if (typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition && !behaviourTypes.ContainsKey(t.Name)) behaviourTypes[t.Name] = t;
                }
            }
            return behaviourTypes.TryGetValue(name, out var r) ? r : null;
        }
        internal static Object Asset(string name, Type t)
        {
            if (t == typeof(GameObject) || t == typeof(Object))
            {
                var g = new GameObject(name) { placeholder = true, asset = true };
                var bt = GameType(name);
                if (bt != null) Engine.Add(g, bt, true);
                return g;
            }
            if (typeof(Component).IsAssignableFrom(t)) return ((GameObject)Asset(name, typeof(GameObject))).GetComponent(t);
            if (t == typeof(Sprite)) return Sprite.Create(new Texture2D(100, 100) { name = name }, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f)).Named(name);
            if (t == typeof(Texture) || t == typeof(Texture2D)) return new Texture2D(100, 100) { name = name };
            if (t == typeof(TextAsset)) return new TextAsset(new byte[0]) { name = name };
            if (!typeof(Object).IsAssignableFrom(t) || t.IsAbstract) return null;
            try { var o = (Object)Activator.CreateInstance(t, true); o.name = name; return o; } catch (MissingMethodException) { return null; }
        }
        // A prefab's layout, where the resources hold one (PATH.prefab, a line an object the prefab held:
        // "child/path: Script, Script", an empty path for the root; or an array or list field of the root's
        // script and the objects it holds: "field = child/path, child/path"; or an object field of the root's script and
        // the object it is: "field = child/path"; or a field the prefab left empty: "field ="; a field of a child's
        // script is "child/path.field", and "/" is the root; a value the prefab held in a script's field:
        // "child/path: Script(field=value)"; an object the prefab held inactive: "child/path: inactive"; a path ending
        // in "/": that object holds only the children the layout and its scripts' fields name, so a lookup of any other
        // child finds none), gives the placeholder those.
        internal static void Layout(GameObject g, string path, string[] lines = null)
        {
            var file = lines != null ? path : Path.Combine(Resources.root, path + ".prefab");
            if (lines == null && !File.Exists(file)) return;
            var opts = StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries;
            foreach (var line in lines ?? File.ReadAllLines(file))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                if (line.Contains("->"))
                {
                    // "child/path.event -> Script.Method(arg/path)": a call the prefab wired to a UI event, on the
                    // nearest object up from the event's that holds the script; the argument, where given, is the object
                    // at that path, or its component of the method's parameter type.
                    var ends = line.Split("->", opts);
                    int dot = ends[0].LastIndexOf('.');
                    var from = g.transform;
                    foreach (var seg in ends[0].Substring(0, dot).Split('/', opts)) from = Kid(from, seg);
                    var evName = ends[0].Substring(dot + 1);
                    var sn = ends[1].Split('.')[0]; var mn = ends[1].Split('.')[1].Split('(')[0].Trim();
                    Component target = null;
                    for (var up = from; target == null && up != null; up = up._parent) target = up.go.comps.FirstOrDefault(x => x.GetType().Name == sn);
                    var ev = from.go.comps.Select(x => (x.GetType().GetProperty(evName)?.GetValue(x) ?? x.GetType().GetField(evName)?.GetValue(x)) as Events.UnityEventBase).FirstOrDefault(x => x != null);
                    if (target == null || ev == null) { Debug.LogError("prefab layout " + file + ": no " + (target == null ? "script " + sn : "event " + evName)); continue; }
                    Object arg = null;
                    if (ends[1].Contains('('))
                    {
                        var a = g.transform;
                        foreach (var seg in ends[1].Split('(')[1].TrimEnd(')').Split('/', opts)) a = Kid(a, seg);
                        var pt = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).First(m => m.Name == mn && m.GetParameters().Length == 1).GetParameters()[0].ParameterType;
                        arg = pt == typeof(GameObject) || pt == typeof(Object) ? a.go : (Object)a.go.GetComponent(pt);
                    }
                    ev.m_PersistentCalls.Add(new Events.PersistentCall { target = target, method = mn, argument = arg });
                    continue;
                }
                if (line.Contains('=') && !line.Contains('('))
                {
                    var name = line.Split('=')[0].Trim();
                    var paths = line.Split('=')[1].Split(',', opts);
                    var owner = g;
                    if (name.Contains('.'))
                    {
                        var ot = g.transform;
                        foreach (var seg in name.Substring(0, name.LastIndexOf('.')).Split('/', opts)) ot = Kid(ot, seg);
                        owner = ot.go; name = name.Substring(name.LastIndexOf('.') + 1);
                    }
                    var c = owner.comps.FirstOrDefault(x => Engine.SerializedFields(x.GetType()).Any(f => f.Name == name));
                    if (c == null) { Debug.LogError("prefab layout " + file + ": no field " + name); continue; }
                    var fi = Engine.SerializedFields(c.GetType()).First(f => f.Name == name);
                    if (paths.Length == 0)
                    {
                        var filled = c.transform.kids.FirstOrDefault(k => !k.destroyed && k.go.name == name);
                        if (filled != null) Object.DestroyImmediate(filled.go);
                        fi.SetValue(c, fi.FieldType.IsArray ? Array.CreateInstance(fi.FieldType.GetElementType(), 0) : null);
                        continue;
                    }
                    if (fi.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(fi.FieldType))
                    {
                        var o = g.transform;
                        foreach (var seg in paths[0].Split('/', opts)) o = Kid(o, seg);
                        var blank = c.transform.kids.FirstOrDefault(k => !k.destroyed && k.go.name == name);   // the fill's guess, not the prefab's
                        if (blank != null && !o.IsChildOf(blank)) Object.DestroyImmediate(blank.go);
                        fi.SetValue(c, fi.FieldType == typeof(GameObject) ? o.go : (object)o.go.GetComponent(fi.FieldType));
                        continue;
                    }
                    var et = fi.FieldType.IsArray ? fi.FieldType.GetElementType() : fi.FieldType.GetGenericArguments()[0];
                    var items = Array.CreateInstance(et, paths.Length);
                    for (int i = 0; i < paths.Length; i++)
                    {
                        var k = g.transform;
                        foreach (var seg in paths[i].Split('/', opts)) k = Kid(k, seg);
                        items.SetValue(et == typeof(GameObject) ? k.go : (object)k.go.GetComponent(et), i);
                    }
                    fi.SetValue(c, fi.FieldType.IsArray ? items : Activator.CreateInstance(fi.FieldType, items));
                    continue;
                }
                var parts = line.Split(':');
                var t = g.transform;
                foreach (var seg in parts[0].Split('/', opts)) t = Kid(t, seg);
                if (parts[0].Trim().EndsWith("/")) t.go.closed = true;
                if (parts.Length < 2) continue;
                foreach (var entry in parts[1].Split(',', opts))
                {
                    // "Script(field=value)": a value the prefab held in a field of that script.
                    var n = entry.Split('(')[0].Trim();
                    if (n == "inactive") { t.go.self = false; continue; }   // "child/path: inactive": the prefab held it inactive
                    if (n == "RectTransform" && t is RectTransform rt)
                    {
                        // "RectTransform(sizeDelta=W H)": the rectangle's size as the prefab held it.
                        var wh = entry.Split('=')[1].TrimEnd(')').Split(' ', opts);
                        rt.sizeDelta = new Vector2(float.Parse(wh[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(wh[1], System.Globalization.CultureInfo.InvariantCulture));
                        continue;
                    }
                    var st = GameType(n) ?? typeof(Object).Assembly.GetTypes().FirstOrDefault(x => x.Name == n && typeof(Component).IsAssignableFrom(x));
                    if (st == null) { Debug.LogError("prefab layout " + file + ": no component " + n); continue; }
                    if (t.go.Get(st) == null) Engine.Add(t.go, st, true);
                    if (!entry.Contains('(')) continue;
                    var kv = entry.Split('(')[1].TrimEnd(')').Split('=', opts);
                    // "Script(field.sub=value)": a field of a serializable class the script holds.
                    object owner = t.go.Get(st); var names = kv[0].Split('.');
                    var vf = Engine.SerializedFields(st).First(f => f.Name == names[0]);
                    for (int i = 1; i < names.Length; i++) { owner = vf.GetValue(owner); vf = Engine.SerializedFields(owner.GetType()).First(f => f.Name == names[i]); }
                    vf.SetValue(owner, vf.FieldType.IsEnum ? Enum.Parse(vf.FieldType, kv[1]) : Convert.ChangeType(kv[1], vf.FieldType, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }
        // A screen (the game's NUIBaseScene) is a prefab of its own, never a part found inside another one.
        internal static bool IsScreen(string name)
        {
            for (var t = GameType(name); t != null; t = t.BaseType) if (t.Name == "NUIBaseScene") return true;
            return false;
        }
        internal static Transform Child(Transform parent, string name)
        {
            var g = new GameObject(name) { placeholder = true };
            g.transform._parent = parent; parent.kids.Add(g.transform);
            return g.transform;
        }
        static Transform Kid(Transform t, string name) => t.kids.FirstOrDefault(k => !k.destroyed && k.go.name == name) ?? Child(t, name);
        // A placeholder component gets what its prefab would have filled: object fields point at placeholder
        // children named after the field; arrays, lists, strings and serializable classes are never null.
        internal static void Fill(Component c)
        {
            var t = c.GetType();
            if (c is UI.Selectable sel && sel.targetGraphic == null) sel.targetGraphic = c.go.GetComponent<UI.Graphic>();
            if (c is Terrain tr && tr.terrainData == null) tr.terrainData = new TerrainData() { name = c.go.name };
            if (c is UI.ScrollRect sr && sr.content == null) sr.content = (RectTransform)Kid(c.transform, "Content");
            if (c is UI.InputField inf) { inf.textComponent = inf.textComponent ?? Kid(c.transform, "Text").go.GetComponent<UI.Text>(); inf.placeholder = inf.placeholder ?? Kid(c.transform, "Placeholder").go.GetComponent<UI.Text>(); }
            if (t.Assembly == typeof(Object).Assembly || filling.Contains(t) || filling.Count > 4) return;
            filling.Add(t);
            try
            {
                foreach (var f in Engine.SerializedFields(t))
                {
                    var v = f.GetValue(c);
                    if (v is Object uo ? uo : v != null) continue;
                    var ft = f.FieldType;
                    if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))
                    {
                        if (f.IsDefined(typeof(HideInInspector), true)) continue;   // no inspector, so the prefab held none
                        var ch = Kid(c.transform, f.Name);
                        f.SetValue(c, ft == typeof(GameObject) ? (object)ch.go : ch.go.GetComponent(ft));
                    }
                    else if (typeof(Object).IsAssignableFrom(ft)) f.SetValue(c, Asset(f.Name, ft));   // a blank asset: material, sprite, texture, …
                    else f.SetValue(c, Blank(ft, 0));
                }
            }
            finally { filling.Remove(t); }
        }
        static object Blank(Type ft, int depth)
        {
            if (ft == typeof(string)) return "";
            if (ft.IsArray) return ft.GetArrayRank() == 1 ? Array.CreateInstance(ft.GetElementType(), 0) : null;   // the engine keeps no array of more dimensions
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
            if (ft.IsClass && !ft.IsAbstract && depth < 4 && ft.IsDefined(typeof(SerializableAttribute), false) && ft.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(ft))
            {
                object o;
                try { o = Activator.CreateInstance(ft, true); } catch { return null; }
                foreach (var f in Engine.SerializedFields(ft))
                    if (f.GetValue(o) == null && !typeof(Object).IsAssignableFrom(f.FieldType)) f.SetValue(o, Blank(f.FieldType, depth + 1));
                return o;
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? "")) { }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public byte[] bytes => data;
        public string text { get { var s = Encoding.UTF8.GetString(data); return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s; } }
        public override string ToString() => text;
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444, RGB24, RGBA32, ARGB32, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444, BGRA32, ETC_RGB4 = 34, PVRTC_RGBA4 = 33 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum RenderTextureFormat { ARGB32, Depth, ARGBHalf, Default = 7 }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 100;
        public virtual int height { get; set; } = 100;
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }
        public float mipMapBias { get; set; }
    }
    public sealed class Texture2D : Texture
    {
        Color[] px;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
        public static Texture2D whiteTexture => new Texture2D(4, 4) { name = "white" };
        /// <summary>
        /// A new texture here reads white until pixels are set, so blackTexture's pixels read as
        /// white, unlike Unity's black texture.
        /// </summary>
        public static Texture2D blackTexture => new Texture2D(4, 4) { name = "black" };
        Color[] P => px ?? (px = Enumerable.Repeat(Color.white, Math.Max(0, width * height)).ToArray());
        /// <summary>
        /// Out-of-range coordinates give Color.clear in this stub, while Unity clamps or repeats
        /// them by the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) => x >= 0 && y >= 0 && x < width && y < height ? P[y * width + x] : Color.clear;
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) P[y * width + x] = c; }
        public Color[] GetPixels() => (Color[])P.Clone();
        public void SetPixels(Color[] colors) { if (colors != null && colors.Length == P.Length) px = (Color[])colors.Clone(); }
        /// <summary>
        /// Copies nothing here; Unity reads pixels from the active render target into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public bool Resize(int w, int h) { width = w; height = h; px = null; return true; }
        /// <summary>
        /// Both encoders give an empty array here rather than the encoded image bytes Unity
        /// returns.
        /// </summary>
        public byte[] EncodeToPNG() => new byte[0];
        public byte[] EncodeToJPG() => new byte[0];
        // Decodes an image (PNG, JPG, ...) into the texture's size and pixels with StbImageSharp; other data leave the texture as it was.
        public bool LoadImage(byte[] data)
        {
            if (data == null) return false;
            if (!IsImage(data)) return true;
            var img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            var pixels = new Color[img.Width * img.Height];
            for (int y = 0; y < img.Height; ++y)
                for (int x = 0; x < img.Width; ++x)
                {
                    int o = (y * img.Width + x) * 4;
                    pixels[(img.Height - 1 - y) * img.Width + x] = new Color(img.Data[o] / 255f, img.Data[o + 1] / 255f, img.Data[o + 2] / 255f, img.Data[o + 3] / 255f); // Unity's rows run bottom up
                }
            width = img.Width; height = img.Height; px = pixels;
            return true;
        }
        internal static bool IsImage(byte[] data) => data != null && StbImageSharp.ImageInfo.FromStream(new MemoryStream(data)) != null;
        /// <summary>
        /// Does nothing here; Unity compresses the texture's data.
        /// </summary>
        public void Compress(bool highQuality) { }
    }
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { }
        public int depth { get; set; }
        public static RenderTexture active { get; set; }
        public bool Create() => true;
        public void Release() { }
        public bool IsCreated() => true;
        public static RenderTexture GetTemporary(int width, int height, int depth = 0) => new RenderTexture(width, height, depth);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
        /// <summary>
        /// Always zero here; Unity gives the border set on the sprite.
        /// </summary>
        public Vector4 border => Vector4.zero;
        internal Sprite Named(string n) { name = n; return this; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
    }
    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
        public static int PropertyToID(string name) => name.GetHashCode();
        public bool isSupported => true;
    }
    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) { if (source != null) { shader = source.shader; name = source.name; color = source.color; mainTexture = source.mainTexture; foreach (var p in source.props) props[p.Key] = p.Value; } }
        internal Material() { }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public int renderQueue { get; set; } = 2000;
        public int passCount => 1;
        public void SetFloat(string name, float value) => props[name] = value;
        public void SetInt(string name, int value) => props[name] = value;
        public void SetColor(string name, Color value) => props[name] = value;
        public void SetVector(string name, Vector4 value) => props[name] = value;
        public void SetTexture(string name, Texture value) => props[name] = value;
        public void SetTextureOffset(string name, Vector2 value) => props[name + "_ST_o"] = value;
        public void SetTextureScale(string name, Vector2 value) => props[name + "_ST_s"] = value;
        public float GetFloat(string name) => props.TryGetValue(name, out var v) && v is float f ? f : 0;
        public int GetInt(string name) => props.TryGetValue(name, out var v) && v is int i ? i : 0;
        public Color GetColor(string name) => props.TryGetValue(name, out var v) && v is Color c ? c : Color.clear;
        public Texture GetTexture(string name) => props.TryGetValue(name, out var v) ? v as Texture : null;
        /// <summary>
        /// Always true here; Unity answers false when the material's shader lacks the property.
        /// </summary>
        public bool HasProperty(string name) => true;
        public bool SetPass(int pass) => true;
        /// <summary>
        /// Keywords are not recorded here, so enabling or disabling one changes nothing, unlike
        /// Unity.
        /// </summary>
        public void EnableKeyword(string keyword) { }
        public void DisableKeyword(string keyword) { }
        public void CopyPropertiesFromMaterial(Material m) { if (m != null) foreach (var p in m.props) props[p.Key] = p.Value; }
    }
    public class PhysicMaterial : Object { }
    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public Material material { get; set; }
        public int fontSize => 14;
        public bool dynamic => true;
        public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) { }
        /// <summary>
        /// Always true here; Unity reports whether the font holds a glyph for the character.
        /// </summary>
        public bool HasCharacter(char c) => true;
    }
    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }
    public enum AudioType { UNKNOWN, ACC, AIFF, IT = 10, MOD = 12, MPEG, OGGVORBIS, S3M = 17, WAV = 20, XM, XMA, VAG, AUDIOQUEUE }
    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
        /// <summary>
        /// Fixed values in this stub; Unity reports the clip's real sample count, channel count and
        /// sample rate.
        /// </summary>
        public int samples => 0;
        public int channels => 1;
        public int frequency => 44100;
        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
        public bool LoadAudioData() => true;
        public bool UnloadAudioData() => true;
        /// <summary>
        /// Keeps no sample data, only the name and a length of lengthSamples / frequency: 88200
        /// samples at 44100 Hz give 2 seconds. A frequency of zero counts as 1.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name, length = (float)lengthSamples / Math.Max(1, frequency) };
    }
    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public int vertexCount => vertices.Length;
        public Bounds bounds { get; set; }
        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
        public void RecalculateBounds() { if (vertices.Length == 0) { bounds = new Bounds(); return; } var b = new Bounds(vertices[0], Vector3.zero); foreach (var v in vertices) b.Encapsulate(v); bounds = b; }
        /// <summary>
        /// Leaves normals unchanged here; Unity computes them from the triangles.
        /// </summary>
        public void RecalculateNormals() { }
        public void MarkDynamic() { }
    }
    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1;
        public float frameRate { get; set; } = 30;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
    }

    public sealed class AssetBundle : Object
    {
        readonly Dictionary<string, TextAsset> entries = new Dictionary<string, TextAsset>();
        readonly Dictionary<string, Object> made = new Dictionary<string, Object>();
        internal AssetBundle(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 4 || bytes[0] != 'P' || bytes[1] != 'K') return;
            try
            {
                using (var z = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
                    foreach (var e in z.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        var ms = new MemoryStream(); using (var s = e.Open()) s.CopyTo(ms);
                        entries[e.FullName] = new TextAsset(ms.ToArray()) { name = e.FullName };
                    }
            }
            catch (InvalidDataException) { }
        }
        public static AssetBundle LoadFromMemory(byte[] binary) => new AssetBundle(binary);
        public static AssetBundle LoadFromFile(string path) => File.Exists(path) ? new AssetBundle(File.ReadAllBytes(path)) : null;
        /// <summary>
        /// Always true here; Unity answers whether the bundle holds an asset of that name.
        /// </summary>
        public bool Contains(string name) => true;
        public string[] GetAllAssetNames() => entries.Keys.ToArray();
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        /// <summary>
        /// A name the bundle lacks still gives a placeholder here. Unity returns null for it.
        /// </summary>
        public Object LoadAsset(string name, Type type)
        {
            var e = entries.Values.FirstOrDefault(x => x.name == name || Path.GetFileNameWithoutExtension(x.name) == name);
            if (e != null && type.IsAssignableFrom(typeof(TextAsset))) return e;
            // A texture of the bundle is its image entry (NAME.png), decoded.
            if (e != null && (type == typeof(Texture2D) || type == typeof(Texture)) && Texture2D.IsImage(e.bytes))
            {
                var tex = new Texture2D(2, 2) { name = name };
                if (tex.LoadImage(e.bytes)) return tex;
            }
            string key = type.FullName + ":" + name;
            // Untyped, a name with an image extension is a texture, anything else a prefab.
            var ext = Path.GetExtension(name).ToLowerInvariant();
            if (type == typeof(Object)) type = ext == ".png" || ext == ".jpg" ? typeof(Texture2D) : typeof(GameObject);
            if (!made.TryGetValue(key, out var o))
            {
                made[key] = o = Placeholders.Asset(name, type);
                // A prefab of the bundle gets its layout from the bundle's entry NAME.prefab, as one under Resources does.
                if (o is GameObject pg && entries.TryGetValue(name + ".prefab", out var layout)) Placeholders.Layout(pg, this.name + ":" + name, layout.text.Split('\n'));
            }
            return o;
        }
        public Object[] LoadAllAssets() => LoadAllAssets(typeof(Object));
        public Object[] LoadAllAssets(Type type) => type.IsAssignableFrom(typeof(TextAsset)) ? entries.Values.ToArray<Object>() : new Object[0];
        public T[] LoadAllAssets<T>() where T : Object => LoadAllAssets(typeof(T)).OfType<T>().ToArray();
        public AssetBundleRequest LoadAssetAsync(string name, Type type) => new AssetBundleRequest { asset = LoadAsset(name, type) };
        /// <summary>
        /// Does nothing here; Unity frees the bundle's data and, when asked, the objects loaded
        /// from it.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { }
    }
    public class AssetBundleRequest : AsyncOperation { public Object asset { get; internal set; } }
    public class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }

    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, byte[]>> fields = new List<KeyValuePair<string, byte[]>>();
        public Dictionary<string, string> headers { get; } = new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, byte[]>(fieldName, Encoding.UTF8.GetBytes(value ?? "")));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null) => fields.Add(new KeyValuePair<string, byte[]>(fieldName, contents));
        public byte[] data => Encoding.ASCII.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(f.Value)))));
    }

    // file:// reads the file at once; http(s):// runs on HttpClient (GET, or POST when post data is given).
    // As in Unity, a request is never done in the frame that made it.
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
        readonly Task<(byte[] data, string error, Dictionary<string, string> headers)> task;
        readonly int frame = Time.frameCount;
        AssetBundle bundle;
        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            if (url != null && url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                var path = "/" + url.Substring(5).TrimStart('/');
                if (path.Contains("%")) path = Uri.UnescapeDataString(path);
                task = Task.FromResult(File.Exists(path) ? (File.ReadAllBytes(path), (string)null, new Dictionary<string, string>()) : (new byte[0], "Couldn't open file " + path, new Dictionary<string, string>()));
            }
            else if (url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))) task = Fetch(url, postData, headers);
            else task = Task.FromResult((new byte[0], "<url> malformed", new Dictionary<string, string>()));
        }
        static async Task<(byte[], string, Dictionary<string, string>)> Fetch(string url, byte[] post, Dictionary<string, string> headers)
        {
            var h = new Dictionary<string, string>();
            try
            {
                var req = new HttpRequestMessage(post != null ? HttpMethod.Post : HttpMethod.Get, url);
                if (post != null) req.Content = new ByteArrayContent(post);
                if (headers != null)
                    foreach (var kv in headers)
                        if (kv.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) { if (req.Content != null) req.Content.Headers.TryAddWithoutValidation(kv.Key, kv.Value); }
                        else req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                using (var res = await http.SendAsync(req).ConfigureAwait(false))
                {
                    var data = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    foreach (var x in res.Headers.Concat(res.Content.Headers)) h[x.Key.ToUpperInvariant()] = string.Join(",", x.Value);
                    h["STATUS"] = "HTTP/1.1 " + (int)res.StatusCode + " " + res.ReasonPhrase;
                    return (data, res.IsSuccessStatusCode ? null : (int)res.StatusCode + " " + res.ReasonPhrase, h);
                }
            }
            catch (Exception e) { return (new byte[0], e.GetBaseException().Message, h); }
        }
        public string url { get; }
        public bool isDone => task.IsCompleted && Time.frameCount > frame;
        /// <summary>
        /// Jumps from 0 to 1 here, while Unity reports partial progress during a download.
        /// </summary>
        public float progress => isDone ? 1 : 0;
        public float uploadProgress => isDone ? 1 : 0;
        public int bytesDownloaded => isDone ? bytes.Length : 0;
        public string error => task.Result.error;
        public byte[] bytes => task.Result.data;
        public string text { get { var s = Encoding.UTF8.GetString(bytes); return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s; } }
        public Dictionary<string, string> responseHeaders => task.Result.headers;
        public AssetBundle assetBundle => error != null ? null : bundle ?? (bundle = new AssetBundle(bytes) { name = Path.GetFileName(url) });
        /// <summary>
        /// Ignores the downloaded bytes and gives a blank 100×100 texture named after the URL,
        /// where Unity decodes the image.
        /// </summary>
        public Texture2D texture => new Texture2D(100, 100) { name = Path.GetFileNameWithoutExtension(url) };
        public Texture2D textureNonReadable => texture;
        public AudioClip audioClip => GetAudioClip(false);
        /// <summary>
        /// Every overload gives an empty clip named after the URL. The downloaded audio data is not
        /// used, unlike Unity.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD) => new AudioClip { name = Path.GetFileNameWithoutExtension(url) };
        public AudioClip GetAudioClip(bool threeD, bool stream) => GetAudioClip(threeD);
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) => GetAudioClip(threeD);
        /// <summary>
        /// Leaves the texture unchanged here; Unity loads the downloaded image into it.
        /// </summary>
        public void LoadImageIntoTexture(Texture2D tex) { }
        public bool keepWaiting => !isDone;
        public void Dispose() { }
        /// <summary>
        /// Version and crc are ignored and nothing is cached, so each call starts a new request,
        /// unlike Unity's cache.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) => new WWW(url);
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);
    }
}
