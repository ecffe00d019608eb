/*
 * Base for tweens: while the component is enabled, Update advances tweenFactor by elapsed time
 * over duration, passes it to OnUpdate and disables the component at 1. PlayForward restarts from
 * 0 only after a finished run.
 */
using UnityEngine;

namespace UGUI
{
    /// <summary>
    /// 补间动画基类：启用时tweenFactor在duration秒内从0走到1
    /// </summary>
    public abstract class UITweener : MonoBehaviour
    {
        public float tweenFactor;
        public float duration = 1f;

        public void PlayForward()
        {
            if (tweenFactor >= 1f)
            {
                tweenFactor = 0f;
            }
            enabled = true;
        }

        void Update()
        {
            // With duration 0.5 and 0.1 seconds per frame, the factor rises by 0.2 per frame and
            // reaches 1 after five frames.
            tweenFactor = Mathf.Min(1f, tweenFactor + Time.deltaTime / duration);
            OnUpdate(tweenFactor);
            if (tweenFactor >= 1f)
            {
                enabled = false;
            }
        }

        protected abstract void OnUpdate(float factor);
    }
}
