using UnityEngine;

public class CameraColorEffect : MonoBehaviour
{
    [SerializeField]
    private Material _material;

    /// <summary>
    /// With no material assigned, nothing is blitted to dest.
    /// </summary>
    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        if(_material != null)
            Graphics.Blit(src, dest, _material);
    }
}
