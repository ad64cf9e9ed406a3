/// <summary>
/// Each GetInstance call returns the same T, created with its parameterless constructor on the
/// first call.
/// </summary>
public class InstanceBase<T> where T : class, new()
{
    private static T Instance;

    public static T GetInstance()
    {
        if (Instance == null)
        {
            Instance = new T();
        }
        return Instance;
    }
}
