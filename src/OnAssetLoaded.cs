/// <summary>
/// Called with the asset once a bundle asset load finishes.
/// </summary>
public delegate void OnAssetLoaded(UnityEngine.Object asset);
