using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SEHShopProp
{
    public ShopGift shopGift;
}
public class SEHGiftManager : MonoBehaviour
{

    public List<SEHShopProp> lstShopProp;

    static SEHGiftManager mInstance = null;
    public static SEHGiftManager Instance
    {
        get
        {
            if (null == mInstance)
            {
                mInstance = new SEHGiftManager();
                var strBSKShopManager = typeof(SEHGiftManager).ToString();
                var resShopManager = ObjectLoader.LoadGameObject(string.Format("Prefabs/UI/SEH/{0}", strBSKShopManager), false);
                if (resShopManager == null)
                {
                    return null;
                }
                var instanceShopManager = GameObject.Instantiate(resShopManager.pPrefab);
                resShopManager.Destroy();
                if (null == instanceShopManager)
                {
                    return null;
                }
                instanceShopManager.name = strBSKShopManager;
                instanceShopManager.transform.localPosition = Vector3.zero;
                instanceShopManager.transform.localRotation = Quaternion.identity;
                instanceShopManager.transform.localScale = Vector3.one;

                mInstance = instanceShopManager.GetComponent<SEHGiftManager>();
                if (null == mInstance)
                {
                    mInstance = instanceShopManager.AddComponent<SEHGiftManager>();
                }

                if (null == mInstance)
                {
                    GameObject.Destroy(instanceShopManager);
                    return null;
                }
                GameObject.DontDestroyOnLoad(instanceShopManager);
            }

            return mInstance;
        }
    }

}
