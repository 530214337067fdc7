/*
 * Lets an Image swap its sprite for a named picture when it wakes, through a static handler chosen
 * by SetOnStartHandle. At run time that handler loads ImageName plus .png through GameSprite, but
 * only when ReplaceOnStart is set. Otherwise the edit-mode handler stored earlier runs.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Dynamic Image")]
[RequireComponent(typeof(Image))]
[DisallowMultipleComponent]
[ExecuteInEditMode]
// Replace the resource with the picture specified by imageName
public class DynamicImage : MonoBehaviour
{
    public delegate void OnStart(DynamicImage dynamicImage, bool replace);
	private static string DEFAULTPNG = "ui_touming";

    [Tooltip("是否在初始化时替换图片。icon类图片不勾，背景类请勾上。")]
    public bool ReplaceOnStart = true;

    [Tooltip("记录Image在编辑模式下关联的图片名")]
    public string ImageName;

    public static OnStart onStart;
    private static OnStart handle4EditMode;

    // Use this for initialization
    private void Awake()
    {
        if (!string.IsNullOrEmpty(ImageName))
        {
            // onStart must be assigned before any named DynamicImage wakes, because a null
            // delegate here throws. The component disables itself after Awake either way.
            onStart(this, ReplaceOnStart);
        }
        this.enabled = false;
    }

    private static void ReplaceImage4RunningMode(DynamicImage dynamicImage, bool replace)
    {
        if (!replace)
        {
            return;
        }
        GameSprite.SetImageComponent(dynamicImage.gameObject, dynamicImage.ImageName + ".png", null, false);
    }

    public static void SetOnStartHandle4EditMode(OnStart handle)
    {
        handle4EditMode = handle;
    }

    public static void SetOnStartHandle(bool isRunning)
    {
        // Edit mode uses whatever SetOnStartHandle4EditMode stored, so that must be called first.
        onStart = isRunning ? ReplaceImage4RunningMode : handle4EditMode;
    }
}
