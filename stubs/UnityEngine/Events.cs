// Stand-in for the Unity engine: UnityEngine.Events (UnityAction, UnityEvent with runtime listeners).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);
    public enum UnityEventCallState { Off, EditorAndRuntime, RuntimeOnly }
    public enum PersistentListenerMode { EventDefined, Void, Object, Int, Float, String, Bool }

    // Runtime listeners only (the project has no serialized scenes, so there are no persistent listeners).
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] internal List<Delegate> calls = new List<Delegate>();
        protected void Add(Delegate d) { if (d != null) (calls ?? (calls = new List<Delegate>())).Add(d); }
        protected void Remove(Delegate d) { int i = calls?.FindLastIndex(x => x.Equals(d)) ?? -1; if (i >= 0) calls.RemoveAt(i); }
        protected void Fire(params object[] args)
        {
            if (calls == null) return;
            foreach (var d in calls.ToArray())
            {
                try { d.DynamicInvoke(args); }
                catch (System.Reflection.TargetInvocationException e) when (e.InnerException != null) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
        }
        public void RemoveAllListeners() => calls?.Clear();
        public int GetPersistentEventCount() => 0;
        public string GetPersistentMethodName(int index) => "";
        public Object GetPersistentTarget(int index) => null;
        public void SetPersistentListenerState(int index, UnityEventCallState state) { }
        public override string ToString() => base.ToString() + " " + GetType().FullName;
    }
    [Serializable] public class UnityEvent : UnityEventBase { public void AddListener(UnityAction call) => Add(call); public void RemoveListener(UnityAction call) => Remove(call); public void Invoke() => Fire(); }
    [Serializable] public abstract class UnityEvent<T0> : UnityEventBase { public void AddListener(UnityAction<T0> call) => Add(call); public void RemoveListener(UnityAction<T0> call) => Remove(call); public void Invoke(T0 arg0) => Fire(arg0); }
    [Serializable] public abstract class UnityEvent<T0, T1> : UnityEventBase { public void AddListener(UnityAction<T0, T1> call) => Add(call); public void RemoveListener(UnityAction<T0, T1> call) => Remove(call); public void Invoke(T0 arg0, T1 arg1) => Fire(arg0, arg1); }
    [Serializable] public abstract class UnityEvent<T0, T1, T2> : UnityEventBase { public void AddListener(UnityAction<T0, T1, T2> call) => Add(call); public void RemoveListener(UnityAction<T0, T1, T2> call) => Remove(call); public void Invoke(T0 arg0, T1 arg1, T2 arg2) => Fire(arg0, arg1, arg2); }
}
