/*
 * Finds a window by type among all loaded objects, inactive ones included, or builds it on the
 * spot as an inactive object with a UIPanel; it then assigns the argument, which runs the window's
 * ReadParameter, and activates the window. A private list holds shown windows in the order they
 * were last shown, so HideCurrent hides the latest that is still active. HideWindow and
 * HideAllWindows reach only active windows, since FindObjectsOfType skips inactive objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Открывает окна: находит окно в сцене (или создаёт, как из префаба), передаёт ему аргумент и показывает.
/// </summary>
public static class WindowsManager
{
    public enum WindowOrder
    {
        SecondLevel = 1
    }

    private static readonly List<NGUIWindow> _shown = new List<NGUIWindow>();

    public static void ShowWindow<T>(IParameter arg) where T : NGUIWindow
    {
        Show(Find<T>(), arg);
    }

    public static void ShowWindow<T>(IParameter arg, int group) where T : NGUIWindow
    {
        var window = Find<T>();
        // The group number becomes the panel's sortingOrder; a found window must already carry a
        // UIPanel.
        window.GetComponent<UIPanel>().sortingOrder = group;
        Show(window, arg);
    }

    public static void ShowWindow<T>(IParameter arg, WindowOrder order) where T : NGUIWindow
    {
        ShowWindow<T>(arg, (int)order);
    }

    public static void HideWindow<T>() where T : NGUIWindow
    {
        foreach (var window in Object.FindObjectsOfType<T>())
        {
            window.Hide();
        }
    }

    public static void HideAllWindows()
    {
        foreach (var window in Object.FindObjectsOfType<NGUIWindow>())
        {
            window.Hide();
        }
    }

    public static void HideCurrent()
    {
        // Drops destroyed windows and ones hidden by other means before the last is picked.
        _shown.RemoveAll(w => !w || !w.gameObject.activeSelf);
        if (_shown.Count > 0)
        {
            _shown[_shown.Count - 1].Hide();
        }
    }

    private static T Find<T>() where T : NGUIWindow
    {
        var window = Resources.FindObjectsOfTypeAll(typeof(T)).OfType<T>().FirstOrDefault();
        if (!window)
        {
            var go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            go.AddComponent<UIPanel>();
            window = go.AddComponent<T>();
        }
        return window;
    }

    private static void Show(NGUIWindow window, IParameter arg)
    {
        if (window is UiWindow)
        {
            // A result window is on screen while it reads its argument: its animations run as coroutines.
            window.Show();
        }
        window.Parameter = arg;
        // Remove followed by Add moves a window shown again to the end, so it is never listed
        // twice.
        _shown.Remove(window);
        _shown.Add(window);
        window.Show();
    }
}
