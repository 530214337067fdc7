/*
 * Assigns sprites by png name to a UI Image or a SpriteRenderer. SetSprite serves a cached sprite
 * at once; otherwise it hands the request to the atlas loader when the png is listed in an atlas,
 * else to the single-file loader. The component is filled in a callback that may run later. Init
 * prepares both loaders and must precede any request.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSprite
{
    public static void Init()
    {
        SingleSpriteLoader.Init();
        AtlasSpriteLoader.Init();
   }

    private static void SetRectTransformPivot(GameObject go, Sprite sprite)
    {
        RectTransform rect = go.GetComponent<RectTransform>();

        if (rect == null)
        {
            return;
        }

        // Converts the pixel pivot to the normalized pivot a RectTransform expects; for example,
        // pivot (100, 25) on a 200x100 sprite gives (0.5, 0.25).
        rect.pivot = new Vector2(sprite.pivot.x / sprite.rect.width, sprite.pivot.y / sprite.rect.height);
    }
    private static void SetImageSprite(GameObject go, Sprite sprite, string pngName, bool resetPivot = false)
    {
        if (go == null)
        {
            return;
        }

        Image image = go.GetComponent<Image>();
        if (image == null)
        {
            return;
        }
        if (sprite == null)
        {
            Debug.LogError("Sprite is null for png " + pngName);
            return;
        }

        image.sprite = sprite;
        // Renames the shared sprite object to the png name without its extension, so "icon.png"
        // becomes "icon".
        image.sprite.name = System.IO.Path.GetFileNameWithoutExtension(pngName);
        if (resetPivot)
        {
            SetRectTransformPivot(go, image.sprite);
        }
    }

    private static void SetSpriteRenderer(GameObject go, Sprite sprite, string pngName, float xScaleCoeff, float yScaleCoeff, float zScaleCoeff)
    {
        if (go == null)
        {
            return;
        }

        SpriteRenderer spriteRenderer = go.GetComponent<SpriteRenderer>();
        if (spriteRenderer == null)
        {
            return;
        }
        if (sprite == null)
        {
            Debug.LogError("Sprite is null for png " + pngName);
            return;
        }

        spriteRenderer.sprite = sprite;
        spriteRenderer.sprite.name = System.IO.Path.GetFileNameWithoutExtension(pngName);

        BoxCollider go_collider = go.GetComponent<BoxCollider>();
        if (go_collider != null)
        {
            Vector2 size = sprite.bounds.size;
            // Collider x and y follow the sprite's world bounds times the coefficients, while z
            // scales the collider's own depth. For example, bounds 2x1 with coefficients 0.5, 1, 1
            // give size (1, 1, z). The centre is then moved to x and y zero.
            go_collider.size = new Vector3(size.x * xScaleCoeff, size.y * yScaleCoeff, go_collider.size.z * zScaleCoeff);
            go_collider.center = new Vector3(0, 0, go_collider.center.z);
        }
    }

    private static void SetSprite(GameObject go, string pngName, OnSpriteLoaded func)
    {
        // A cache hit calls func synchronously, before SetSprite returns.
        Sprite sprite = CachedSpriteMgr.Find(pngName);
        if (sprite != null)
        {
            func(sprite);
            return;
        }

        if (AtlasSpriteLoader.GetAtlasName(pngName) != null)
        {
            AtlasSpriteLoader.LoadSprite(pngName, func);
        }
        else
        {
            SingleSpriteLoader.LoadSprite(pngName, func);
        }
    } 

    private static void SetSpriteLoadingStatus(GameObject go, string pngName)
    {
        // Records which png the object should end up showing, adding the component when it is
        // missing.
        SpriteLoadingStatus sls = go.GetComponent<SpriteLoadingStatus>();
        if (sls == null)
        {
            sls = go.AddComponent<SpriteLoadingStatus>();
        }
        sls.expectedSpriteName = pngName;
    }

    public static int SetSpriteRendererComponent(GameObject go, string pngName, float xScaleCoeff, float yScaleCoeff, float zScaleCoeff, OnImageFilled onImageFilled = null)
    {

        // Returns -1 only for a null object; 0 means the request was issued, not that the sprite
        // is already set.
        if (go == null)
        {
            return -1;
        }

        // The delegate captures go and the coefficients for use when the sprite arrives.
        OnSpriteLoaded func = delegate(Sprite s)
        {
            SetSpriteRenderer(go, s, pngName, xScaleCoeff, yScaleCoeff, zScaleCoeff);
            if (onImageFilled != null)
            {
                onImageFilled(go);
            }
        };

        SetSprite(go, pngName, func);

        return 0;
    }

    public static int SetImageComponent(GameObject go, string pngName, OnImageFilled onImageFilled = null, bool resetPivot = false)
    {

        if (go == null)
        {
            return -1;
        }

        OnSpriteLoaded func = delegate(Sprite s)
        {
            SetImageSprite(go, s, pngName, resetPivot);
            if (onImageFilled != null)
            {
                onImageFilled(go);
            }
        };

        SetSprite(go, pngName, func);

        return 0;
    }
}
