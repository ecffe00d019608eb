/*
 * Provides a single, lazily created SEHGiftManager that survives scene loads. It is built from a
 * prefab, and its serialized lstShopProp list holds the ShopGift entries set up on that prefab.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Serializable so a list of these can be edited and saved on the prefab.
/// </summary>
[System.Serializable]
public class SEHShopProp
{
    public ShopGift shopGift;
}
public class SEHGiftManager : MonoBehaviour
{

    public List<SEHShopProp> lstShopProp;

    static SEHGiftManager mInstance = null;
    /// <summary>
    /// On first access, loads the prefab named after the type under "Prefabs/UI/SEH/", instantiates
    /// it and releases the loader's resource. It then resets the local transform, takes or adds the
    /// component and marks the object DontDestroyOnLoad. The getter returns null if loading or
    /// instantiating fails; otherwise later calls return the cached component.
    /// </summary>
    public static SEHGiftManager Instance
    {
        get
        {
            if (null == mInstance)
            {
                mInstance = new SEHGiftManager();
                var strGiftManager = typeof(SEHGiftManager).ToString();
                var resGiftManager = ObjectLoader.LoadGameObject(string.Format("Prefabs/UI/SEH/{0}", strGiftManager), false);
                if (resGiftManager == null)
                {
                    return null;
                }
                var instanceGiftManager = GameObject.Instantiate(resGiftManager.pPrefab);
                resGiftManager.Destroy();
                if (null == instanceGiftManager)
                {
                    return null;
                }
                instanceGiftManager.name = strGiftManager;
                instanceGiftManager.transform.localPosition = Vector3.zero;
                instanceGiftManager.transform.localRotation = Quaternion.identity;
                instanceGiftManager.transform.localScale = Vector3.one;

                mInstance = instanceGiftManager.GetComponent<SEHGiftManager>();
                if (null == mInstance)
                {
                    mInstance = instanceGiftManager.AddComponent<SEHGiftManager>();
                }

                if (null == mInstance)
                {
                    GameObject.Destroy(instanceGiftManager);
                    return null;
                }
                GameObject.DontDestroyOnLoad(instanceGiftManager);
            }

            return mInstance;
        }
    }

}
