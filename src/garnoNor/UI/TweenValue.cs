using LuaInterface;
using UnityEngine.Events;

namespace garnoNor.UI
{
    /// <summary>
    /// Tweens a plain float: updateAction gets the value every frame.
    /// </summary>
    public class TweenValue : Tweener
    {
        public float from = 0f;
        public float to = 1f;
        public UnityAction<float> updateAction;

        /// <summary>
        /// Sets the Lua function called when the tween ends.
        /// </summary>
        public void Init(LuaFunction func)
        {
            SetOnFinishedCallback(func);
        }

        protected override void OnUpdate(float factor)
        {
            if (updateAction != null)
            {
                updateAction(Lerp(from, to, factor));
            }
        }
    }
}
