using UnityEngine;

/// <summary>
/// Base for scene-wide managers. Instance is the one registered in Awake, else the live one found
/// in the scene (for a subclass that overrides Awake without calling base).
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<T>();
            return instance;
        }
    }

    public virtual void Awake()
    {
        instance = this as T;
    }
}
