/// <summary>
/// The stored values GameLanguage.Init accepts.
/// </summary>
public enum LanguageType
{
    ELanguageChinese = 1,
    ELanguageEnglish = 2,
}
