using System;
using UnityEngine;

/// <summary>
/// Читает настройки обучения: уровни с обучением (Resources/TutorialConfig, по имени уровня в строке).
/// </summary>
public static class TutorialConfigParser
{
    private static string[] _levels = new string[0];

    public static void Parse()
    {
        var config = Resources.Load("TutorialConfig") as TextAsset;
        if (config != null)
        {
            _levels = config.text.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    public static bool NeedShowTutorial(string levelName)
    {
        return Array.IndexOf(_levels, levelName) >= 0;
    }
}
