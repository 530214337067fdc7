// Stands in for Unity's legacy UnityEngine.Network: the local player is the device, at
// StandInSettings.ipAddress.
namespace UnityEngine
{
    public sealed class Network
    {
        public static NetworkPlayer player
        {
            get { return new NetworkPlayer { ipAddress = StandInSettings.ipAddress }; }
        }
    }
}
