/// <summary>
/// Язык локализации.
/// </summary>
public enum LanguageName
{
    Russian,
    English
}
