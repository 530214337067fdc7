using UnityEngine;

public class CameraColorEffect : MonoBehaviour
{
    [SerializeField]
    private Material _material;

    /// <summary>
    /// With no material assigned, src is copied to dest as it is.
    /// </summary>
    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        if(_material != null)
            Graphics.Blit(src, dest, _material);
        else
            Graphics.Blit(src, dest);
    }
}
