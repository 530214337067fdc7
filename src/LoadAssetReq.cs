/// <summary>
/// One pending asset load: the asset name, its callback, the scene version when it was requested,
/// and whether a scene change since then should drop it.
/// </summary>
public class LoadAssetReq
{
    public string assetName;
	public OnAssetLoaded function;
    public int sceneVersion;
    public bool ignoreOnSceneChanged;

    public LoadAssetReq(string assetName, OnAssetLoaded function, int sceneVersion, bool ignoreOnSceneChanged)
    {
        this.assetName = assetName;
        this.function = function;
        this.sceneVersion = sceneVersion;
        this.ignoreOnSceneChanged = ignoreOnSceneChanged;
    }
}
