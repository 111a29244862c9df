// Stand-in for the Unity engine: UnityEngine.Events (UnityAction, UnityEvent with runtime listeners and the calls a
// prefab's layout wires, its persistent listeners).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);
    public enum UnityEventCallState { Off, EditorAndRuntime, RuntimeOnly }
    public enum PersistentListenerMode { EventDefined, Void, Object, Int, Float, String, Bool }

    // A call the prefab wired (a persistent listener): the target's method by name, with the object argument the
    // prefab held, or with the event's own arguments where it holds none.
    [Serializable]
    internal class PersistentCall
    {
        public Object target; public string method; public Object argument;
        /// <summary>
        /// Only an object argument or the event's own arguments can be passed; the Int, Float,
        /// String and Bool argument modes Unity offers have no field here.
        /// </summary>
        internal void Invoke(object[] args)
        {
            if (Object.Dead(target)) return;
            var call = argument != null ? new object[] { argument } : args;
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == call.Length).Invoke(target, call);
        }
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        internal List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        [NonSerialized] internal List<Delegate> calls = new List<Delegate>();
        protected void Add(Delegate d) { if (d != null) (calls ?? (calls = new List<Delegate>())).Add(d); }
        protected void Remove(Delegate d) { int i = calls?.FindLastIndex(x => x.Equals(d)) ?? -1; if (i >= 0) calls.RemoveAt(i); }
        protected void Fire(params object[] args)
        {
            foreach (var p in m_PersistentCalls?.ToArray() ?? new PersistentCall[0])
            {
                try { p.Invoke(args); }
                catch (TargetInvocationException e) when (e.InnerException != null) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
            if (calls == null) return;
            foreach (var d in calls.ToArray())
            {
                try { d.DynamicInvoke(args); }
                catch (System.Reflection.TargetInvocationException e) when (e.InnerException != null) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
        }
        public void RemoveAllListeners() => calls?.Clear();
        public int GetPersistentEventCount() => m_PersistentCalls.Count;
        public string GetPersistentMethodName(int index) => m_PersistentCalls[index].method;
        public Object GetPersistentTarget(int index) => m_PersistentCalls[index].target;
        /// <summary>
        /// Both arguments are ignored, so no persistent call can be switched off and every one
        /// fires on Invoke; Unity skips a call whose state is Off.
        /// </summary>
        public void SetPersistentListenerState(int index, UnityEventCallState state) { }
        public override string ToString() => base.ToString() + " " + GetType().FullName;
    }
    [Serializable] public class UnityEvent : UnityEventBase { public void AddListener(UnityAction call) => Add(call); public void RemoveListener(UnityAction call) => Remove(call); public void Invoke() => Fire(); }
    [Serializable] public abstract class UnityEvent<T0> : UnityEventBase { public void AddListener(UnityAction<T0> call) => Add(call); public void RemoveListener(UnityAction<T0> call) => Remove(call); public void Invoke(T0 arg0) => Fire(arg0); }
    [Serializable] public abstract class UnityEvent<T0, T1> : UnityEventBase { public void AddListener(UnityAction<T0, T1> call) => Add(call); public void RemoveListener(UnityAction<T0, T1> call) => Remove(call); public void Invoke(T0 arg0, T1 arg1) => Fire(arg0, arg1); }
    [Serializable] public abstract class UnityEvent<T0, T1, T2> : UnityEventBase { public void AddListener(UnityAction<T0, T1, T2> call) => Add(call); public void RemoveListener(UnityAction<T0, T1, T2> call) => Remove(call); public void Invoke(T0 arg0, T1 arg1, T2 arg2) => Fire(arg0, arg1, arg2); }
}
