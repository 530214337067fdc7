// Stands in for UnityEngine.AssetBundleRequest: AssetBundle.LoadAssetAsync loads the asset before
// returning, so the request is complete from the start.
namespace UnityEngine
{
    public sealed class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest(Object asset)
        {
            this.asset = asset;
            Complete();
        }

        /// <summary>The loaded asset, or null when the bundle has none of that name.</summary>
        public Object asset { get; }
    }
}
