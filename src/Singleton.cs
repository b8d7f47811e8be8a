/// <summary>
/// Provides one instance of T, created through Activator when the generic type is initialized.
/// </summary>
public abstract class Singleton<T> {

    protected static readonly T _instance = System.Activator.CreateInstance<T>();

    public static T Instance => _instance;

    public static bool HasInstance() {
        return _instance != null;
    }

    protected Singleton() {
    }
}
