/// <summary>
/// The two language names: Russian and English.
/// </summary>
public enum LanguageName
{
    Russian,
    English
}
