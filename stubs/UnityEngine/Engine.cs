// Stand-in for the Unity engine: the object lifecycle (messages found by reflection), coroutines, Invoke,
// SendMessage, Destroy and Instantiate. Internal; the host drives it through PlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Engine
    {
        internal sealed class Inv { public MonoBehaviour b; public string name; public float at, rate; }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Inv> invokes = new List<Inv>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> msgs = new Dictionary<(Type, string), MethodInfo>();
        internal static bool inFrame, inEndOfFrame;
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static int RootIndex(Transform t) => objects.Where(g => !g.destroyed && g.transform._parent == null).Select(g => g.transform).ToList().IndexOf(t);

        // Methods: the most derived declaration wins, whatever its visibility.
        internal static MethodInfo FindMethod(Type t, string name, object arg)
        {
            for (; t != null && t != typeof(object); t = t.BaseType)
            {
                var ms = t.GetMethods(All).Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToArray();
                var m0 = ms.FirstOrDefault(m => m.GetParameters().Length == 0);
                var m1 = ms.FirstOrDefault(m => m.GetParameters().Length == 1 && (arg == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
                if (arg != null && m1 != null) return m1;
                if (m0 != null) return m0;
                if (m1 != null) return m1;
            }
            return null;
        }
        static MethodInfo Msg(Type t, string name)
        {
            if (!msgs.TryGetValue((t, name), out var m))
            {
                for (var b = t; b != null && m == null; b = b.BaseType) m = b.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0);
                msgs[(t, name)] = m;
            }
            return m;
        }
        internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                var r = m.Invoke(b, args);
                if (r is IEnumerator e && !b.destroyed) StartCoroutine(b, e, m.Name);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
        }
        internal static bool Call(MonoBehaviour b, string name)
        {
            var m = Msg(b.GetType(), name);
            if (m == null) return false;
            Call(b, m, null);
            return true;
        }
        internal static void Broadcast(string name, object arg)
        {
            foreach (var b in behaviours.ToArray()) if (!b.destroyed && b.go.activeInHierarchy) { var m = FindMethod(b.GetType(), name, arg); if (m != null) Call(b, m, Args(m, arg)); }
        }
        static object[] Args(MethodInfo m, object arg)
        {
            var ps = m.GetParameters();
            if (ps.Length == 0) return null;
            return new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
        }

        internal static void Send(GameObject g, string name, object arg, SendMessageOptions opt, int dir)
        {
            bool any = false;
            var targets = new List<GameObject> { g };
            if (dir > 0) targets = g.GetComponentsInChildren<Transform>(false).Select(t => t.go).ToList();
            if (dir < 0) for (var t = g.transform._parent; t != null; t = t._parent) targets.Add(t.go);
            foreach (var o in targets)
            {
                if (o.destroyed || !o.activeInHierarchy) continue;
                foreach (var c in o.comps.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed)
                    {
                        var m = FindMethod(b.GetType(), name, arg);
                        if (m == null || (arg != null && m.GetParameters().Length == 1 && !m.GetParameters()[0].ParameterType.IsInstanceOfType(arg))) continue;
                        any = true;
                        Call(b, m, Args(m, arg));
                    }
            }
            if (!any && opt == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // Components and the lifecycle.
        static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>
        {
            { typeof(Component), typeof(RectTransform) }, { typeof(Behaviour), typeof(UnityEngine.UI.Image) },
            { typeof(UnityEngine.UI.Graphic), typeof(UnityEngine.UI.Image) }, { typeof(UnityEngine.UI.MaskableGraphic), typeof(UnityEngine.UI.Image) },
            { typeof(UnityEngine.UI.Selectable), typeof(UnityEngine.UI.Button) }, { typeof(Collider), typeof(BoxCollider) }, { typeof(Renderer), typeof(MeshRenderer) },
        };
        internal static Component Add(GameObject g, Type t, bool quiet)
        {
            if (Object.Dead(g)) return null;
            if (typeof(Transform).IsAssignableFrom(t)) return g.transform;
            // Abstract base types are swapped for a concrete one here, so asking for a Collider
            // adds a BoxCollider and asking for a Component adds a RectTransform; Unity refuses to
            // add an abstract component type and returns null.
            if (concrete.TryGetValue(t, out var ct)) t = ct;
            if (t.IsAbstract || t.IsInterface || !typeof(Component).IsAssignableFrom(t) || t.ContainsGenericParameters)
            {
                if (!quiet) Debug.LogError("Can't add component of type " + t.Name);
                return null;
            }
            if (t.IsDefined(typeof(DisallowMultipleComponent), true) && g.Get(t) != null) return g.Get(t);
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var r in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 }) if (r != null && g.Get(r) == null) Add(g, r, true);
            Component c;
            try { c = (Component)Activator.CreateInstance(t, true); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); c = (Component)RuntimeHelpers.GetUninitializedObject(t); }
            c.go = g;
            c.addedByCode = !quiet;
            g.comps.Add(c);
            if (g.placeholder && quiet) Placeholders.Fill(c);   // what the prefab held; a script the code adds has its fields as declared
            if (c is MonoBehaviour b) { behaviours.Add(b); Refresh(b); }
            return c;
        }
        internal static void Refresh(MonoBehaviour b)
        {
            if (b.destroyed) return;
            bool act = b.go.activeInHierarchy;
            if (act && !b.awoken) { b.awoken = true; Call(b, "Awake"); if (b.destroyed) return; act = b.go.activeInHierarchy; }
            bool on = act && b.enabled && b.awoken;
            if (on && !b.onEnabled) { b.onEnabled = true; Call(b, "OnEnable"); }
            else if (!on && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
            if (!act) StopCoroutines(b);
        }
        internal static void RefreshTree(GameObject g)
        {
            if (g.destroyed) return;
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour b) Refresh(b);
            foreach (var k in g.transform.kids.ToArray()) RefreshTree(k.go);
        }

        // Destroy: deferred to the end of the frame (or after t seconds); DestroyImmediate now.
        internal static void Destroy(Object o, float t) { if (!Object.Dead(o)) doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }
        internal static void FlushDestroys()
        {
            var due = doomed.Where(d => d.Value <= Time.time).ToList();
            doomed.RemoveAll(d => d.Value <= Time.time);
            foreach (var d in due) DestroyNow(d.Key);
        }
        internal static void DestroyNow(Object o)
        {
            if (Object.Dead(o)) return;
            if (o is GameObject g)
            {
                bool wasActive = g.activeInHierarchy;
                foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour b && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
                foreach (var k in g.transform.kids.ToArray()) DestroyNow(k.go);
                foreach (var c in g.comps.ToArray()) if (!(c is Transform)) DestroyComponent(c);
                g.transform._parent?.kids.Remove(g.transform);
                g.transform.destroyed = true;
                g.destroyed = true;
                objects.Remove(g);
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c) DestroyComponent(c);
            else o.destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
                if (b.awoken) Call(b, "OnDestroy");
                behaviours.Remove(b);
                StopCoroutines(b);
                invokes.RemoveAll(i => i.b == b);
            }
            c.destroyed = true;
            c.go.comps.Remove(c);
        }

        // Coroutines.
        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator e, string method)
        {
            if (e == null) throw new NullReferenceException("routine is null");
            if (b.destroyed || !b.go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!"); return null; }
            var c = new Coroutine { owner = b, root = e, method = method };
            c.stack.Push(e);
            routines.Add(c);
            Resume(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour b) { foreach (var c in routines) if (c.owner == b) c.done = true; }
        static void Resume(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); c.done = true; return; }
                if (c.done) return;
                if (!more) { c.stack.Pop(); if (c.stack.Count == 0) c.done = true; continue; }
                var y = top.Current;
                if (y is IEnumerator sub && !(y is WWW)) { c.stack.Push(sub); continue; }
                c.wait = y;
                c.frame = Time.frameCount + (y is WaitForEndOfFrame && (inEndOfFrame || !inFrame) ? 1 : 0);
                if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
                return;
            }
        }
        static bool Ready(Coroutine c, bool eof)
        {
            var w = c.wait;
            if (w is WaitForEndOfFrame) return eof && Time.frameCount >= c.frame;
            if (eof) return false;
            if (w is WaitForSeconds) return Time.time >= c.until;
            if (Time.frameCount <= c.frame && !(w is WWW || w is Coroutine)) return false;
            if (w is WWW www) return www.isDone;
            if (w is Coroutine sub) return sub.done;
            return true;
        }
        internal static void RunCoroutines(bool eof)
        {
            foreach (var c in routines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed) { c.done = true; continue; }
                if (Ready(c, eof)) Resume(c);
            }
            routines.RemoveAll(c => c.done);
        }

        // Invoke by name.
        internal static void Invoke(MonoBehaviour b, string name, float time, float rate)
        {
            if (FindMethod(b.GetType(), name, null) == null) { Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called."); return; }
            invokes.Add(new Inv { b = b, name = name, at = Time.time + time, rate = rate });
        }
        internal static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.b.destroyed) { invokes.Remove(i); continue; }
                if (Time.time < i.at) continue;
                if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
                var m = FindMethod(i.b.GetType(), i.name, null);
                Call(i.b, m, Args(m, null));
            }
        }

        // One frame.
        internal static void Frame()
        {
            inFrame = true;
            try
            {
                foreach (var b in behaviours.ToArray()) if (!b.destroyed && b.onEnabled && !b.started) { b.started = true; Call(b, "Start"); }
                // FixedUpdate runs exactly once per Frame call in this stub, with no fixed
                // timestep; Unity runs it zero or more times per frame, depending on elapsed time
                // and Time.fixedDeltaTime, and also sends physics messages, which this loop never
                // does.
                foreach (var b in behaviours.ToArray()) if (!b.destroyed && b.onEnabled && b.started) Call(b, "FixedUpdate");
                foreach (var b in behaviours.ToArray()) if (!b.destroyed && b.onEnabled && b.started) Call(b, "Update");
                RunInvokes();
                RunCoroutines(false);
                foreach (var b in behaviours.ToArray()) if (!b.destroyed && b.onEnabled && b.started) Call(b, "LateUpdate");
                inEndOfFrame = true;
                RunCoroutines(true);
                FlushDestroys();
            }
            finally { inFrame = inEndOfFrame = false; }
        }

        // Instantiate: a deep copy of the hierarchy, its components and their serialized fields, references inside remapped.
        internal static Object Clone(Object orig, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (Object.Dead(orig)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = orig as GameObject ?? (orig as Component)?.go;
            if (src == null) { var a = orig.CopyAsset(); a.name = orig.name + "(Clone)"; return a; }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            var root = CopyTree(src, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            root.name = src.name + "(Clone)";
            if (pos.HasValue) { root.transform.localPosition = pos.Value; root.transform.localRotation = rot.Value; }
            if (parent != null) root.transform.SetParent(parent, worldStays || pos.HasValue);
            foreach (var p in pairs) if (p.Value is MonoBehaviour b) behaviours.Add(b);
            RefreshTree(root);
            return (Object)map[orig];
        }
        static GameObject CopyTree(GameObject s, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var g = new GameObject(s.name) { layer = s.layer, tag = s.tag };
            g.self = s.self; g.placeholder = s.placeholder; g.closed = s.closed;
            map[s] = g; map[s.transform] = g.transform;
            g.transform.CopyFrom(s.transform);
            foreach (var c in s.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var d = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
                try { d = (Component)Activator.CreateInstance(c.GetType(), true); } catch (Exception e) { Debug.LogException(e); }
                d.go = g; g.comps.Add(d); map[c] = d;
                pairs.Add(new KeyValuePair<Component, Component>(c, d));
            }
            foreach (var k in s.transform.kids)
            {
                if (k.destroyed) continue;
                var kg = CopyTree(k.go, map, pairs);
                kg.transform._parent = g.transform; g.transform.kids.Add(kg.transform);
            }
            return g;
        }
        internal static IEnumerable<FieldInfo> SerializedFields(Type t)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(All))
                    if (!f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized && (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        yield return f;
            }
        }
        static void CopyFields(object s, object d, Dictionary<object, object> map)
        {
            foreach (var f in SerializedFields(s.GetType()))
                if (CopyValue(f.GetValue(s), f.FieldType, map, 0, out var v)) f.SetValue(d, v);
            if (s is Behaviour sb) ((Behaviour)d).enabled = sb.enabled;
        }
        static bool CopyValue(object v, Type ft, Dictionary<object, object> map, int depth, out object r)
        {
            r = v;
            // A null field of a serializable class type stays null in the clone here, while
            // Unity's serializer fills such a field with a new instance.
            if (v == null || v is string || ft.IsPrimitive || ft.IsEnum) return true;
            if (v is Object o) { if (map.TryGetValue(o, out var m)) r = m; return true; }
            if (map.TryGetValue(v, out var done)) { r = done; return true; }
            if (depth > 8) return false;
            var t = v.GetType();
            if (t.IsValueType) return true;
            if (v is Array arr)
            {
                var et = t.GetElementType(); var na = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++) if (CopyValue(arr.GetValue(i), et, map, depth + 1, out var e)) na.SetValue(e, i);
                r = na; return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = t.GetGenericArguments()[0]; var nl = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) nl.Add(CopyValue(x, et, map, depth + 1, out var e) ? e : null);
                r = nl; return true;
            }
            if (!t.IsDefined(typeof(SerializableAttribute), false) || t.Assembly == typeof(object).Assembly) return false;
            object n;
            try { n = Activator.CreateInstance(t, true); } catch { n = RuntimeHelpers.GetUninitializedObject(t); }
            // Recording the copy in map keeps a serializable object that several fields share as
            // one shared object in the clone; Unity serializes such plain classes inline unless
            // they are marked SerializeReference, so each field gets its own copy.
            map[v] = n;
            foreach (var f in SerializedFields(t))
                if (CopyValue(f.GetValue(v), f.FieldType, map, depth + 1, out var e)) f.SetValue(n, e);
            r = n; return true;
        }
    }
}
