// Stand-in for Unity's UnityEngine.LayerMask: layer names from StandInSettings.layers (the project's
// tag and layer settings).

namespace UnityEngine
{
    public struct LayerMask
    {
        // The number of the layer of that name in StandInSettings.layers, or -1.
        public static int NameToLayer(string layerName)
        {
            string[] names = StandInSettings.layers ?? new string[0];
            for (int i = 0; i < names.Length && i < 32; ++i)
            {
                if (!string.IsNullOrEmpty(names[i]) && names[i] == layerName)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
