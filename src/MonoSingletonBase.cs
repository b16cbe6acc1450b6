using UnityEngine;

/// <summary>
/// A component singleton: the scene's one, or a new object holding it where the scene has none.
/// </summary>
public class MonoSingletonBase<T> : MonoBehaviour where T : MonoSingletonBase<T>, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            // A scene that was unloaded leaves a destroyed instance, which compares equal to null.
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            if (instance == null)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }
}
