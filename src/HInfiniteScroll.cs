/*
 * Pages a horizontal ScrollRect content across count pages while reusing only three child panels,
 * placing the panel for page n at index n % 3. Init sizes the content and must run before any drag
 * counts. Each drag end steps pageNo by one in the last drag direction, moves the neighbouring
 * panel ahead, asks Lua to render the current panel and tweens the content to that page. Every
 * third page, and after a SetPageNo jump, Lua loadData receives the page number and whether it was
 * a jump. A new move is ignored until the previous tween has finished.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using LuaInterface;
using garnoNor.UI;

public class HInfiniteScroll : MonoBehaviour,IDragHandler,IEndDragHandler
{
    private List<RectTransform> list = new List<RectTransform>();
    private List<float> pos = new List<float>();
    public int pageNo;
    public int count = 100;
    public int pageItemWidth = 1072;
    //是否向后翻页
    public bool is_next = true;

    private bool isFinished = true;
		
    public bool isJump;

    private int contentSize;

    private ScrollRect scroll;
    private bool flag;

    private bool is_init = false;

	private LuaFunction loadData;
	private LuaFunction renderFun;

	TweenAnchoredPosX tweenComp;
	Transform moveObj;
	RectTransform contentRectComp;

    private void Awake()
    {
        moveObj = transform.FindChild("Viewport/Content");

        tweenComp = moveObj.GetComponent<TweenAnchoredPosX>();
    }

    public void Init(int count1, int width, LuaFunction fun1, LuaFunction fun2)
    {
        count = count1;
        pageItemWidth = width;

        for (int i = 0; i < count; i++)
        {
            // Page i sits at x = i * pageItemWidth; width 1072 puts page 2 at 2144, and the
            // content is moved to -pos[i] to show it.
            pos.Add(pageItemWidth * i);
        }

        int size = pageItemWidth * count;

        contentRectComp = moveObj.GetComponent<RectTransform>();
        // The content is as wide as all pages together, and its height is fixed at 465.
        contentRectComp.sizeDelta = new Vector2(size, 465);

        for (int i = 0; i < moveObj.transform.childCount; i++)
        {

            float posX = i * pageItemWidth;

            RectTransform childObj = moveObj.GetChild(i) as RectTransform;

            if (childObj != null)
            {
                // SetPos and OnMove index list by page % 3, so Content needs at least three
                // RectTransform children.
                list.Add(childObj);
            }

            childObj.anchoredPosition = new Vector2(posX, 0);

        }


        if (fun1 != null)
        {
            loadData = fun1;
        }

        if (fun2 != null)
        {
            renderFun = fun2;
        }

        is_init = true;
    }

    public void SetPageNo(int page)
    {
        tweenComp.enabled = false;
        // The jump ends a page move still running, so the next swipe is taken.
        isFinished = true;
        // page is 1-based and must be in 1..count, because pos[page - 1] is read directly.
        int to_pos = page - 1;

        contentRectComp.anchoredPosition = new Vector2(-pos[to_pos], 0);


        if (to_pos == this.pageNo) return;

        is_next = (to_pos > this.pageNo);

        // Steps one page at a time, so SetPos repositions a panel at each step just as a normal
        // swipe would.
        while (pageNo != to_pos)
        {
            SetPos();
        }

        LoadDataFun(true);
    }

    public void OnDrag(PointerEventData data)
    {
        flag = false;
        // Only the direction is recorded here, and the move happens in OnEndDrag. Small or mostly
        // vertical drags leave is_next as it was.
        if (data.delta.normalized.x < -0.3f)
        {
            is_next = true;
        }
        else if (data.delta.normalized.x > 0.7f)
        {
            is_next = false;
        }
    }

    private void LoadDataFun(bool flag = false)
    {

        if (loadData != null)
        {
			isJump = flag;
			loadData.Call(pageNo, flag);
        }
    }

    private void OnMove()
    {
        if (!is_init || !isFinished)
        {
            return;
        }

        // A forward swipe on the last page does nothing. A backward swipe on page 0 still tweens
        // back to page 0, because SetPos clamps.
        if (pageNo + 1 >= count && is_next == true)
        {

            return;
        }

        SetPos();

		// renderFun is called without a null check, so Init must have received a render function.
		renderFun.Call(list[pageNo % 3]);

        // Data is requested on entering pages 1, 4, 7 and so on.
        if (pageNo % 3 == 1)
        {
            LoadDataFun(false);
        }

        // This is set before the tween check, so isFinished returns to true only through
        // OnFinished or SetPageNo.
        isFinished = false;


        if (tweenComp == null)
        {
            return;
        }
        tweenComp.enabled = true;

        float to_pos = pos[pageNo];

        to_pos = -pos[pageNo];

        float from_pos = contentRectComp.anchoredPosition.x;

		tweenComp.from = from_pos;
		tweenComp.to = to_pos;
		tweenComp.duration = 0.8f;

		tweenComp.ResetToBeginning();
		tweenComp.PlayForward();


        // Removing first keeps a single OnFinished listener however many moves are started.
        tweenComp.onFinished.RemoveListener(OnFinished);
        tweenComp.onFinished.AddListener(OnFinished);
    }

    private int nextPageNo;

    private void SetPos()
    {
        // Forward from page 0 sets pageNo to 1 and places panel 2 at 2 * pageItemWidth for page 2.
        // Back from page 3 sets pageNo to 2 and places panel 1 at page 1's slot.
        if (is_next)
        {
            pageNo = Mathf.Min(pageNo + 1, count - 1);
            nextPageNo = pageNo + 1;
        }
        else
        {
            pageNo = Mathf.Max(pageNo - 1, 0);
            nextPageNo = System.Math.Max(pageNo - 1, 0);
        }

        int index = nextPageNo % 3;
        int posn = nextPageNo * pageItemWidth;
        list[index].anchoredPosition = new Vector2(posn, 0);
    }

    private void OnFinished()
    {
        isFinished = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        flag = true;
        OnMove();
    }

    void OnDestroy()
    {
        list.Clear();
        pos.Clear();

        if (loadData != null)
            loadData.Dispose();
        loadData = null;

        if (renderFun != null)
            renderFun.Dispose();
        renderFun = null;
    }
}
