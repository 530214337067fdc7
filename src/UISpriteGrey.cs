/*
 * Greys a UI subtree by setting matGray on every Image under this object. Clear reverts this by
 * setting the material to null, which makes each Image use its default material.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI置灰
/// </summary>
public class UISpriteGrey : MonoBehaviour
{
    // 置灰材质镜头
    public Material matGray;
    private Image[] images;

    // 执行置灰操作
    public void Change()
    {
        // Images on inactive children are not returned, so they keep their material.
        images = transform.gameObject.GetComponentsInChildren<Image>();
        for (int i = 0; i < images.Length; i++)
            images[i].material = matGray;         
    }

    // 置灰后 清释放
    public void Clear()
    {
        images = transform.gameObject.GetComponentsInChildren<Image>();
        for (int i = 0; i < images.Length; i++)
            images[i].material = null;
    }

    void OnDestory()
    {
        images = null;
    } 
}
