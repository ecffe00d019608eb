/*
 * Caches the object's Image, fetched on first use and added when the object has none, so SetSprit
 * and SetColor work on an object that starts without an Image.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 图片元素
/// </summary>
public class UIImage : UIElement
{
    private Image mImage;

    public Image image
    {
        get
        {
            if (mImage == null)
            {
                mImage = GetComponent<Image>();
                if (mImage == null)
                {
                    mImage = gameObject.AddComponent<Image>();
                }
            }
            return mImage;
        }
    }

    public void SetSprit(Sprite sprite)
    {
        image.sprite = sprite;
    }

    public void SetColor(Color color)
    {
        image.color = color;
    }
}
