/*
 * Text that displays a transformed version of its text and forwards clicks to a Lua function set
 * by Init. Each time vertices are marked dirty, HrefTextTransform rebuilds the output text and is
 * handed the link list that clicks read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using LuaInterface;

public class LinkText : Text , IPointerClickHandler
{
    private LuaFunction clickFun = null;
    private readonly List<LinkData> m_HrefInfos = new List<LinkData>();
    private string m_OutputText;

    public void Init(LuaFunction function1)
    {
        clickFun = function1;
    }

    public override void SetVerticesDirty()
    {
        base.SetVerticesDirty();

        // Fix Rebuild Error
        m_OutputText = GetOutputText();
    }

    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        string originTxt = m_Text;
        // The swap lets the base class lay out the transformed string while the text property
        // still returns the original.
        m_Text = m_OutputText;

        base.OnPopulateMesh(toFill);

        m_Text = originTxt;
    }

    protected string GetOutputText()
    {
        // 解析html
        return HrefTextTransform.Transform(text, m_HrefInfos);
    }

    /// <summary>
    /// Handle the specified event.
    /// </summary>

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {

        if (m_HrefInfos.Count < 1)
        {
            return;
        }

        // Only the first recorded link is reported, whatever part of the text was clicked.
        var data = m_HrefInfos[0];

        clickFun.Call(data.linkArg1, data.linkArg2);
    }

}
