/*
 * Each time it is enabled, sets this object's Canvas and all child Renderers to the nearest
 * ancestor Canvas's sortingOrder plus relativeValue. If no ancestor has a Canvas, nothing changes.
 */
using UnityEngine;

public class DynamicSortingOrder : MonoBehaviour
{

    public int relativeValue;

    void OnEnable()
    {
        ResetSortingOrder();
    }

    private void ResetSortingOrder()
    {
        int parentOrder = GetParentSortingOrder();
        // A negative ancestor order is treated as no ancestor Canvas, since -1 is the not-found
        // result. For example, parent order 10 with relativeValue 2 gives 12.
        if (parentOrder < 0)
        {
            return;
        }
        parentOrder += relativeValue;
        // set it for canvas
        Canvas canvas = GetComponent<Canvas>();
        if (canvas != null)
        {
            canvas.sortingOrder = parentOrder;
        }
        // set it for Renderers
        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        if (renderers == null)
        {
            return;
        }
        for (int iter = 0; iter < renderers.Length; ++iter)
        {
            Renderer render = renderers[iter];
            render.sortingOrder = parentOrder;
        }
    }

    private int GetParentSortingOrder()
    {
        for (Transform trans = this.transform.parent; trans != null; trans = trans.parent)
        {
            Canvas parentCanvas = trans.GetComponent<Canvas>();
            if (parentCanvas != null)
            {
                return parentCanvas.sortingOrder;
            }
        }
        return -1;
    }
}
