// Stand-in for Unity's UnityEngine.EventSystems.AbstractEventData.

namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
    }
}
