/*
 * Holds a loaded prefab reference. Destroy only drops the reference and destroys no object.
 */
using UnityEngine;

/// <summary>
/// 加载出的预设资源
/// </summary>
public class ResGameObject
{
    private GameObject mPrefab;

    public ResGameObject(GameObject prefab)
    {
        mPrefab = prefab;
    }

    public GameObject pPrefab
    {
        get { return mPrefab; }
    }

    public void Destroy()
    {
        mPrefab = null;
    }
}
