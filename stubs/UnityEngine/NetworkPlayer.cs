// Stands in for Unity's legacy UnityEngine.NetworkPlayer: a network player's address.
namespace UnityEngine
{
    public struct NetworkPlayer
    {
        public string ipAddress { get; internal set; }
    }
}
