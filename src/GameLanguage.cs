/*
 * Keeps the current language and saves it in PlayerPrefs. Init restores a saved value only if it
 * is 1 or 2, and otherwise falls back to Chinese. SetCurrentLanguage casts and saves any int it is
 * given, without checking it.
 */
using UnityEngine;

public class GameLanguage
{
	private static LanguageType curLanguage = LanguageType.ELanguageChinese;
    private static string KEY_CURRENT_LANGUAGE = "KEY_CURRENT_LANGUAGE";

	public static void Init()
	{
        int langFromPlayerPref = PlayerPrefs.GetInt(KEY_CURRENT_LANGUAGE, -1);
        // GetInt returns -1 when the key has never been saved.
        if (langFromPlayerPref == 2 || langFromPlayerPref == 1)
        {
            curLanguage = (LanguageType)langFromPlayerPref;
            return;
        }

       curLanguage = LanguageType.ELanguageChinese;
    }

    public static LanguageType GetCurrentLanguage()
    {
		return curLanguage;
    }

    public static void SetCurrentLanguage(int lang)
    {
        curLanguage = (LanguageType)lang;
        PlayerPrefs.SetInt(KEY_CURRENT_LANGUAGE, lang);
    }
}
