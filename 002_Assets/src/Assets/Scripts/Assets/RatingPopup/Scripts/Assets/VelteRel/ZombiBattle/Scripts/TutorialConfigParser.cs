/// <summary>
/// Читает настройки обучения.
/// </summary>
public static class TutorialConfigParser
{
    public static void Parse()
    {
    }
}
