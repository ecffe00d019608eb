/*
 * Shows one sign-in day as a reward icon, a day label and an amount, using _us sprites when
 * LanguageSelect returns 1.
 */
using UnityEngine;
using System;

public class SEHSigninItem : UIElement 
{
    UIImage itemImage;
    UIImage itemDate;
    UIText itemText;
    protected override void OnCreate()
    {
        base.OnCreate();
        itemImage = GetElement<UIImage>("GameObject");
        itemDate = GetElement<UIImage>("GameObject2");
        itemText = GetElement<UIText>("GameObject3");

        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect()==1)
        {
            // The text between the first and second 't' of the current sprite name becomes the id,
            // so a sprite named t12 is replaced by t12_us.
            string id = itemDate.image.sprite.name.Split(new char[]{'t'})[1];
            itemDate.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/SEHSignInPanel/t{0}_us", id)));
        }
    }

    public void SetItem(SigninItem _item, int _number)
    {
        // Coin and Diamonds icons keep full scale and all other icons are halved. The sprite path
        // comes from the enum's integer value, and the size is set natively after the sprite
        // changes.
        if (_item == SigninItem.Coin || _item == SigninItem.Diamonds)
        {
            itemImage.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            itemImage.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        }

        if (_item == SigninItem.PointDebris
            && SingletonNoMono<SystemCaller>.Instance.LanguageSelect()==1)
        {
            itemImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/SEHSignInPanel/signin_{0}_us", ((int)_item).ToString())));
        }
        else
        {
            itemImage.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format("Image/SEHSignInPanel/signin_{0}", ((int)_item).ToString())));
        }


        itemImage.image.SetNativeSize();

        itemText.SetText(_number.ToString());
    }
}
