/*
 * Thin wrappers over Resources.Load. Sprites are returned directly and prefabs are wrapped in
 * ResGameObject. A missing prefab logs an error and returns null.
 */
using UnityEngine;

/// <summary>
/// 资源加载
/// </summary>
public static class ObjectLoader
{
    public static Sprite GetSpriteBySpriteHolder(string path)
    {
        return Resources.Load<Sprite>(path);
    }

    public static ResGameObject LoadGameObject(string path, bool flag)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            Debug.LogError("ObjectLoader: no prefab " + path);
            return null;
        }
        return new ResGameObject(prefab);
    }
}
