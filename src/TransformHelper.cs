/*
 * Setters and getters for position, rotation, scale and RectTransform size, taking one number per
 * argument so Lua does not have to build vectors. Setters do nothing when the object, or a
 * RectTransform they need, is missing. Getters return through out parameters and yield zeros for a
 * null object.
 */
using LuaInterface;
using UnityEngine;

/// <summary>
/// 这个类提供给Lua使用。
/// </summary>
public class TransformHelper
{
    /// <summary>
    /// sizeDelta equals the size only when the anchors coincide. With stretched anchors it is the
    /// difference from the anchor rectangle.
    /// </summary>
    public static void SetRectTransfromSize(UnityEngine.GameObject obj, int width, int height)
    {
        if(obj == null)
        {
            return;
        }
        RectTransform rectTrans = obj.GetComponent<RectTransform>();
        if(rectTrans == null)
        {
            return;
        }
        rectTrans.sizeDelta = new Vector2(width, height);
    }

    /// <summary>
    /// Same as SetAnchoredPosition, but takes integer coordinates.
    /// </summary>
    public static void SetRectTransfromPos(UnityEngine.GameObject obj, int x, int y)
    {
        if(obj == null)
        {
            return;
        }
        RectTransform rect = obj.GetComponent<RectTransform>();
        if(rect == null)
        {
            return;
        }
        rect.anchoredPosition = new Vector2(x, y);
    }

    /// <summary>
    /// Sets the world-space position. SetGameObjectLocalPos sets it relative to the parent.
    /// </summary>
    public static void SetGameObjectPos(UnityEngine.GameObject obj, float x, float y, float z)
    {
        if(obj == null)
        {
            return;
        }
        obj.transform.position = new Vector3(x, y, z);
    }

    public static void SetAnchoredPosition(UnityEngine.GameObject obj, float x, float y)
    {
        if(obj == null)
        {
            return;
        }
        RectTransform rect = obj.GetComponent<RectTransform>();
        if(rect == null)
        {
            return;
        }
        rect.anchoredPosition = new Vector2(x, y);
    }

    public static void SetAnchoredPosition3D(UnityEngine.GameObject obj, float x, float y, float z)
    {
        if(obj == null)
        {
            return;
        }
        RectTransform rect = obj.GetComponent<RectTransform>();
        if(rect == null)
        {
            return;
        }
        rect.anchoredPosition3D = new Vector3(x, y, z);
    }

    public static void GetGameObjectPos(UnityEngine.GameObject obj, out float x, out float y, out float z)
    {
        x = 0.0f;
        y = 0.0f;
        z = 0.0f;
        if (obj == null)
        {
            return;
        }
        x = obj.transform.position.x;
        y = obj.transform.position.y;
        z = obj.transform.position.z;
    }

    public static void SetGameObjectLocalPos(UnityEngine.GameObject obj, float x, float y, float z)
    {
        if(obj == null)
        {
            return;
        }

        obj.transform.localPosition = new Vector3(x, y, z);
    }

    public static void GetGameObjectLocalPos(UnityEngine.GameObject obj, out float x, out float y, out float z)
    {
        x = 0.0f;
        y = 0.0f;
        z = 0.0f;
        if (obj == null)
        {
            return;
        }
        x = obj.transform.localPosition.x;
        y = obj.transform.localPosition.y;
        z = obj.transform.localPosition.z;
    }


     /// <summary>
     /// x, y and z are a forward direction, not angles. For example, (0, 0, 1) faces world forward
     /// and (1, 0, 0) turns the object to face +X. A zero vector is skipped because LookRotation
     /// cannot derive a rotation from it.
     /// </summary>
     public static void SetGameObjectRotation(UnityEngine.GameObject obj, float x, float y, float z)
    {
        if(obj == null)
        {
            return;
        }
        if(x == 0.0f && y == 0.0f && z == 0.0f)
        {
            return;
        }
        obj.transform.rotation = Quaternion.LookRotation(new Vector3(x, y, z));
    }

    /// <summary>
    /// Writes local Euler angles in degrees relative to the parent, unlike SetGameObjectRotation,
    /// which sets the world rotation.
    /// </summary>
    public static void SetGameObjectRotationByEuler(UnityEngine.GameObject obj, float x, float y, float z)
    {
        if(obj == null)
        {
            return;
        }
        obj.transform.localEulerAngles = new Vector3(x, y, z);
    }

    /// <summary>
    /// Unity reports Euler angles in 0..360, so a -90 set earlier can read back as 270.
    /// </summary>
    public static void GetGameObjectLocalAngles(UnityEngine.GameObject obj, out float x, out float y, out float z)
    {
        x = 0.0f;
        y = 0.0f;
        z = 0.0f;
        if (obj == null)
        {
            return;
        }
        Vector3 localEulerAngles = obj.transform.localEulerAngles;
        x = localEulerAngles.x;
        y = localEulerAngles.y;
        z = localEulerAngles.z;
    }

    public static void SetGameObjectLocalScale(UnityEngine.GameObject obj, float x, float y, float z)
    {
        if(obj == null)
        {
            return;
        }
        obj.transform.localScale = new Vector3(x, y, z);
    }

    /// <summary>
    /// Hides the object by zeroing its local scale while leaving it active. ShowGameObject restores
    /// the scale to exactly 1, not to any earlier custom scale.
    /// </summary>
    public static void HideGameObject(UnityEngine.GameObject obj)
    {
        if(obj == null)
        {
            return;
        }
        obj.transform.localScale = new Vector3(0, 0, 0);
    }

     public static void ShowGameObject(UnityEngine.GameObject obj)
    {
        if(obj == null)
        {
            return;
        }
        obj.transform.localScale = new Vector3(1, 1, 1);
    }
    /// <summary>
    /// Changes only the height component of sizeDelta and keeps the current width.
    /// </summary>
    public static void SetRectTransformHeight(UnityEngine.GameObject go, float height)
    {
        if(go == null)
        {
            return;
        }
        RectTransform rect = go.GetComponent<RectTransform>();
        if(rect == null)
        {
            return;
        }
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, height);
    }
    public static void SetRectTransformWidth(UnityEngine.GameObject go, float width)
    {
        if(go == null)
        {
            return;
        }
        RectTransform rect = go.GetComponent<RectTransform>();
        if(rect == null)
        {
            return;
        }
        rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
    }
}
