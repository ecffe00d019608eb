/*
 * Tween step that places the object at Vector3.Lerp(from, to, factor) in local space, so factor
 * 0.5 gives the midpoint.
 */
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// 位置补间
    /// </summary>
    public class UITweenPosition : UITweener
    {
        public Vector3 from;
        public Vector3 to;

        protected override void OnUpdate(float factor)
        {
            transform.localPosition = Vector3.Lerp(from, to, factor);
        }
    }
}
