/*
 * Tween step that sets local scale between from and to by the clamped factor. The defaults of one
 * leave the scale unchanged.
 */
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// 缩放补间
    /// </summary>
    public class UITweenScale : UITweener
    {
        public Vector3 from = Vector3.one;
        public Vector3 to = Vector3.one;

        protected override void OnUpdate(float factor)
        {
            transform.localScale = Vector3.Lerp(from, to, factor);
        }
    }
}
