// Stand-in for the Unity engine: built-in components (camera, rendering, animation, audio, physics, canvas) and
// input, GL, render settings, attributes and enums. Rendering, physics, input and sound are inert.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, UpArrow = 273, DownArrow, RightArrow, LeftArrow, F1 = 282, F2, F3, F4, F5, LeftShift = 304, Mouse0 = 323, Mouse1, Menu = 319 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
    public enum PlayMode { StopSameLayer, StopAll = 4 }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class PropertyAttribute : Attribute { }
    public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }

    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Unlike Unity, which gives null when no enabled camera is tagged MainCamera, this stub
        /// falls back to the first enabled camera of any tag, and gives null only when there is
        /// none.
        /// </summary>
        public static Camera main => allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? allCameras.FirstOrDefault();
        public static Camera current => main;
        public static Camera[] allCameras => Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray();
        public static int allCamerasCount => allCameras.Length;
        public float orthographicSize { get; set; } = 5;
        public bool orthographic { get; set; }
        public float fieldOfView { get; set; } = 60;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public float depth { get; set; }
        public float aspect { get; set; } = (float)Screen.width / Screen.height;
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect { get; set; } = new Rect(0, 0, Screen.width, Screen.height);
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public bool useOcclusionCulling { get; set; }
        public void Render() { }
        /// <summary>
        /// Unlike Unity, which projects through the camera's position, rotation and projection,
        /// this stub only shifts x and y by half the screen size, so with an 800 by 600 screen the
        /// world origin maps to (400, 300, 0).
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, p.z);
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z);
        public Vector3 WorldToViewportPoint(Vector3 p) { var s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
        public Vector3 ViewportToWorldPoint(Vector3 p) => ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z));
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        public Vector3 ViewportToScreenPoint(Vector3 p) => new Vector3(p.x * Screen.width, p.y * Screen.height, p.z);
        /// <summary>
        /// Unlike Unity, which casts the ray through the camera's projection, this stub starts it
        /// at the shifted screen point and points it along the camera's forward axis.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p), transform != null ? transform.forward : Vector3.forward);
        public Ray ViewportPointToRay(Vector3 p) => ScreenPointToRay(ViewportToScreenPoint(p));
    }

    public class Renderer : Component
    {
        Material[] mats;
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Always false in this stub; Unity reports true while any camera renders the object.
        /// </summary>
        public bool isVisible => false;
        /// <summary>
        /// Unity's material getter instantiates a per-renderer copy of the shared material; this
        /// stub returns the shared material itself, and makes one with a null shader only when none
        /// is set.
        /// </summary>
        public Material material { get { if (sharedMaterial == null) sharedMaterial = new Material((Shader)null); return sharedMaterial; } set { sharedMaterial = value; } }
        public Material sharedMaterial { get { return mats != null && mats.Length > 0 ? mats[0] : null; } set { mats = new[] { value }; } }
        public Material[] materials { get { return mats ?? new Material[0]; } set { mats = value; } }
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
        /// <summary>
        /// Zero-sized box at the transform position in this stub; Unity gives the world bounds of
        /// the rendered geometry.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool receiveShadows { get; set; }
        public UnityEngine.Rendering.ShadowCastingMode shadowCastingMode { get; set; }
        public bool castShadows { get; set; }
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } }
    public sealed class SpriteRenderer : Renderer { public Sprite sprite { get; set; } public Color color { get; set; } = Color.white; public bool flipX { get; set; } public bool flipY { get; set; } }
    public sealed class ParticleSystemRenderer : Renderer { public float lengthScale { get; set; } = 2; public float velocityScale { get; set; } }
    /// <summary>
    /// Unlike Unity, where mesh instantiates a copy of the shared mesh, mesh and sharedMesh here
    /// return the same object.
    /// </summary>
    public sealed class MeshFilter : Component { Mesh m; public Mesh mesh { get { return m ?? (m = new Mesh()); } set { m = value; } } public Mesh sharedMesh { get { return m; } set { m = value; } } }
    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public float characterSize { get; set; } = 1;
        public float lineSpacing { get; set; } = 1;
        public Color color { get; set; } = Color.white;
        public bool richText { get; set; } = true;
        public TextAnchor anchor { get; set; }
        public TextAlignment alignment { get; set; }
        public float offsetZ { get; set; }
        public float tabSize { get; set; } = 4;
    }
    public enum TextAlignment { Left, Center, Right }
    public sealed class Light : Behaviour { public Color color { get; set; } = Color.white; public float intensity { get; set; } = 1; public float range { get; set; } = 10; }
    public sealed class Projector : Behaviour { public Material material { get; set; } public float nearClipPlane { get; set; } = 0.1f; public float farClipPlane { get; set; } = 100; public float orthographicSize { get; set; } = 10; public bool orthographic { get; set; } public float fieldOfView { get; set; } = 60; public int ignoreLayers { get; set; } }
    public sealed class Skybox : Behaviour { public Material material { get; set; } }
    public sealed class AudioListener : Behaviour { public static float volume { get; set; } = 1; public static bool pause { get; set; } }
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100;
        public float scaleFactor { get; set; } = 1;
        public bool pixelPerfect { get; set; }
        public bool isRootCanvas => transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null;
        public Canvas rootCanvas { get { var c = this; for (var t = transform.parent; t != null; t = t.parent) { var x = t.go.Get(typeof(Canvas)) as Canvas; if (x != null) c = x; } return c; } }
        public static void ForceUpdateCanvases() { }
    }
    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }
    public sealed class CanvasRenderer : Component
    {
        public void SetColor(Color c) { color = c; }
        public Color GetColor() => color;
        Color color = Color.white;
        public void SetAlpha(float a) { color.a = a; }
        public float GetAlpha() => color.a;
        public bool cull { get; set; }
        public void Clear() { }
    }

    public sealed class AnimationState : TrackedReference
    {
        internal Animation owner;
        internal float started;
        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public bool enabled { get; set; }
        public float weight { get; set; } = 1;
        public float speed { get; set; } = 1;
        public float length { get; set; } = 0.5f;
        public WrapMode wrapMode { get; set; }
        public float time { get { return enabled ? (Time.time - started) * speed : 0; } set { started = Time.time - value / (speed == 0 ? 1 : speed); } }
        public float normalizedTime { get { return length > 0 ? time / length : 1; } set { time = value * length; } }
        public AnimationBlendMode blendMode { get; set; }
        public int layer { get; set; }
        internal bool Playing => enabled && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || (wrapMode == WrapMode.Default && owner.wrapMode == WrapMode.Loop) || time < length);
    }
    public enum AnimationBlendMode { Blend, Additive }
    public class TrackedReference { }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        AnimationState State(string name)
        {
            // Unknown names get a new state here, with a clip and length fixed at 0.5 seconds, so
            // any state name plays and stops playing after 0.5 seconds unless its wrap mode loops.
            if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { owner = this, name = name, clip = new AnimationClip { name = name, length = 0.5f } };
            return s;
        }
        public AnimationState this[string name] => State(name);
        public bool isPlaying => states.Values.Any(s => s.Playing);
        public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.Playing;
        public bool Play() => Play(clip != null ? clip.name : states.Keys.FirstOrDefault() ?? "Default");
        public bool Play(PlayMode mode) => Play();
        /// <summary>
        /// Unity returns false when the named animation cannot be played; this stub creates the
        /// state if needed and always returns true.
        /// </summary>
        public bool Play(string animation) { foreach (var x in states.Values) x.enabled = false; var s = State(animation); s.enabled = true; s.time = 0; return true; }
        public bool Play(string animation, PlayMode mode) => Play(animation);
        public void CrossFade(string animation) => Play(animation);
        /// <summary>
        /// No fade in this stub: the named state starts at once and all other states stop, so
        /// fadeLength and mode are ignored.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation);
        public AnimationState PlayQueued(string animation) { Play(animation); return State(animation); }
        public AnimationState CrossFadeQueued(string animation) => PlayQueued(animation);
        public void Blend(string animation, float targetWeight = 1, float fadeLength = 0.3f) { }
        public void Stop() { foreach (var s in states.Values) s.enabled = false; }
        public void Stop(string name) { if (states.TryGetValue(name, out var s)) s.enabled = false; }
        public void Rewind() { foreach (var s in states.Values) s.time = 0; }
        public void Rewind(string name) => State(name).time = 0;
        public void Sample() { }
        public AnimationClip GetClip(string name) => State(name).clip;
        public void AddClip(AnimationClip clip, string newName) { State(newName).clip = clip; if (clip != null) State(newName).length = clip.length; }
        public void RemoveClip(string clipName) => states.Remove(clipName);
        public int GetClipCount() => states.Count;
        public IEnumerator GetEnumerator() => states.Values.ToList().GetEnumerator();
    }

    public struct AnimatorStateInfo
    {
        internal string state; internal float norm, len;
        public bool IsName(string name) => state != null && (name == state || name.EndsWith("." + state));
        public bool IsTag(string tag) => false;
        public float normalizedTime => norm;
        public float length => len;
        public bool loop => false;
        public int fullPathHash => Animator.StringToHash("Base Layer." + state);
        public int nameHash => fullPathHash;
        public int shortNameHash => Animator.StringToHash(state ?? "");
        public int tagHash => 0;
        public float speed => 1;
    }
    public struct AnimatorClipInfo { public AnimationClip clip { get; internal set; } public float weight { get; internal set; } }

    // Animator: Play(state) reports that state, and normalizedTime runs from 0 to past 1 over half a second.
    public class Animator : Behaviour
    {
        const float length = 0.5f;
        readonly Dictionary<string, object> parms = new Dictionary<string, object>();
        string state; float started;
        public float speed { get; set; } = 1;
        public bool applyRootMotion { get; set; }
        public bool isInitialized => true;
        public int layerCount => 1;
        /// <summary>
        /// Hashes from this stub are not the values Unity's StringToHash gives, so they must not be
        /// compared with hashes produced by Unity.
        /// </summary>
        public static int StringToHash(string name) { unchecked { int h = 23; foreach (var ch in name ?? "") h = h * 31 + ch; return h; } }
        public void Play(string stateName) => Play(stateName, -1, 0);
        public void Play(string stateName, int layer) => Play(stateName, layer, 0);
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; started = Time.time - (float.IsInfinity(normalizedTime) ? 0 : normalizedTime) * length; }
        /// <summary>
        /// The hash is turned into its decimal text and stored as the state name, so a state played
        /// by hash does not satisfy IsName with its original name.
        /// </summary>
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0) => Play(stateNameHash.ToString(), layer, normalizedTime);
        public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = 0) => Play(stateName, layer, normalizedTime);
        public void CrossFadeInFixedTime(string stateName, float transitionDuration) => Play(stateName);
        public void Stop() { }
        public void StartPlayback() { }
        public void StopPlayback() { }
        public void Rebind() { }
        public void Update(float deltaTime) { started -= deltaTime; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state, len = length, norm = state == null ? 0 : (Time.time - started) * speed / length };
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => state == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = new AnimationClip { name = state, length = length }, weight = 1 } };
        public bool IsInTransition(int layerIndex) => false;
        T Get<T>(string n) => parms.TryGetValue(n, out var v) && v is T t ? t : default(T);
        public void SetBool(string name, bool value) => parms[name] = value;
        public bool GetBool(string name) => Get<bool>(name);
        public void SetInteger(string name, int value) => parms[name] = value;
        public int GetInteger(string name) => Get<int>(name);
        public void SetFloat(string name, float value) => parms[name] = value;
        public float GetFloat(string name) => Get<float>(name);
        /// <summary>
        /// Unlike Unity, where a transition consumes the trigger, a trigger set here stays true
        /// until ResetTrigger removes it.
        /// </summary>
        public void SetTrigger(string name) => parms[name] = true;
        public void ResetTrigger(string name) => parms.Remove(name);
        public void SetLayerWeight(int layerIndex, float weight) { }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float time { get; set; }
        public int timeSamples { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool ignoreListenerPause { get; set; }
        public bool bypassEffects { get; set; }
        public int priority { get; set; } = 128;
        public float dopplerLevel { get; set; } = 1;
        public float spread { get; set; }
        public float minDistance { get; set; } = 1;
        public float maxDistance { get; set; } = 500;
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public UnityEngine.Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
        /// <summary>
        /// Always false, and Play does nothing, unlike Unity, where playing a clip makes isPlaying
        /// true until it ends or stops.
        /// </summary>
        public bool isPlaying => false;
        public void Play() { }
        public void Play(ulong delay) { }
        public void PlayDelayed(float delay) { }
        public void Pause() { }
        public void UnPause() { }
        public void Stop() { }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
        public PhysicMaterial material { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
        public Vector3 ClosestPointOnBounds(Vector3 position) => transform.position;
    }
    public class BoxCollider : Collider { public Vector3 size { get; set; } = Vector3.one; public Vector3 center { get; set; } public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); }
    public class SphereCollider : Collider { public float radius { get; set; } = 0.5f; public Vector3 center { get; set; } public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.one * radius * 2); }
    public class CapsuleCollider : Collider { public float radius { get; set; } = 0.5f; public float height { get; set; } = 2; public int direction { get; set; } = 1; public Vector3 center { get; set; } }
    public class CharacterController : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public float slopeLimit { get; set; } = 45;
        public float stepOffset { get; set; } = 0.3f;
        public Vector3 center { get; set; }
        public Vector3 velocity { get; private set; }
        public bool isGrounded { get; private set; } = true;
        public CollisionFlags collisionFlags => CollisionFlags.Below;
        /// <summary>
        /// Unlike Unity, Move here does no collision: the full motion is added to the position, and
        /// it always returns None, while collisionFlags always says Below and isGrounded stays
        /// true.
        /// </summary>
        public CollisionFlags Move(Vector3 motion) { transform.position += motion; velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero; return CollisionFlags.None; }
        public bool SimpleMove(Vector3 speed) { Move(speed * Time.deltaTime); return true; }
    }
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
        public bool detectCollisions { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public Vector3 centerOfMass { get; set; }
        /// <summary>
        /// Unity applies MovePosition in the next physics step; this stub sets the transform at
        /// once, and velocity, gravity and drag never move the body.
        /// </summary>
        public void MovePosition(Vector3 p) => position = p;
        public void MoveRotation(Quaternion r) => rotation = r;
        public bool IsSleeping() => false;
        public void Sleep() { }
        public void WakeUp() { }
    }
    public class Collision
    {
        public Collider collider { get; set; }
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
        public Vector3 relativeVelocity { get; set; }
    }
    public struct ContactPoint { public Vector3 point { get; set; } public Vector3 normal { get; set; } public Collider thisCollider { get; set; } public Collider otherCollider { get; set; } }
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody rigidbody => collider != null ? collider.attachedRigidbody : null;
        public Vector2 textureCoord => Vector2.zero;
        public int triangleIndex => -1;
    }
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5, AllLayers = -1, IgnoreRaycastLayer = 4;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        /// <summary>
        /// Unlike Unity, which tests the scene's colliders, every raycast, sphere cast and overlap
        /// query in this stub reports no hit and returns empty results.
        /// </summary>
        public static bool Raycast(Ray ray) => false;
        public static bool Raycast(Ray ray, float maxDistance) => false;
        public static bool Raycast(Ray ray, float maxDistance, int layerMask) => false;
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction) => false;
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => false;
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => false;
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }
        public static RaycastHit[] RaycastAll(Ray ray) => new RaycastHit[0];
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) => new RaycastHit[0];
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) => new RaycastHit[0];
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) => new RaycastHit[0];
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layermask) => new RaycastHit[0];
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents) => new Collider[0];
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation) => new Collider[0];
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask) => new Collider[0];
    }
    public struct LayerMask
    {
        int m;
        public int value { get { return m; } set { m = value; } }
        public static implicit operator int(LayerMask mask) => mask.m;
        public static implicit operator LayerMask(int i) => new LayerMask { m = i };
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        /// <summary>
        /// Only Unity's built-in layer names are known here, so a layer defined by the project
        /// gives -1, and GetMask leaves it out of the mask.
        /// </summary>
        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
        public static string LayerToName(int layer) => layer >= 0 && layer < names.Length ? names[layer] : "";
        public static int GetMask(params string[] layerNames) { int r = 0; foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) r |= 1 << l; } return r; }
    }

    public sealed class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying => playing;
        public bool isPaused { get; private set; }
        public bool isStopped => !playing;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float duration { get; set; } = 5;
        public float startDelay { get; set; }
        public float startSize { get; set; } = 1;
        public float startSpeed { get; set; } = 5;
        public float startLifetime { get; set; } = 5;
        public float startRotation { get; set; }
        public Color startColor { get; set; } = Color.white;
        public float playbackSpeed { get; set; } = 1;
        public float simulationSpeed { get; set; } = 1;
        public float emissionRate { get; set; } = 10;
        public bool enableEmission { get; set; } = true;
        public int maxParticles { get; set; } = 1000;
        public int particleCount => 0;
        public float time { get; set; }
        public void Play() => Play(true);
        public void Play(bool withChildren) { playing = true; isPaused = false; }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { playing = false; }
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) { isPaused = true; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren, bool restart = true) { }
        public void Emit(int count) { }
        /// <summary>
        /// Always false in this stub, even after Play; Unity gives true while the system is
        /// emitting or still has live particles.
        /// </summary>
        public bool IsAlive() => false;
        public bool IsAlive(bool withChildren) => false;
    }

    public class TerrainData : Object { public Vector3 size { get; set; } = new Vector3(1000, 600, 1000); public float GetHeight(int x, int y) => 0; public float GetInterpolatedHeight(float x, float y) => 0; }
    public sealed class Terrain : Behaviour
    {
        public TerrainData terrainData { get; set; }
        public int lightmapIndex { get; set; } = -1;
        public static Terrain activeTerrain => Object.FindObjectOfType<Terrain>();
        public float SampleHeight(Vector3 worldPosition) => 0;
    }
    public sealed class LightmapData { public Texture2D lightmapFar { get; set; } public Texture2D lightmapNear { get; set; } public Texture2D lightmapColor { get => lightmapFar; set => lightmapFar = value; } }
    public static class LightmapSettings { public static LightmapData[] lightmaps { get; set; } = new LightmapData[0]; }
    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color fogColor { get; set; } = Color.gray;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300;
        public static Color ambientLight { get; set; } = Color.gray;
        public static Material skybox { get; set; }
    }
    public static class GL
    {
        public const int TRIANGLES = 4, TRIANGLE_STRIP = 5, QUADS = 7, LINES = 1;
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Vertex(Vector3 v) { }
        public static void Vertex3(float x, float y, float z) { }
        public static void TexCoord2(float x, float y) { }
        public static void Color(Color c) { }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void LoadIdentity() { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor, float depth) { }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }
    // Input is inert unless the host sets touches or the mouse.
    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static Vector3 mousePosition { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetKeyDown(string name) => false;
        public static bool GetButton(string buttonName) => false;
        public static bool GetButtonDown(string buttonName) => false;
        public static bool GetButtonUp(string buttonName) => false;
    }
    public class TouchScreenKeyboard
    {
        public static bool isSupported => false;
        public static bool hideInput { get; set; }
        public static bool visible => false;
        public string text { get; set; }
        public bool active { get; set; }
        /// <summary>
        /// Unlike Unity, where done turns true only when the user finishes editing, the keyboard
        /// here reports done at once, with its text unchanged.
        /// </summary>
        public bool done => true;
        public bool wasCanceled => false;
        public static TouchScreenKeyboard Open(string text) => new TouchScreenKeyboard { text = text };
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) => Open(text);
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection) => Open(text);
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline) => Open(text);
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure) => Open(text);
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder) => Open(text);
    }
    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint) { worldPoint = cam != null ? cam.ScreenToWorldPoint(screenPoint) : (Vector3)screenPoint; return true; }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint) { ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var w); localPoint = rect.InverseTransformPoint(w); return true; }
        /// <summary>
        /// Always false in this stub; Unity tests whether the point lies inside the rectangle.
        /// </summary>
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) => false;
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) => false;
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam != null ? (Vector2)cam.WorldToScreenPoint(worldPoint) : (Vector2)worldPoint;
        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child) => new Bounds();
        public static Bounds CalculateRelativeRectTransformBounds(Transform trans) => new Bounds();
    }
    public static class Social { public static UnityEngine.SocialPlatforms.ILocalUser localUser { get; } = new UnityEngine.SocialPlatforms.LocalUser(); }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile { string userName { get; } string id { get; } bool isFriend { get; } }
    public interface ILocalUser : IUserProfile { void Authenticate(Action<bool> callback); bool authenticated { get; } bool underage { get; } }
    // Sign-in answers "not signed in".
    internal sealed class LocalUser : ILocalUser
    {
        public void Authenticate(Action<bool> callback) => callback?.Invoke(false);
        public bool authenticated => false;
        public bool underage => false;
        public string userName => "";
        public string id => "";
        public bool isFriend => false;
    }
    public interface ISocialPlatform { ILocalUser localUser { get; } }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { public AudioMixer audioMixer { get; internal set; } }
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        /// <summary>
        /// Unlike Unity, which returns only the groups that match and an empty array when none
        /// does, this stub always returns one new group named after the path.
        /// </summary>
        public AudioMixerGroup[] FindMatchingGroups(string subPath) => new[] { new AudioMixerGroup { name = subPath, audioMixer = this } };
        /// <summary>
        /// Unity returns false for a name that is not an exposed parameter; this stub stores any
        /// name and always returns true.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
        public bool ClearFloat(string name) => values.Remove(name);
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; } public string oldName { get; } }
}


namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public struct Scene { public string name => ""; public int buildIndex => 0; public bool isLoaded => true; public bool IsValid() => true; }
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();
        public static int sceneCount => 1;
        /// <summary>
        /// Empty in this stub, so no scene is loaded; Unity replaces or adds the named scene.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => new AsyncOperation();
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler { public static void BeginSample(string name) { } public static void EndSample() { } }
}
