/*
 * Tween step that sets only the alpha of the object's Graphic to Lerp(from, to, factor) and keeps
 * its RGB. For example, from 0, to 1 and factor 0.25 give alpha 0.25.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UGUI
{
    /// <summary>
    /// 透明度补间
    /// </summary>
    public class UITweenAlpha : UITweener
    {
        public float from = 1f;
        public float to = 1f;

        protected override void OnUpdate(float factor)
        {
            Graphic graphic = GetComponent<Graphic>();
            if (graphic != null)
            {
                Color color = graphic.color;
                graphic.color = new Color(color.r, color.g, color.b, Mathf.Lerp(from, to, factor));
            }
        }
    }
}
