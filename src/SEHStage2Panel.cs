/*
 * Shows a static chart of five tiers, Bronze, Silver, Gold, Diamonds and King, each with a
 * background, an icon, a name, a point and a coin image. OnCreate caches all twenty-five images
 * and turns the whole Panel node into a close button. OnShow assigns every sprite again each time
 * the panel opens. Backgrounds and icons always come from Prefabs/UI/SEH/Texture. The name, point
 * and coin images use the _us variants under Image/SEHStagePanel when LanguageSelect returns 1,
 * and the Prefabs textures otherwise.
 */
using UnityEngine;

public class SEHStage2Panel : UIBoxBase 
{
    UIButton btnClosed;
    /// <summary>
    /// For each tier there is a root image followed by its Icon, Name, Point and Coins images,
    /// numbered 1 to 5 from Bronze to King to match the child paths in OnCreate.
    /// </summary>
    UIImage m_Bronze ,m_Icon1,m_Name1,m_Point1,m_Coins1,m_Silver,m_Icon2,m_Name2,m_Point2,m_Coins2,m_Gold,m_Icon3,m_Name3,m_Point3,m_Coins3,
        m_Diamonds,m_Icon4,m_Name4,m_Point4,m_Coins4,m_King,m_Icon5,m_Name5,m_Point5,m_Coins5;
    protected override void OnCreate()
    {
        base.OnCreate();

        // A UIButton is added to Panel at runtime, so any click that this button receives closes
        // the panel.
        btnClosed = transform.Find("Panel").gameObject.AddComponent<UIButton>();
        btnClosed.OnBindEventClick(ButtonClick);

        // Each tier image is the parent of its four detail images, so these paths must match the
        // prefab hierarchy.
        m_Bronze = GetElement<UIImage>("Panel/Bronze");
        m_Icon1 = GetElement<UIImage>("Panel/Bronze/Icon1");
        m_Name1 = GetElement<UIImage>("Panel/Bronze/Name1");
        m_Point1 = GetElement<UIImage>("Panel/Bronze/Point1");
        m_Coins1 = GetElement<UIImage>("Panel/Bronze/Coins1");
        m_Silver = GetElement<UIImage>("Panel/Silver");
        m_Icon2 = GetElement<UIImage>("Panel/Silver/Icon2");
        m_Name2 = GetElement<UIImage>("Panel/Silver/Name2");
        m_Point2 = GetElement<UIImage>("Panel/Silver/Point2");
        m_Coins2 = GetElement<UIImage>("Panel/Silver/Coins2");
        m_Gold = GetElement<UIImage>("Panel/Gold");
        m_Icon3 = GetElement<UIImage>("Panel/Gold/Icon3");
        m_Name3 = GetElement<UIImage>("Panel/Gold/Name3");
        m_Point3 = GetElement<UIImage>("Panel/Gold/Point3");
        m_Coins3 = GetElement<UIImage>("Panel/Gold/Coins3");
        m_Diamonds = GetElement<UIImage>("Panel/Diamonds");
        m_Icon4 = GetElement<UIImage>("Panel/Diamonds/Icon4");
        m_Name4 = GetElement<UIImage>("Panel/Diamonds/Name4");
        m_Point4 = GetElement<UIImage>("Panel/Diamonds/Point4");
        m_Coins4 = GetElement<UIImage>("Panel/Diamonds/Coins4");
        m_King = GetElement<UIImage>("Panel/King");
        m_Icon5 = GetElement<UIImage>("Panel/King/Icon5");
        m_Name5 = GetElement<UIImage>("Panel/King/Name5");
        m_Point5 = GetElement<UIImage>("Panel/King/Point5");
        m_Coins5 = GetElement<UIImage>("Panel/King/Coins5");
    }

    protected override void OnShow()
    {
        base.OnShow();


        // path is used only in the LanguageSelect 1 branch.
        string path = "Image/SEHStagePanel/";
        // All five tiers share one background sprite and differ only by icon: dwjm_3 for Bronze,
        // then dwjm_3_2 to dwjm_3_5 for the others.
        m_Bronze.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_19"));
        m_Icon1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3"));
        m_Silver.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_19"));
        m_Icon2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_2"));
        m_Gold.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_19"));
        m_Icon3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_3"));
        m_Diamonds.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_19"));
        m_Icon4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_4"));
        m_King.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_19"));
        m_Icon5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_5"));
        // Both branches load the same image numbers per tier: 20 to 24 for the names, 25 for the
        // points and 26 for the coins. Only the folder and the _us suffix differ.
        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
        {
            m_Name1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_20_us"));
            m_Point1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_25_us"));
            // Only this branch resizes each point image to its sprite's native size, moves it to
            // (35, 20) and moves its first child to (240, -5).
            m_Point1.image.SetNativeSize();
            m_Point1.transform.localPosition = new Vector3(35, 20, 0);
            m_Point1.transform.GetChild(0).localPosition = new Vector3(240, -5, 0);
            m_Coins1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_26_us"));
            m_Name2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_21_us"));
            m_Point2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_25_us"));
            m_Point2.image.SetNativeSize();
            m_Point2.transform.localPosition = new Vector3(35, 20, 0);
            m_Point2.transform.GetChild(0).localPosition = new Vector3(240, -5, 0);
            m_Coins2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_26_us"));
            m_Name3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_22_us"));
            m_Point3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_25_us"));
            m_Point3.image.SetNativeSize();
            m_Point3.transform.localPosition = new Vector3(35, 20, 0);
            m_Point3.transform.GetChild(0).localPosition = new Vector3(240, -5, 0);
            m_Coins3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_26_us"));
            m_Name4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_23_us"));
            m_Point4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_25_us"));
            m_Point4.image.SetNativeSize();
            m_Point4.transform.localPosition = new Vector3(35, 20, 0);
            m_Point4.transform.GetChild(0).localPosition = new Vector3(240, -5, 0);
            m_Coins4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_26_us"));
            m_Name5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_24_us"));
            m_Point5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_25_us"));
            m_Point5.image.SetNativeSize();
            m_Point5.transform.localPosition = new Vector3(35, 20, 0);
            m_Point5.transform.GetChild(0).localPosition = new Vector3(240, -5, 0);
            m_Coins5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_26_us"));
        }
        else
        {
            // This branch only assigns sprites; it leaves sizes and positions unchanged.
            m_Name1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_20"));
            m_Point1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_25"));
            m_Coins1.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_26"));
            m_Name2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_21"));
            m_Point2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_25"));
            m_Coins2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_26"));
            m_Name3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_22"));
            m_Point3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_25"));
            m_Coins3.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_26"));
            m_Name4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_23"));
            m_Point4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_25"));
            m_Coins4.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_26"));
            m_Name5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_24"));
            m_Point5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_25"));
            m_Coins5.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_26"));
        }
    }


    protected override void OnHide()
    {
        base.OnHide();
    }

    void ButtonClick(GameObject _obj)
    {
        // Panel's added button is the only one bound to this handler, so each click it reports
        // closes the panel.
        if (_obj == btnClosed.gameObject)
        {
            Hide();
        }
    }
}
