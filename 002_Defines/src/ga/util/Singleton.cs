/*
 * Two singleton bases. Singleton<T> builds its single instance in the static constructor with
 * Activator, which allows non-public parameterless constructors. SingletonMono<T> keeps the first
 * component to run Awake.
 */
using UnityEngine;
using System;

namespace ga.util {
// Instanced by the engine
public class Singleton<T> where T : class {
    static readonly T s_Instance;

    static Singleton() {
        Type t = typeof(T);

        object obj =  Activator.CreateInstance(t, true);
        s_Instance = obj as T;
    }

    public static T instance {
        get {
            return s_Instance;
        }
    }

    public virtual void Init() {
    }
}

// Instanced by Unity3D
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour {
    static T s_Instance;

    public static T instance {
        get {
            return s_Instance;
        }
    }

    void Awake() {
        if (!s_Instance)
        {
            s_Instance = this as T;
            initializeSingleton();
        }
        else
        {
            // A later duplicate loses its whole GameObject, not just the component.
            GameObject.Destroy(gameObject);
        }
    }

    protected virtual void initializeSingleton() {
    }
}

}
