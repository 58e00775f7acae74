/*
 * Loads localized strings on first request and serves them by key. Text calls Init, which fills a
 * static dictionary only once. It picks the Russian resource for Russian, Belarusian or Ukrainian
 * system languages and the English resource otherwise, and it also loads the shared font that
 * labels use.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// Класс выбора языка
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    public static Font FontMain;
    /// <summary>
    /// Язик
    /// </summary>
    public static LanguageName Language = LanguageName.Russian;
    /// <summary>
    /// База локализации.
    /// </summary>
    private static Dictionary<string, string> TextBD;

    /// <summary>
    /// Инициализация  языка по навтройкам системы.
    /// </summary>
    static void Init()
    {
        if (TextBD == null)
        {
            XmlDocument doc = null;

            FontMain = Resources.Load("Localization/fonts/vida") as Font;
            // Language is set here to match the resource that is actually loaded.
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Russian:
                case SystemLanguage.Belarusian:
                case SystemLanguage.Ukrainian:
                    {
                        doc = new XmlDocument();
                        var xmldoc = Resources.Load("Localization/RU") as TextAsset;
                        doc.LoadXml(xmldoc.text);
                        Language = LanguageName.Russian;
                    } break;
                default:
                    {
                        doc = new XmlDocument();
                        var xmldoc = Resources.Load("Localization/ENG") as TextAsset;
                        doc.LoadXml(xmldoc.text);
                        Language = LanguageName.English;
                    } break;

            }

            TextBD = new Dictionary<string, string>();

            foreach (XmlNode e in doc.DocumentElement.ChildNodes)
            {
                // Each child of the root element becomes an entry keyed by its name attribute,
                // with its inner text as the value. A repeated name makes Dictionary.Add throw.
                TextBD.Add(e.Attributes["name"].Value, e.InnerText.ToString());
            }
        }
    }

    /// <summary>
    /// Выдает строку в соответствии с локализацией.
    /// </summary>
    /// <param name="code">Номер строки в базе.</param>
    /// <returns>Строка.</returns>
    public static string Text(string code)
    {
        Init();

        string result;
        if (TextBD.TryGetValue(code, out result))
        {
            return result;
        }
        // An unknown key returns the key followed by " null" instead of failing, so the missing
        // entry stays visible in the UI.
        return code + " null";
    }
}
