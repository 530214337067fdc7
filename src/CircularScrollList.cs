/*
 * Works as a vertical picker. The children of goList are stacked in a grid column, the user drags
 * that column through a goTouch child, and the item nearest goTouch's height is then snapped into
 * place over five frames. Each child's first child is pushed left along a circle of the given
 * radius according to its vertical distance from goTouch, so the items bend around an arc, and the
 * nearest item is enlarged. Awake collects the items and the scroll limits that the drag handlers
 * wired in Start depend on. The registered callback gets the index after a snap changes the
 * selection, and on each valid SetSelectedIndex or MoveSelectedIndex call.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[AddComponentMenu("CircularScrollList")]
public class CircularScrollList : MonoBehaviour
{
    public delegate void OnValueChanged(int index);

	[Tooltip ("content子节点对应圆周半径")]
    public int radius;

	[Tooltip ("content子节点最右边位置时goRoot的x坐标")]
    public int rightX;

	[Tooltip ("被选中对象的放大倍数")]
    public float scale = 1.0f;

    /// <summary>
    /// Holds the first child of each goList child; these are the transforms that get moved along
    /// the arc and scaled.
    /// </summary>
    Transform[] goRoots;
    RectTransform goListRectTransform;
    /// <summary>
    /// Clamp range for goList's anchored y. It is symmetric around zero and is set in InitGoList.
    /// </summary>
    float goListMinY;
    float goListMaxY;
    float lastGoListY;
    /// <summary>
    /// World y of goTouch. Distances to it decide the arc offset, the nearest item and the snap
    /// distance.
    /// </summary>
    float goTouchY;
    GameObject goSelect;
    /// <summary>
    /// Set once in Awake from radius.
    /// </summary>
    float radiusSquare;
    float pageHeight;
    Coroutine coSliding;
    /// <summary>
    /// Index last reported as selected. StartSliding raises the callback only when the snapped
    /// index differs from it.
    /// </summary>
    int lastSelectedRootIndex;
    OnValueChanged onValueChanged;
	bool isDraging = false;

    void Awake()
    {
        radiusSquare = radius * radius;
        goSelect = gameObject.transform.FindChild("goSelect").gameObject;
        Transform tfGoList = gameObject.transform.FindChild("goList");
        InitGoList(tfGoList.gameObject);

        int childCount = tfGoList.transform.childCount;
        goRoots = new Transform[childCount];
        for (int i = 0; i < childCount; i++)
        {
            goRoots[i] = tfGoList.GetChild(i).GetChild(0);
        }

        lastSelectedRootIndex = 0;
    }

    void Start()
    {
        InitEventTrigger();
    }

    void Update()
    {
        // hasChanged on the first root acts as a dirty flag. Unity sets it when that transform
        // moves, including through its parents. Any such move re-runs the arc layout and, when no
        // drag is in progress, re-enlarges the nearest item. Clearing the flag makes unchanged
        // frames do nothing.
        if (goRoots[0].hasChanged)
        {
            UpdateRootPosition();
            if (!isDraging)
            {
                int nearestIndex = GetNearestRoot();
                UpdateRootScale(nearestIndex);
            }

            goRoots[0].hasChanged = false;
        }
    }

    void InitGoList(GameObject goList)
    {
        goListRectTransform = goList.GetComponent<RectTransform>();
        int childCount = goListRectTransform.transform.childCount;
        GridLayoutGroup gridLayout = goList.GetComponent<GridLayoutGroup>();
        // Vertical spacing is forced to zero so each row is exactly cellSize.y high, which the
        // pageHeight arithmetic relies on.
        gridLayout.spacing = new Vector2(gridLayout.spacing.x, 0);
        pageHeight = gridLayout.cellSize.y;
        goListRectTransform.sizeDelta = new Vector2(goListRectTransform.sizeDelta.x, childCount * pageHeight);
        // Example: 4 children at pageHeight 100 give goListMaxY (2 - 0.5) * 100 = 150; 5 children
        // give 2 * 100 = 200. Either way the range spans (count - 1) page heights.
        if (childCount % 2 == 0)
        {
            goListMaxY = (float)(childCount / 2 - 0.5) * pageHeight;
        }
        else
        {
            goListMaxY = childCount / 2 * pageHeight;
        }

        goListMinY = -goListMaxY;
    }

    void InitEventTrigger()
    {
        Transform tfTouch = gameObject.transform.FindChild("goTouch");
        goTouchY = tfTouch.transform.position.y;
        EventTrigger eventTrigger = tfTouch.GetComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.Drag;
        entry.callback.AddListener((data) => { OnDrag(data as PointerEventData); });
        eventTrigger.triggers.Add(entry);

        entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.BeginDrag;
        entry.callback.AddListener((data) => { OnBeginDrag(data as PointerEventData); });
        eventTrigger.triggers.Add(entry);

        entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.EndDrag;
        entry.callback.AddListener((data) => { OnEndDrag(data as PointerEventData); });
        eventTrigger.triggers.Add(entry);
    }


    int GetNearestRoot()
    {
        int minIndexRoot = 0;
        float minDeltaY = float.MaxValue;
        // Linear scan by absolute y distance; on ties the lower index wins.
        for (int i = 0; i < goRoots.Length; i++)
        {
            float deltaY = Mathf.Abs(goRoots[i].position.y - goTouchY);
            if (deltaY < minDeltaY)
            {
                minIndexRoot = i;
                minDeltaY = deltaY;
            }
        }

        return minIndexRoot;
    }

    void OnDrag(PointerEventData data)
    {
        // The pointer delta since the last event is added straight to goList's anchored y.
        float deltaY = data.position.y - lastGoListY;
        lastGoListY = data.position.y;
        OnMoved(deltaY);
    }

    void OnBeginDrag(PointerEventData data)
    {
        lastGoListY = data.position.y;
        goSelect.SetActive(false);
        // A new drag interrupts any snap in progress. All items return to normal scale, and the
        // selection marker stays hidden until the next snap finishes.
        if (coSliding != null)
        {
            StopCoroutine(coSliding);
            coSliding = null;
        }

        UpdateRootScale();

		isDraging = true;
    }

    void OnEndDrag(PointerEventData data)
    {
        int nearestRootIndex = GetNearestRoot();
        // The world-space distance is scaled by the same factor of 100 used in UpdateRootPosition.
        // The slide then moves by the negated offset, which brings the nearest item toward
        // goTouch's height.
        float deltaY = (goRoots[nearestRootIndex].position.y - goTouchY) * 100;
        coSliding = StartCoroutine(StartSliding(-deltaY));

		isDraging = false;
    }

    void OnMoved(float deltaY)
    {
        float currentY = goListRectTransform.anchoredPosition.y;
        // The resulting y is clamped rather than the delta, so drags and slides stop at the ends
        // of the list.
        float constrainedDeltaY = Mathf.Clamp(currentY + deltaY, goListMinY, goListMaxY);
        goListRectTransform.anchoredPosition = new Vector2(goListRectTransform.anchoredPosition.x, constrainedDeltaY);
    }

    IEnumerator StartSliding(float deltaY)
    {
        // Moves one fifth of the distance each frame for five frames. Clamping in OnMoved can cut
        // the slide short near the ends.
        for (int i = 0; i < 5; i++)
        {
            OnMoved(deltaY / 5);
            yield return new WaitForEndOfFrame();
        }

        // Only after the last step is the marker shown, the callback raised if the nearest index
        // changed, and that item enlarged.
        goSelect.SetActive(true);
        coSliding = null;
        int nearestRootIndex = GetNearestRoot();
        if (nearestRootIndex != lastSelectedRootIndex && onValueChanged != null)
        {
            onValueChanged(nearestRootIndex);
        }
        lastSelectedRootIndex = nearestRootIndex;

        UpdateRootScale(nearestRootIndex);
    }

    void UpdateRootPosition()
    {
        for (int i = 0; i < goRoots.Length; i++)
        {
            // Example with radius 300 and rightX 0: an item 180 units from goTouch gets deltaX 300
            // - sqrt(90000 - 32400) = 60, so it sits at x -60. At distance 0 it sits at rightX.
            // Items at or beyond the radius keep their last x.
            float deltaY = (goRoots[i].position.y - goTouchY) * 100;
            float deltaYSquare = deltaY * deltaY;
            if (radiusSquare <= deltaYSquare)
                continue;
            
            float deltaX = radius - Mathf.Sqrt(radiusSquare - deltaYSquare);
            goRoots[i].localPosition = new Vector3(rightX - deltaX, 0, 0);
        }
    }

    /// <summary>
    /// Resets every item to scale 1, then enlarges the given one. The default of -1 only resets.
    /// </summary>
    void UpdateRootScale(int scaleRootIndex = -1)
    {
        for (int i = 0; i < goRoots.Length; i++)
        {
            goRoots[i].localScale = Vector3.one;
        }

        if (scaleRootIndex >= 0)
        {
            goRoots[scaleRootIndex].localScale = new Vector3(scale, scale, scale);
        }
    }

    public void SetSelectedIndex(int index)
    {
        if (index < 0 || index >= goRoots.Length)
        {
            Debug.LogErrorFormat("Invalid Selected Index {0}", index);
            return;
        }

        lastSelectedRootIndex = index;
        // Moves from the current position to the one that puts index at the centre.
        float deltaY = goListMaxY - index * pageHeight + goListRectTransform.anchoredPosition.y;
        // Index i rests at y i * pageHeight - goListMaxY. Example: 5 items, pageHeight 100, list
        // at y 0, index 1: deltaY is 200 - 100 + 0 = 100, so the list moves to -100.
        OnMoved(-deltaY);

        // Raised even when index equals the current selection, unlike the snap path.
        if (onValueChanged != null)
        {
            onValueChanged(index);
        }
    }

    public void MoveSelectedIndex(int index)
    {
        if (index < 0 || index >= goRoots.Length)
        {
            Debug.LogErrorFormat("Move Selected Index {0}", index);
            return;
        }

        // A step of n items moves y by n * pageHeight, which matches SetSelectedIndex's layout
        // only while the list rests on lastSelectedRootIndex. Example: going from 1 to 3 at
        // pageHeight 100 raises y by 200.
        int moveStep = index - lastSelectedRootIndex;
        lastSelectedRootIndex = index;

        float deltaY = moveStep * pageHeight;
        OnMoved(deltaY);
        if (onValueChanged != null)
        {
            onValueChanged(index);
        }
    }

    /// <summary>
    /// Replaces any earlier callback; passing null stops notifications.
    /// </summary>
    public void SetOnValueChanged(OnValueChanged callback)
    {
        onValueChanged = callback;
    }
}
