// Stands in for UnityEngine.AssetBundleCreateRequest: AssetBundle.LoadFromFileAsync reads the bundle
// before returning, so the request is complete from the start.
namespace UnityEngine
{
    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundleCreateRequest(AssetBundle assetBundle)
        {
            this.assetBundle = assetBundle;
            Complete();
        }

        /// <summary>The loaded bundle, or null when it could not be loaded.</summary>
        public AssetBundle assetBundle { get; }
    }
}
