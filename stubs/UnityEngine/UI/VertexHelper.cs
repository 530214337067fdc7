// Stand-in for Unity's UnityEngine.UI.VertexHelper.

namespace UnityEngine.UI
{
    public class VertexHelper : System.IDisposable
    {
        public void AddTriangle(int idx0, int idx1, int idx2) { throw new System.NotImplementedException(); }
        public void AddUIVertexQuad(UIVertex[] verts) { throw new System.NotImplementedException(); }
        public void AddVert(UIVertex v) { throw new System.NotImplementedException(); }
        public void Clear() { throw new System.NotImplementedException(); }
        // ?? needed class UnityEngine.Collider : UnityEngine.Component
        // ?? needed abstract class UnityEngine.EventSystems.AbstractEventData
        // ?? needed class UnityEngine.EventSystems.BaseEventData : UnityEngine.EventSystems.AbstractEventData
        // ?? needed class UnityEngine.EventSystems.EventTrigger.TriggerEvent : UnityEngine.Events.UnityEvent<UnityEngine.EventSystems.BaseEventData>
        // ?? needed interface UnityEngine.EventSystems.IEventSystemHandler
        // ?? needed interface UnityEngine.EventSystems.IInitializePotentialDragHandler : UnityEngine.EventSystems.IEventSystemHandler
        // ?? needed interface UnityEngine.EventSystems.IScrollHandler : UnityEngine.EventSystems.IEventSystemHandler
        // ?? needed delegate void UnityEngine.Events.UnityAction<T0>(T0 arg0)
        // ?? needed attribute class UnityEngine.PropertyAttribute : System.Attribute
        // ?? needed enum UnityEngine.Rendering.GraphicsDeviceType
        // ?? needed abstract class UnityEngine.UI.BaseRaycaster : UnityEngine.EventSystems.UIBehaviour
        // ?? needed class UnityEngine.UI.Button.ButtonClickedEvent : UnityEngine.Events.UnityEvent
        // ?? needed interface UnityEngine.UI.ICanvasElement
        // ?? needed interface UnityEngine.UI.IMaterialModifier
        // ?? needed class UnityEngine.UI.InputField.OnChangeEvent : UnityEngine.Events.UnityEvent<string>
        // ?? needed class UnityEngine.UI.InputField.SubmitEvent : UnityEngine.Events.UnityEvent<string>
        // ?? needed abstract class UnityEngine.UI.LayoutGroup : UnityEngine.EventSystems.UIBehaviour
        // ?? needed class UnityEngine.UI.ScrollRect.ScrollRectEvent : UnityEngine.Events.UnityEvent<UnityEngine.Vector2>
        // ?? needed class UnityEngine.UI.Slider.SliderEvent : UnityEngine.Events.UnityEvent<float>
        // ?? needed class UnityEngine.UI.Toggle.ToggleEvent : UnityEngine.Events.UnityEvent<bool>
        // ?? needed class UnityEngine.YieldInstruction
        public void Dispose() { }
    }
}
