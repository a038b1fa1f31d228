/// <summary>
/// Lazily creates one shared T through its parameterless constructor on first Instance access; for
/// value types Instance returns default(T).
/// </summary>
public class TSingleton<T> where T : new()
{
    private static T mInstance;
    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                //使用默认构造函数实例化单实例  
                mInstance = (default(T) == null) ? System.Activator.CreateInstance<T>() : default(T);
            }
            return mInstance;
        }
    }
}
