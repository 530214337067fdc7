/*
 * Sets the sibling Text's font size once in Awake: SizeOfChinese when GameLanguage reports
 * Chinese, and SizeOfEnglish for any other language.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 动态调整字号
/// </summary>
[RequireComponent(typeof(Text))]
[AddComponentMenu("Dynamic Text")]
public class DynamicText : MonoBehaviour {
								
	/// <summary>
	/// 英文字号大小
	/// </summary>
	[Tooltip("记录Text控件英文版字号大小")]
	public int SizeOfEnglish=0;
	/// <summary>
	/// 中文字号大小
	/// </summary>
	[Tooltip("记录Text控件中文版字号大小")]
	public int SizeOfChinese=0;
	/// <summary>
	/// 初始化时判断语言设置
	/// </summary>
	void Awake()
	{			
		// If either size is zero or negative, the Text keeps its own font size.
		if(SizeOfChinese<=0 || SizeOfEnglish<=0){
			return;
		}

		Text ctext=gameObject.GetComponent<Text>();
		LanguageType languageType = GameLanguage.GetCurrentLanguage();
        if (languageType == LanguageType.ELanguageChinese) {
            ctext.fontSize = SizeOfChinese;
        } else {
            ctext.fontSize = SizeOfEnglish;
        }
					
		
		
	}

}
