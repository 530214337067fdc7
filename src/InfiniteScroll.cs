/*
 * Recycles a small pool of child objects under a ScrollRect's content to show a long list of
 * equally sized lines, placing each child at its line's offset and asking a Lua callback to fill
 * it. Awake sizes the pool from the viewport. Init must come first, since only it stores the
 * callback and registers the scroll listener; Init, Refresh and Jump then rebuild the pool with
 * SetPageObjects and position it with LayoutReset or LayoutUpdate. Scrolling runs through
 * onScrollValueChanged, which moves one child from one end of the pool to the other for each line
 * crossed. A child's line is never stored but recomputed from its anchored position, so positions
 * and the shared _lastLineIdx must stay consistent.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

[RequireComponent(typeof(ScrollRect))]
[RequireComponent(typeof(RectTransform))]
public class InfiniteScroll : MonoBehaviour
{
    private ScrollRect _scrollRect;
    private RectTransform _content;
    private RectTransform _selfRectTransform;

    private Vector3 _initContentPos;

    /// <summary>
    /// Length of one line along the scroll axis; cellSize + spacing is the step used for every
    /// position and index conversion in this class.
    /// </summary>
    public float cellSize = 100;
    public float spacing = 10;
    /// <summary>
    /// True scrolls vertically with lines stacked downward at negative y; false scrolls
    /// horizontally with lines at positive x.
    /// </summary>
    public bool rowLayout = true;

    private LuaFunction _lineSetCbFunc;

    /// <summary>
    /// First line covered by the pool: LayoutReset puts child i at line i + this value, and
    /// scrolling keeps it equal to the line at the viewport's leading edge.
    /// </summary>
    private int _lastLineIdx;
    /// <summary>
    /// Last valid line index, maxLineNum - 1, so -1 for an empty list.
    /// </summary>
    private int _maxLineIdx;
    /// <summary>
    /// Pool size: whole lines that fit in the viewport plus two spares, so a partly visible line at
    /// each end stays covered.
    /// </summary>
    private int _pageNumInScreen;
    /// <summary>
    /// Exact, fractional number of lines the viewport shows; used to clamp the content offset so
    /// the view never scrolls past the last line.
    /// </summary>
    private float _pageNumInView;

    /// <summary>
    /// Set by Init, Refresh and Jump; the next Update clears it and calls the callback for every
    /// active child.
    /// </summary>
    private bool needUpdate = false;

    void Awake()
    {
        _scrollRect = gameObject.GetComponent<ScrollRect>();
        _selfRectTransform = gameObject.GetComponent<RectTransform>();

        _content = _scrollRect.content;

        // The first child is the template that SetPageObjects clones and that each layout copies
        // position and scale from, so without it the component disables itself.
        if (_content.childCount <= 0)
        {
            Debug.LogError("page number cannot less than 0");
            enabled = false;
            return;
        }
        

        if (rowLayout)
        {
            // Example: height 500, cellSize 100, spacing 10 gives 500 / 110 = 4.55, rounded up to
            // 5, plus 2, so 7 pooled children, while _pageNumInView keeps 4.55.
            _pageNumInScreen = Mathf.FloorToInt(Mathf.Ceil(_selfRectTransform.sizeDelta.y / (cellSize + spacing))) + 2;
            _pageNumInView = _selfRectTransform.sizeDelta.y / (cellSize + spacing);
        }
        else
        {
            _pageNumInScreen = Mathf.FloorToInt(Mathf.Ceil(_selfRectTransform.sizeDelta.x / (cellSize + spacing))) + 2;
            _pageNumInView = _selfRectTransform.sizeDelta.x / (cellSize + spacing);
        }
    }

    public void Init(int initLineIdx, int maxLineNum, LuaFunction lineSetCbFunc)
    {
        // initLineIdx must be below maxLineNum, except that maxLineNum 0 is accepted and gives an
        // empty list with _maxLineIdx -1.
        if (initLineIdx < 0 || lineSetCbFunc == null || (initLineIdx >= maxLineNum && maxLineNum != 0))
        {
            Debug.LogError("invalid arg " + initLineIdx + " " + maxLineNum);
            return;
        }

        _lineSetCbFunc = lineSetCbFunc;
        _maxLineIdx = maxLineNum - 1;
        _lastLineIdx = Mathf.Max(Mathf.Min(initLineIdx, _maxLineIdx - _pageNumInScreen + 1), 0);

        InitEvent();
        // SetPageObjects must run before LayoutReset, which positions whichever children exist
        // after the pool is resized.
        SetPageObjects();
        LayoutReset(initLineIdx);

        needUpdate = true;
    }

    public void Refresh(int maxLineNum)
    {
        _maxLineIdx = maxLineNum - 1;
        SetPageObjects();
        // Unlike Jump, keeps the current offset and child positions, only shifting the pool back
        // if it would run past the new end.
        LayoutUpdate();

        needUpdate = true;
    }

    public void Jump(int jumpLineIdx, int maxLineNum)
    {
        _maxLineIdx = maxLineNum - 1;
        // Same clamp as Init, but without argument checks or re-registering the listener.
        _lastLineIdx = Mathf.Max(Mathf.Min(jumpLineIdx, _maxLineIdx - _pageNumInScreen + 1), 0);
        SetPageObjects();
        LayoutReset(jumpLineIdx);

        needUpdate = true;
    }

    public void Fini()
    {
        _lineSetCbFunc = null;
        _lastLineIdx = 0;
        _maxLineIdx = 0;
    }

    private void CallLineSetCbFuncAll()
    {
        for (var i = 0; i < _content.childCount; ++i)
        {
            var child = _content.GetChild(i).gameObject;

            if (!child.activeSelf)
            {
                continue;
            }

            var rectTransform = child.GetComponent<RectTransform>();

            if (rectTransform == null)
            {
                Debug.LogError("page object should have rect transform");
                continue;
            }

            int lineIdx = getObjLineIdxOffset(rectTransform);
            // A child beyond the last line means positions and _maxLineIdx disagree; the loop
            // stops there, leaving later children unfilled.
            if (lineIdx > _maxLineIdx)
            {
                Debug.LogError("infinite scroll wrong " + lineIdx + " " + _maxLineIdx);
                return;
            }

            if (_lineSetCbFunc != null)
            {
                _lineSetCbFunc.Call(rectTransform, getObjLineIdxOffset(rectTransform));
            }
        }
    }

    public void Update()
    {
        if(needUpdate)
        {
            needUpdate = false;
            _scrollRect.enabled = true;
            CallLineSetCbFuncAll();
        }
    }

    private void InitEvent()
    {
        // Removing every listener first keeps repeated Init calls from registering
        // onScrollValueChanged more than once; it also drops any other listener on this
        // ScrollRect.
        _scrollRect.onValueChanged.RemoveAllListeners();
        _scrollRect.onValueChanged.AddListener(onScrollValueChanged);
    }

    private void LayoutReset(int targetLineIdx)
    {
        // Clamps with the fractional view size so the viewport's far edge lands on the content's
        // end: 20 lines, step 110 and 4.55 lines in view turn target 18 into 19 - 4.55 + 1 =
        // 15.45, an offset of 1700, and 1700 + 500 = 2200 is the content length.
        float beginLineIdx = Mathf.Max(Mathf.Min((float)targetLineIdx, _maxLineIdx - _pageNumInView + 1), 0);
        if (rowLayout)
        {
            // Content spans all lines; row content moves up (positive y) to scroll down, column
            // content moves left (negative x).
            _content.sizeDelta = new Vector2(_content.sizeDelta.x, (cellSize + spacing) * (_maxLineIdx + 1));
            _content.anchoredPosition3D = new Vector3(_content.anchoredPosition3D.x, beginLineIdx * (cellSize + spacing), _content.anchoredPosition3D.z);
        }
        else
        {
            _content.sizeDelta = new Vector2((cellSize + spacing) * (_maxLineIdx + 1), _content.sizeDelta.y);
            _content.anchoredPosition3D = new Vector3(-beginLineIdx * (cellSize + spacing), _content.anchoredPosition3D.y, _content.anchoredPosition3D.z);
        }

        // Child 0's off-axis position and scale are copied to every child so clones line up with
        // the template.
        var rectTransformConstraintIdx0 = _content.GetChild(0).GetComponent<RectTransform>();
        var posX = rectTransformConstraintIdx0.anchoredPosition3D.x;
        var posY = rectTransformConstraintIdx0.anchoredPosition3D.y;
        var posZ = rectTransformConstraintIdx0.anchoredPosition3D.z;
        if (rowLayout)
        {
            for (var i = 0; i < _content.childCount; ++i)
            {
                var pageRctTrans = _content.GetChild(i).GetComponent<RectTransform>();
                pageRctTrans.anchoredPosition3D = new Vector3(posX, -(i + _lastLineIdx) * (cellSize + spacing), posZ);
                pageRctTrans.localScale = new Vector3(rectTransformConstraintIdx0.localScale.x, rectTransformConstraintIdx0.localScale.y, rectTransformConstraintIdx0.localScale.z);
            }
        }
        else
        {
            for (var i = 0; i < _content.childCount; ++i)
            {
                var pageRctTrans = _content.GetChild(i).GetComponent<RectTransform>();
                pageRctTrans.anchoredPosition3D = new Vector3((i + _lastLineIdx) * (cellSize + spacing), posY, posZ);
                pageRctTrans.localScale = new Vector3(rectTransformConstraintIdx0.localScale.x, rectTransformConstraintIdx0.localScale.y, rectTransformConstraintIdx0.localScale.z);
            }
        }
    }

    private void LayoutUpdate()
    {
        if (rowLayout)
        {
            _content.sizeDelta = new Vector2(_content.sizeDelta.x, (cellSize + spacing) * (_maxLineIdx + 1));
        }
        else
        {
            _content.sizeDelta = new Vector2((cellSize + spacing) * (_maxLineIdx + 1), _content.sizeDelta.y);
        }

        var rtChild0 = _content.GetChild(0).GetComponent<RectTransform>();
        int lineIdx = getObjLineIdxOffset(rtChild0);
        int deltaNum = Mathf.Max(_content.childCount - (_maxLineIdx - lineIdx + 1), 0);
        // An empty list keeps only the hidden template, so no shift is applied.
        if (_maxLineIdx <= -1)
        {
            deltaNum = 0;
        }
        var posX = rtChild0.anchoredPosition3D.x;
        var posZ = rtChild0.anchoredPosition3D.z;
        var posY = rtChild0.anchoredPosition3D.y;
        if (rowLayout)
        {
            for (var i = 0; i < _content.childCount; ++i)
            {
                var pageRctTrans = _content.GetChild(i).GetComponent<RectTransform>();
                // Children are re-laid consecutively from child 0's shifted position, which also
                // places clones just added by SetPageObjects.
                pageRctTrans.anchoredPosition3D = new Vector3(posX, (-i + deltaNum) * (cellSize + spacing) + posY, posZ);
                pageRctTrans.localScale = new Vector3(rtChild0.localScale.x, rtChild0.localScale.y, rtChild0.localScale.z);
            }
        }
        else
        {
            for (var i = 0; i < _content.childCount; ++i)
            {
                var pageRctTrans = _content.GetChild(i).GetComponent<RectTransform>();
                pageRctTrans.anchoredPosition3D = new Vector3((i - deltaNum) * (cellSize + spacing) + posX, posY, posZ);
                pageRctTrans.localScale = new Vector3(rtChild0.localScale.x, rtChild0.localScale.y, rtChild0.localScale.z);
            }
        }
    }
    private void SetPageObjects()
    {
        // Pool size is the line count capped at the screen-based pool size, and 0 for an empty
        // list.
        int constraintPageCount = Mathf.Max(Mathf.Min(_maxLineIdx + 1, _pageNumInScreen), 0);
        var firstChild = _content.GetChild(0).gameObject;
        int childCount = _content.childCount;

        if (childCount > constraintPageCount)
        {
            // Shrinking walks from the end and never destroys child 0, the template.
            for (var i = childCount - 1; i >= 0; --i)
            {
                var child = _content.GetChild(i).gameObject;
                if (i >= constraintPageCount && i != 0)
                {
                    // Destroy takes effect at the end of the frame, so detaching first keeps
                    // childCount and GetChild from seeing the dying children in the layout that
                    // follows.
                    child.transform.SetParent(null);
                    Destroy(child);
                }
                else
                {
                    child.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 1; i < childCount; ++i)
            {
                var go = _content.GetChild(i).gameObject;
                go.SetActive(true);
            }

            for (int i = childCount; i < constraintPageCount; ++i)
            {
                // Clones of the template are appended; their positions are set by the layout step
                // that runs next.
                var go = Instantiate(firstChild);
                go.transform.SetParent(_content);
                go.transform.SetAsLastSibling();
                go.SetActive(true);
            }
        }

        if(constraintPageCount > 0)
        {
            firstChild.SetActive(true);
        }
        else
        {
            firstChild.SetActive(false);
        }

        if (constraintPageCount <= 0)
        {
            var rt = firstChild.GetComponent<RectTransform>();
            if (rowLayout)
            {
                rt.anchoredPosition3D = new Vector3(rt.anchoredPosition3D.x, 0, rt.anchoredPosition3D.z);
            }
            else
            {
                rt.anchoredPosition3D = new Vector3(0, rt.anchoredPosition3D.y, rt.anchoredPosition3D.z);
            }
        }
    }

    private void Move2Tail()
    {
        // Recycles the child that scrolled off the leading edge to the slot one line past the last
        // child, then reports its new line to the callback.
        var movedChild = _content.GetChild(0).GetComponent<RectTransform>();
        var lastChild = _content.GetChild(_content.childCount - 1).GetComponent<RectTransform>();

        if (rowLayout)
        {
            // Moves only if the new slot is a real line: with 20 lines and step 110, a last child
            // at -2090 would go to -2200, whose magnitude is not below 2200, so nothing moves.
            if (Mathf.Abs(lastChild.anchoredPosition.y - cellSize - spacing) < (_maxLineIdx + 1) * (cellSize + spacing))
            {
                movedChild.anchoredPosition = new Vector2(lastChild.anchoredPosition.x, lastChild.anchoredPosition.y - cellSize - spacing);

                movedChild.SetAsLastSibling();
                _lineSetCbFunc.Call(movedChild, getObjLineIdxOffset(movedChild));
            }
        }
        else
        {
            if (Mathf.Abs(lastChild.anchoredPosition.x + cellSize + spacing) < (_maxLineIdx + 1) * (cellSize + spacing))
            {
                movedChild.anchoredPosition = new Vector2(lastChild.anchoredPosition.x + cellSize + spacing, lastChild.anchoredPosition.y);

                movedChild.SetAsLastSibling();
                _lineSetCbFunc.Call(movedChild, getObjLineIdxOffset(movedChild));
            }
        }
    }

    private void Move2Head()
    {
        // Opposite of Move2Tail: the last child goes one line before the first child, if that line
        // exists.
        var movedChild = _content.GetChild(0).GetComponent<RectTransform>();
        var lastChild = _content.GetChild(_content.childCount - 1).GetComponent<RectTransform>();


        if (rowLayout)
        {
            float deltaY = movedChild.anchoredPosition.y + cellSize + spacing;
            // A line exists before the first child when it sits at least one step from the start
            // (y + step at most 0, or x - step at least 0); the 0.01 margin absorbs float error.
            if (deltaY < 0.01f)
            {
                lastChild.anchoredPosition = new Vector2(movedChild.anchoredPosition.x, movedChild.anchoredPosition.y + cellSize + spacing);

                lastChild.SetAsFirstSibling();
                _lineSetCbFunc.Call(lastChild, getObjLineIdxOffset(lastChild));
            }
        }
        else
        {
            float deltaX = movedChild.anchoredPosition.x - cellSize - spacing;
            if (deltaX > -0.01f)
            {
                lastChild.anchoredPosition = new Vector2(movedChild.anchoredPosition.x - cellSize - spacing, movedChild.anchoredPosition.y);

                lastChild.SetAsFirstSibling();
                _lineSetCbFunc.Call(lastChild, getObjLineIdxOffset(lastChild));
            }
        }
    }

    private int getCurScrollLineIdx()
    {
        if (rowLayout)
        {
            return Mathf.FloorToInt(Mathf.Abs(_content.anchoredPosition.y / (cellSize + spacing)));
        }
        else
        {
            return Mathf.FloorToInt(Mathf.Abs(_content.anchoredPosition.x / (cellSize + spacing)));
        }
    }

    private int getObjLineIdxOffset(RectTransform rectTransform)
    {
        if (rowLayout)
        {
            return Mathf.FloorToInt(System.Math.Abs(rectTransform.anchoredPosition.y) / (cellSize + spacing));
        }
        else
        {
            return Mathf.FloorToInt(System.Math.Abs(rectTransform.anchoredPosition.x) / (cellSize + spacing));
        }
    }

    private void UpdateRectItem(int curLineIdx)
    {
        if (curLineIdx < 0 || curLineIdx == _lastLineIdx)
        {
            return;
        }

        // Each call moves at most one child; once the leading line would leave too few lines for
        // the whole pool (above 13 for 20 lines and 7 children) the pool already covers the end
        // and nothing moves.
        if (curLineIdx > _maxLineIdx - _content.childCount + 1)
        {
            return;
        }


        var firstChild = _content.GetChild(0).GetComponent<RectTransform>();
        var lastChild = _content.GetChild(_content.childCount - 1).GetComponent<RectTransform>();

        if (curLineIdx > _lastLineIdx)
        {
            Move2Tail();
        }
        else
        {
            Move2Head();
        }


        // Early returns above leave _lastLineIdx unchanged.
        _lastLineIdx = curLineIdx;
    }

    private void onScrollValueChanged(Vector2 vec2)
    {
        int curLineIdx = getCurScrollLineIdx();
        if (curLineIdx == _lastLineIdx)
        {
            return;
        }
        if (rowLayout)
        {
            if (vec2.y > 1 && _lastLineIdx == 0)
            {
                return;
            }
        }
        else
        {
            if (vec2.x < 0 && _lastLineIdx == 0)
            {
                return;
            }
        }

        // krem is +1 or -1; walking each line between the old and new index lets a fast scroll
        // recycle one child per line, so going from 3 to 6 calls UpdateRectItem with 4, 5 and 6.
        var krem = (int)Mathf.Sign(curLineIdx - _lastLineIdx);

        for (var i = _lastLineIdx; i != curLineIdx; i += krem)
        {
            UpdateRectItem(i + krem);
        }
    }
}
