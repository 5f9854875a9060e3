/// <summary>
/// One instance of T, made on first use. It is a plain object, not part of any scene, so it lives
/// across scene loads.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
