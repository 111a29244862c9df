// Stand-in for iTween (the tweening library, in the project's extended form with ImageDeltaSize, FillAmount,
// Slider and UpdateTime): a small working replacement. Each call adds an iTween component to the target that
// moves the values over scaled time in Update and sends onstart/onupdate/oncomplete to their targets.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs each tween as its own component: Launch normalises the arguments and sets the defaults,
/// TweenStart runs once the delay has passed and has Generate build an apply function for the
/// tween's type, and Update eases the share of elapsed scaled time into that function until the
/// end, then stops, loops or ping-pongs by the loop type.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuart, easeOutQuart, easeOutExpo, linear, easeInOutSine, easeInBack, easeOutBack, easeInBounce, easeOutBounce, easeOutElastic, easeInOutElastic }
	public enum LoopType { none, loop, pingPong }

	private string type, method;
	private Hashtable args;
	private float time, delay, runningTime;
	private EaseType easeType;
	private LoopType loopType;
	private bool isLocal, started, reverse, disposed;
	private Action<float> apply;
	private Action complete;

	public static Hashtable Hash(params object[] args)
	{
		if (args.Length % 2 != 0)
		{
			Debug.LogError("Tween Error: Hash requires an even number of arguments!");
			return null;
		}
		Hashtable hashTable = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2)
			hashTable.Add(args[i], args[i + 1]);
		return hashTable;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale", "from"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, "color", "to"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", "to"); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "shake", "position"); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, "shake", "rotation"); }
	public static void ImageDeltaSize(GameObject target, Hashtable args) { Launch(target, args, "imagedeltasize", "to"); }
	public static void FillAmount(GameObject target, Hashtable args) { Launch(target, args, "fillamount", "to"); }
	public static void Slider(GameObject target, Hashtable args) { Launch(target, args, "slider", "to"); }
	public static void UpdateTime(GameObject target, Hashtable args) { Launch(target, args, "updatetime", "to"); }

	/// <summary>Stops and removes every tween on the target; their oncomplete does not fire.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween item in target.GetComponents<iTween>())
			item.Dispose();
	}

	/// <summary>True while the target carries a tween that is waiting or running.</summary>
	public static bool IsPlaying(GameObject target)
	{
		foreach (iTween item in target.GetComponents<iTween>())
			if (!item.disposed)
				return true;
		return false;
	}

	private static void Launch(GameObject target, Hashtable args, string type, string method)
	{
		// Keys are read case-insensitively and numbers as floats, as iTween's own argument cleaning does.
		Hashtable clean = new Hashtable();
		foreach (DictionaryEntry item in args)
		{
			object value = item.Value;
			if (value is int || value is long || value is double || value is short || value is byte || value is decimal)
				value = Convert.ToSingle(value);
			clean[item.Key.ToString().ToLower()] = value;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.method = method;
		tween.args = clean;
		tween.time = clean.Contains("time") ? (float)clean["time"] : 1f;
		tween.delay = clean.Contains("delay") ? (float)clean["delay"] : 0f;
		// The defaults match iTween (time 1, delay 0, easeOutExpo, no loop), but unlike iTween
		// this stub takes easetype and looptype only as enum values, so a string name such as
		// "linear" throws an invalid cast here.
		tween.easeType = clean.Contains("easetype") ? (EaseType)clean["easetype"] : EaseType.easeOutExpo;
		tween.loopType = clean.Contains("looptype") ? (LoopType)clean["looptype"] : LoopType.none;
		tween.isLocal = clean.Contains("islocal") && (bool)clean["islocal"];
	}

	private void Update()
	{
		if (disposed)
			return;
		if (!started)
		{
			if (delay > 0f)
			{
				delay -= Time.deltaTime;
				if (delay > 0f)
					return;
			}
			TweenStart();
			if (disposed)
				return;
		}
		// Unlike iTween, this stub always runs on scaled time, because an ignoretimescale argument
		// is never read.
		runningTime += Time.deltaTime;
		if (runningTime < time)
		{
			float percentage = runningTime / time;
			apply(Ease(reverse ? 1f - percentage : percentage));
			CallBack("onupdate");
			return;
		}
		// Complete: the final values, then the loop or the end, then oncomplete.
		apply(reverse ? 0f : 1f);
		if (type == "value" || type == "updatetime")
			CallBack("onupdate");
		if (loopType == LoopType.none)
		{
			if (complete != null)
				complete();
			Dispose();
		}
		else
		{
			runningTime = 0f;
			if (loopType == LoopType.pingPong)
				reverse = !reverse;
		}
		CallBack("oncomplete");
	}

	private void TweenStart()
	{
		started = true;
		// A newer tween of the same kind replaces a running one; an identical one is dropped instead.
		foreach (iTween item in gameObject.GetComponents<iTween>())
		{
			if (item == this || item.disposed || !item.started || item.type != type || type == "value")
				continue;
			if (item.method != method)
				break;
			bool same = item.args.Count == args.Count;
			foreach (DictionaryEntry entry in args)
				same = same && item.args.Contains(entry.Key) && Equals(item.args[entry.Key], entry.Value);
			if (same)
				Dispose();
			else
				item.Dispose();
			if (disposed)
				return;
			break;
		}
		Generate();
		CallBack("onstart");
	}

	private void Generate()
	{
		Transform tr = transform;
		switch (type)
		{
		case "move":
		{
			Vector3 from = isLocal ? tr.localPosition : tr.position;
			// Only x, y and z are read here; unlike iTween, a position argument (Vector3 or
			// Transform) is ignored, and so are path and orienttotarget.
			Vector3 to = Target(from);
			if (args.Contains("speed"))
				time = MathF.Sqrt((to.x - from.x) * (to.x - from.x) + (to.y - from.y) * (to.y - from.y) + (to.z - from.z) * (to.z - from.z)) / (float)args["speed"];
			apply = p => { Vector3 v = Lerp(from, to, p); if (isLocal) tr.localPosition = v; else tr.position = v; };
			break;
		}
		case "scale":
		{
			Vector3 from = tr.localScale;
			// Unlike iTween, a scale argument (Vector3 or Transform) is ignored; only x, y and z
			// are read.
			Vector3 to = Target(from);
			if (method == "from")
			{
				Vector3 end = from;
				from = to;
				to = end;
				tr.localScale = from;
			}
			apply = p => tr.localScale = Lerp(from, to, p);
			break;
		}
		case "rotate":
		{
			Vector3 from = isLocal ? tr.localEulerAngles : tr.eulerAngles;
			// Unlike iTween, a rotation argument (Vector3 or Transform) is ignored; only x, y and
			// z are read.
			Vector3 to = Target(from);
			// The shortest way round, as iTween turns.
			to = new Vector3(from.x + DeltaAngle(from.x, to.x), from.y + DeltaAngle(from.y, to.y), from.z + DeltaAngle(from.z, to.z));
			apply = p => { Vector3 v = Lerp(from, to, p); if (isLocal) tr.localEulerAngles = v; else tr.eulerAngles = v; };
			break;
		}
		case "color":
		{
			// Children take part too, as with iTween's default includechildren.
			Graphic[] graphics = gameObject.GetComponentsInChildren<Graphic>(true);
			Color[] froms = new Color[graphics.Length];
			Color[] tos = new Color[graphics.Length];
			for (int i = 0; i < graphics.Length; i++)
			{
				froms[i] = graphics[i].color;
				Color c = args.Contains("color") ? (Color)args["color"] : froms[i];
				if (args.Contains("r")) c.r = (float)args["r"];
				if (args.Contains("g")) c.g = (float)args["g"];
				if (args.Contains("b")) c.b = (float)args["b"];
				if (args.Contains("a")) c.a = (float)args["a"];
				if (args.Contains("amount")) c.a = (float)args["amount"];
				else if (args.Contains("alpha")) c.a = (float)args["alpha"];
				tos[i] = c;
			}
			apply = p =>
			{
				for (int i = 0; i < graphics.Length; i++)
				{
					Color a = froms[i], b = tos[i];
					graphics[i].color = new Color(L(a.r, b.r, p), L(a.g, b.g, p), L(a.b, b.b, p), L(a.a, b.a, p));
				}
			};
			break;
		}
		case "value":
		{
			float from = (float)args["from"], to = (float)args["to"];
			if (args.Contains("speed"))
				time = Math.Abs(to - from) / (float)args["speed"];
			// The current value goes to onupdate as its parameter.
			apply = p => args["onupdateparams"] = L(from, to, p);
			break;
		}
		case "imagedeltasize":
		{
			RectTransform rt = GetComponent<RectTransform>();
			Vector2 from = rt.sizeDelta;
			Vector2 to = new Vector2(args.Contains("x") ? (float)args["x"] : from.x, args.Contains("y") ? (float)args["y"] : from.y);
			apply = p => rt.sizeDelta = new Vector2(L(from.x, to.x, p), L(from.y, to.y, p));
			break;
		}
		case "fillamount":
		{
			Image image = GetComponent<Image>();
			float from = args.Contains("from") ? (float)args["from"] : image.fillAmount, to = (float)args["to"];
			if (args.Contains("speed"))
				time = Math.Abs(to - from) / (float)args["speed"];
			apply = p => image.fillAmount = L(from, to, p);
			break;
		}
		case "slider":
		{
			UnityEngine.UI.Slider slider = GetComponent<UnityEngine.UI.Slider>();
			float from = args.Contains("from") ? (float)args["from"] : slider.value, to = (float)args["to"];
			if (args.Contains("speed"))
				time = Math.Abs(to - from) / (float)args["speed"];
			apply = p => slider.value = L(from, to, p);
			break;
		}
		case "updatetime":
			apply = p => { };
			break;
		case "shake":
		{
			// Random offsets that shrink over the time, then back to where it began.
			bool rotation = method == "rotation";
			Vector3 start = rotation ? (isLocal ? tr.localEulerAngles : tr.eulerAngles) : (isLocal ? tr.localPosition : tr.position);
			// Unlike iTween, an amount Vector3 is ignored; only x, y and z set the size of the
			// shake.
			Vector3 amount = new Vector3(F("x"), F("y"), F("z"));
			Action<Vector3> set = v =>
			{
				if (rotation) { if (isLocal) tr.localEulerAngles = v; else tr.eulerAngles = v; }
				else { if (isLocal) tr.localPosition = v; else tr.position = v; }
			};
			apply = p =>
			{
				float k = 1f - p;
				set(start + new Vector3(UnityEngine.Random.Range(-amount.x, amount.x) * k, UnityEngine.Random.Range(-amount.y, amount.y) * k, UnityEngine.Random.Range(-amount.z, amount.z) * k));
			};
			complete = () => set(start);
			easeType = EaseType.linear;
			break;
		}
		}
	}

	private float F(string key)
	{
		return args.Contains(key) ? (float)args[key] : 0f;
	}

	private Vector3 Target(Vector3 current)
	{
		return new Vector3(args.Contains("x") ? (float)args["x"] : current.x, args.Contains("y") ? (float)args["y"] : current.y, args.Contains("z") ? (float)args["z"] : current.z);
	}

	private static float DeltaAngle(float current, float target)
	{
		float delta = (target - current) % 360f;
		if (delta < 0f) delta += 360f;
		return delta > 180f ? delta - 360f : delta;
	}

	private static Vector3 Lerp(Vector3 a, Vector3 b, float p)
	{
		return new Vector3(L(a.x, b.x, p), L(a.y, b.y, p), L(a.z, b.z, p));
	}

	/// <summary>From a towards b by the share p; at the end exactly b.</summary>
	private static float L(float a, float b, float p)
	{
		return p == 1f ? b : a + (b - a) * p;
	}

	private void CallBack(string callbackType)
	{
		if (!args.Contains(callbackType))
			return;
		GameObject target = args.Contains(callbackType + "target") ? (GameObject)args[callbackType + "target"] : gameObject;
		if (target == null)
			return;
		object value = args[callbackType + "params"];
		if (value == null)
			target.SendMessage((string)args[callbackType], SendMessageOptions.DontRequireReceiver);
		else
			target.SendMessage((string)args[callbackType], value, SendMessageOptions.DontRequireReceiver);
	}

	private void Dispose()
	{
		disposed = true;
		Destroy(this);
	}

	/// <summary>The eased share (0..1, overshooting for back and elastic) of the way at share t of the time.</summary>
	private float Ease(float t)
	{
		const float s = 1.70158f;
		switch (easeType)
		{
		case EaseType.linear: return t;
		case EaseType.easeInQuart: return t * t * t * t;
		case EaseType.easeOutQuart: t -= 1f; return -(t * t * t * t - 1f);
		case EaseType.easeOutExpo: return -MathF.Pow(2f, -10f * t) + 1f;
		case EaseType.easeInOutSine: return -0.5f * (MathF.Cos(MathF.PI * t) - 1f);
		case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
		case EaseType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
		case EaseType.easeInBounce: return 1f - Bounce(1f - t);
		case EaseType.easeOutBounce: return Bounce(t);
		case EaseType.easeOutElastic:
			if (t <= 0f || t >= 1f) return t;
			return MathF.Pow(2f, -10f * t) * MathF.Sin((t - 0.075f) * (2f * MathF.PI) / 0.3f) + 1f;
		case EaseType.easeInOutElastic:
			if (t <= 0f || t >= 1f) return t;
			t *= 2f;
			if (t < 1f) return -0.5f * MathF.Pow(2f, 10f * (t - 1f)) * MathF.Sin((t - 1f - 0.1125f) * (2f * MathF.PI) / 0.45f);
			return MathF.Pow(2f, -10f * (t - 1f)) * MathF.Sin((t - 1f - 0.1125f) * (2f * MathF.PI) / 0.45f) * 0.5f + 1f;
		}
		return t;
	}

	private static float Bounce(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
