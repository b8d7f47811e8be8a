/*
 * Gives each MonoBehaviour subclass T one shared instance. The instance is found lazily in the
 * scene, or created on a new GameObject when none exists.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviour单列模式定义（不支持继承）
/// </summary>
public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T> {

    protected static T ms_instance;

    public static T Instance {
        get {
            if (ms_instance == null) {
                // Unity's null check treats a destroyed component as null, so the scene search
                // runs again after destruction.
                ms_instance = FindObjectOfType(typeof(T)) as T;
                if (ms_instance == null) {
                    ms_instance = new GameObject("Singleton of " + typeof(T).ToString(), typeof(T)).GetComponent<T>();
                }
            }
            return ms_instance;
        }
    }

    private void Awake() {
        if (ms_instance == null) {
            // An instance placed in the scene registers itself unless another already holds the
            // slot.
            ms_instance = this as T;
        }
    }

    public static bool HasInstance() {
        return ms_instance != null;
    }
}
