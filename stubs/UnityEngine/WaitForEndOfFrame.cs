// Stand-in for Unity's WaitForEndOfFrame: a coroutine yielding it resumes at the end of the current
// frame, after LateUpdate and OnGUI.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
        public WaitForEndOfFrame()
        {
        }
    }
}
