/*
 * Tween step that blends every channel of the object's Graphic color between from and to.
 * Mathf.Lerp clamps factor to 0..1, so factor 1.5 sets exactly to. Without a Graphic, nothing
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UGUI
{
    /// <summary>
    /// 颜色补间
    /// </summary>
    public class UITweenColor : UITweener
    {
        public Color from = new Color(1f, 1f, 1f, 1f);
        public Color to = new Color(1f, 1f, 1f, 1f);

        protected override void OnUpdate(float factor)
        {
            Graphic graphic = GetComponent<Graphic>();
            if (graphic != null)
            {
                graphic.color = new Color(Mathf.Lerp(from.r, to.r, factor), Mathf.Lerp(from.g, to.g, factor), Mathf.Lerp(from.b, to.b, factor), Mathf.Lerp(from.a, to.a, factor));
            }
        }
    }
}
