/*
 * Extension method that puts a GameObject and all its descendants, inactive ones included, on one
 * layer.
 */
using UnityEngine;

public static class UnityExtension
{
    public static void SetLayer(this GameObject go, int layer)
    {
        go.layer = layer;
        Transform[] transforms = go.transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < transforms.Length; ++i)
        {
            transforms[i].gameObject.layer = layer;
        }
    }
}
