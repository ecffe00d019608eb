/*
 * Creates a persistent GameObject named after T with a T component the first time Instance is
 * read, and returns that component afterwards.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviour单例：第一次使用时创建自己的GameObject
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T mInstance;

    public static T Instance
    {
        get
        {
            // Unity's == treats a destroyed component as null, so access after destruction creates
            // a new one.
            if (mInstance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<T>();
            }
            return mInstance;
        }
    }
}
