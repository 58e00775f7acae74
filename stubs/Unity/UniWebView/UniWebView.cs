// Stand-in for UniWebView: keeps the url, insets and whether it is shown; nothing is drawn, and a load completes at once.
using UnityEngine;

public enum UniWebViewTransitionEdge
{
    None
}

public struct UniWebViewEdgeInsets
{
    public int top;
    public int left;
    public int bottom;
    public int right;

    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }
}

public class UniWebViewHelper
{
    public static int screenHeight
    {
        get { return Screen.height; }
    }
}

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);

    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

    public event LoadCompleteDelegate OnLoadComplete;

    public event WebViewShouldCloseDelegate OnWebViewShouldClose;

    public string url { get; set; }

    public UniWebViewEdgeInsets insets { get; set; }

    public bool isShown { get; private set; }

    public void Load()
    {
        if (OnLoadComplete != null)
        {
            OnLoadComplete(this, true, null);
        }
    }

    /// <summary>
    /// useEffect, edge and duration are ignored and isShown changes at once, whereas UniWebView can
    /// animate the view in over duration seconds.
    /// </summary>
    public void Show(bool useEffect = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f)
    {
        isShown = true;
    }

    public void Hide(bool useEffect = false, UniWebViewTransitionEdge edge = UniWebViewTransitionEdge.None, float duration = 0.4f)
    {
        isShown = false;
    }
}
