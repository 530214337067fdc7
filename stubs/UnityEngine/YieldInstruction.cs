// Stand-in for Unity's YieldInstruction: the base of the objects a coroutine yields to wait on.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
