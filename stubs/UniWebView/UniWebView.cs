// Stand-in for UniWebView (a browser; plain stand-in, nothing drawn, nothing fetched): records the URL it loads
// (Url, logged as "web <url>"), whether it is shown (Visible) and its frame, and raises OnPageFinished(200) on the second frame after Load.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public delegate void KeyCodeReceivedDelegate(UniWebView webView, int keyCode);
    public delegate bool ShouldCloseDelegate(UniWebView webView);
    public delegate void PageFinishedDelegate(UniWebView webView, int statusCode, string url);
    public delegate void PageErrorReceivedDelegate(UniWebView webView, int errorCode, string errorMessage);
    public delegate void WebContentProcessTerminatedDelegate(UniWebView webView);
    public delegate void MessageReceivedDelegate(UniWebView webView, UniWebViewMessage message);

    // A plain page never raises these five (no keys, close requests, errors, crashes or page messages); OnPageFinished it does.
#pragma warning disable 67
    public event KeyCodeReceivedDelegate OnKeyCodeReceived;
    public event ShouldCloseDelegate OnShouldClose;
    public event PageFinishedDelegate OnPageFinished;
    public event PageErrorReceivedDelegate OnPageErrorReceived;
    public event WebContentProcessTerminatedDelegate OnWebContentProcessTerminated;
    public event MessageReceivedDelegate OnMessageReceived;
#pragma warning restore 67

    // Host-facing: what a user would see of the view.
    public string Url { get; private set; }
    public bool Visible { get; private set; }

    public Color BackgroundColor { get; set; }
    public Rect Frame { get; set; }

    // Settings of a page a plain stand-in never renders.
    public static void SetJavaScriptEnabled(bool enabled) { }
    public static void SetAllowJavaScriptOpenWindow(bool flag) { }
    public static void ClearCookies() { }
    public void SetHorizontalScrollBarEnabled(bool enabled) { }
    public void SetVerticalScrollBarEnabled(bool enabled) { }
    public void UpdateFrame() { }
    public void CleanCache() { }

    public bool Show(bool fade = false)
    {
        Visible = true;
        return true;
    }

    public bool Hide(bool fade = false)
    {
        Visible = false;
        return true;
    }

    public void Load(string url)
    {
        Url = url;
        UnityStandIn.Player.Log("web", url);
        // a page takes a moment: it finishes on the second frame after Load (after the view's own Start ran)
        int frames = 0;
        System.Action finish = null;
        finish = () =>
        {
            if (++frames < 2) return;
            UnityStandIn.Player.Tick -= finish;
            if (this == null || Url != url) return;
            if (OnPageFinished != null) OnPageFinished(this, 200, url);
        };
        UnityStandIn.Player.Tick += finish;
    }
}

public struct UniWebViewMessage
{
    public string Path { get; private set; }
}
