/*
 * Rewrites link markup into coloured rich text and records each link found, then hands the first
 * recorded link to Lua when the text is clicked. HrefTextTransform first replaces each href tag
 * with its display text, then wraps coordinate pairs. It appends one LinkData per match, in that
 * order, to a list the caller owns. HrefTextControl keeps that list, applies the result to its
 * Text and exposes the links by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System.Text.RegularExpressions;

using UnityEngine.EventSystems;
using UnityEngine.Events;
using garnoNor.UI;

using LuaInterface;

/// <summary>
/// 超链接文本解析工具类 超链接标记 如下所示
/// <href=warcraft:cid>秦始皇兵马俑</href> 其中warcraft是超链接类型,cid是类型参数, 秦始皇兵马俑是显示的内容
/// <href=scene:1:2>76,131</href>超链接类型scene 参数值1 参数值2  显示的内容76,131
/// </summary>
public class HrefTextTransform
{
	// 坐标解析正则式
	private static readonly Regex Regex4Pos = new Regex(@"[\(|（]{0,1}(\d{1,4})[,| |，|, |、]{1,4}(\d{1,4})[\)|）]{0,1}", RegexOptions.Singleline);

	// 超链接解析正则式
	private static readonly Regex Regex4Href = new Regex(@"<href=(.*?):(.*?)>(.*?)</href>", RegexOptions.Singleline);

	public static string Transform(string inputStr, List<LinkData> hrefList)
	{
		// Null or empty input is returned unchanged and leaves hrefList as it was.
		if (string.IsNullOrEmpty(inputStr))
			return inputStr;

		hrefList.Clear();
		// Positions are parsed on the href output, so numbers in a link's display text match too.
		// <href=scene:1:2>76,131</href> yields a scene entry and then a pos entry for 76 and 131.
		string str = ParseHref(inputStr, hrefList);
		return ParsePos(str, hrefList);
	}

	private static string ParseHref(string inputStr, List<LinkData> hrefList)
	{
		MatchCollection matchs = Regex4Href.Matches(inputStr);
		if (matchs.Count <= 0)
			return inputStr;

		int offset = 0;
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < matchs.Count; ++i)
		{
			Match match = matchs[i];
			if (match.Index > offset)
			{
				// Copies the plain text between the previous match and this one.
				sb.Append(inputStr.Substring(offset, match.Index - offset));
			}
			offset = match.Index + match.Length;

			GroupCollection gc = match.Groups;
			// Group 1 is the link type up to the first colon, group 2 is everything up to '>', and
			// group 3 is the display text; for scene:1:2 that gives scene and 1:2.
			string str = gc[3].ToString();
			// Text that already carries a colour tag is kept as is; any other text is shown in
			// green.
			if (str.IndexOf("<color") >= 0)
				sb.Append(str);
			else
				sb.AppendFormat("<color=#53D454FF>{0}</color>", str);

			LinkData linkData = new LinkData();
			linkData.linkType = gc[1].ToString();
			linkData.linkArg1 = gc[2].ToString();
			// linkArg2 holds the display text, not a second parameter.
			linkData.linkArg2 = str;
			hrefList.Add(linkData);
		}

		if (offset < inputStr.Length)
			sb.Append(inputStr.Substring(offset));

		return sb.ToString();
	}

	private static string ParsePos(string inputStr, List<LinkData> hrefList)
	{
		MatchCollection matchs = Regex4Pos.Matches(inputStr);
		if (matchs.Count <= 0)
			return inputStr;

		int offset = 0;
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < matchs.Count; ++i)
		{
			Match match = matchs[i];
			if (match.Index > offset)
			{
				sb.Append(inputStr.Substring(offset, match.Index - offset));
			}
			offset = match.Index + match.Length;

			GroupCollection gc = match.Groups;
			// Each pair of 1-4 digit numbers, with optional ASCII or full-width brackets, is
			// rewritten as (x, y) in green.
			sb.AppendFormat("<color=#53D454FF>({0}, {1})</color>", gc[1], gc[2]);

			LinkData linkData = new LinkData();
			linkData.linkType = "pos";
			linkData.linkArg1 = gc[1].ToString();
			linkData.linkArg2 = gc[2].ToString();
			hrefList.Add(linkData);
		}

		if (offset < inputStr.Length)
			sb.Append(inputStr.Substring(offset));

		return sb.ToString();
	}
}

/// <summary>
/// 超链接文本解析 + 超链接文本点击响应
/// </summary>

[RequireComponent(typeof(Text))]
[DisallowMultipleComponent]
[AddComponentMenu("Href Text Control")]
public class HrefTextControl : MonoBehaviour, IPointerClickHandler
{
    private LuaFunction onClick;
    public void SetOnClickHandle (LuaFunction func){
		onClick = func;
	}

	private List<LinkData> hrefList = new List<LinkData>();

    private Text textComp;
    public void SetHrefText(string inputStr)
	{
       
		string str = HrefTextTransform.Transform(inputStr, hrefList);
		if (str != null)
        {
			if (textComp == null)
			{
				// The Text is fetched on first use and switched to rich text so the colour tags
				// render.
				textComp = gameObject.GetComponent<Text>();
				textComp.supportRichText = true;
			}
			textComp.text = str;
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (onClick != null)
		{
			// Only the first link is passed to Lua, wherever the click lands; with no links,
			// nothing is called.
			foreach (LinkData link in hrefList)
			{
				onClick.Call (link.linkType, link.linkArg1, link.linkArg2);
				return;
			}
		}
	}
	public int  GetHrefLinkNum(){
		return hrefList.Count;
	}
	/// <summary>
	/// Returns type, first argument and display text. An index out of range gives an array of three
	/// nulls.
	/// </summary>
	public string[] GetHrefLink(int index){
		string[] array = new string[3];
		int i=0;
		foreach (LinkData link in hrefList)
		{
			if(i==index){
				array[0] = link.linkType;
				array[1] = link.linkArg1;
				array[2] = link.linkArg2;
				return array;
			}
			i++;
		}
		return array;
	}
}
