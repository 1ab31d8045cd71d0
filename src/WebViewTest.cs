/*
 * Sets up two hidden web views on mobile, one for a more-games page and one for an exit page, each
 * wired to a callback that reacts to page loads. Each callback reads the text between the first
 * and second '=' of the URL being loaded and treats it as a command: close the view, quit, rate
 * the app, or open a store page by package id. The callbacks reach the views through the static
 * mee, which Start sets, so Start must run before any callback fires.
 */
using Kogarasi.WebView;
using UnityEngine;

internal class WebViewCallbackTest2 : IWebViewCallback
{
    public void onLoadStart(string url)
    {
        // For a URL ending in "?go=rateit", s[1] is "rateit". A URL with no '=' leaves opt empty,
        // and no branch acts.
        string[] s = url.Split('=');
        string opt = string.Empty;
        if (s.Length > 1)
        {
            opt = s[1];
        }

        if (opt == "yes")
        {
            // The length check skips an empty or one-character exit link and goes straight to
            // quitting.
            if (LoadXML.exitGame.Length > 1)
                Application.OpenURL(LoadXML.exitGame);

            WebViewTest.mee.quietme();
        }
        else if (opt == "no")
        {
            WebViewTest.mee.webview2.SetVisibility(false);
            WebViewTest.ismoreGamesShowing = false;
        }
        else if (opt == "rateit")
        {
            WebViewTest.mee.webview2.SetVisibility(false);
            WebViewTest.ismoreGamesShowing = false;
            Application.OpenURL("market://details?id=" + gameConfigs.APP_ID);
        }
        else if (opt.Length > 8)
        {
            Application.OpenURL("market://details?id=" + opt);
        }
    }

    public void onLoadFinish(string url)
    {
    }

    public void onLoadFail(string url)
    {
    }
}

/// <summary>
/// Handles page loads in the more-games web view, reading the choice from the text after the first
/// '=' in the URL.
/// </summary>
internal class WebViewCallbackTest : IWebViewCallback
{
    public void onLoadStart(string url)
    {
        string[] s = url.Split('=');
        string opt = string.Empty;
        if (s.Length > 1)
        {
            opt = s[1];
        }

        // "no" closes the more-games page; a package id opens that game's store page.
        if (opt == "no")
        {
            WebViewTest.mee.webview.SetVisibility(false);
            WebViewTest.ismoreGamesShowing = false;
        }
        else if (opt.Length > 8)
        {
            Application.OpenURL("market://details?id=" + opt);
        }
    }

    public void onLoadFinish(string url)
    {
    }

    public void onLoadFail(string url)
    {
    }
}

public class WebViewTest : MonoBehaviour
{
    public static WebViewTest mee = null;

    private WebViewCallbackTest m_callback;

    private WebViewCallbackTest2 m_callback2;

    public WebViewBehavior webview;

    public WebViewBehavior2 webview2;

    public static bool ismoreGamesShowing;

    // Use this for initialization
    public void Start()
    {
        mee = this;
        if (LoadXML.ForMobile)
        {
            m_callback = new WebViewCallbackTest();
            m_callback2 = new WebViewCallbackTest2();

            // GetComponent looks only on this GameObject, and a missing view is skipped without
            // error.
            webview = GetComponent<WebViewBehavior>();
            if (webview != null)
            {
                webview.LoadURL(LoadXML.moregameLinkNormal);
                // The page loads while hidden, so it is ready when myStart or myStart2 shows it.
                webview.SetVisibility(false);
                webview.setCallback(m_callback);
            }

            webview2 = GetComponent<WebViewBehavior2>();
            if (webview2 != null)
            {
                webview2.LoadURL(LoadXML.moregamelinkExit);
                webview2.SetVisibility(false);
                webview2.setCallback(m_callback2);
            }
        }
    }

    /// <summary>
    /// Shows the more-games view and marks it as showing; it does nothing if that view was not
    /// found.
    /// </summary>
    public void myStart()
    {
        if (webview != null)
        {
            webview.SetVisibility(true);
            webview.setCallback(m_callback);
            ismoreGamesShowing = true;
        }
    }

    public void hidWebView()
    {
        ismoreGamesShowing = false;
        // Both views must have been found in Start before this runs.
        webview.SetVisibility(false);
        webview2.SetVisibility(false);
        ismoreGamesShowing = false;
    }

    public void myStart2()
    {
        if (webview2 != null)
        {
            webview2.SetVisibility(true);
            webview2.setCallback(m_callback2);
            ismoreGamesShowing = true;
        }
    }

    public void quietme()
    {
        Application.Quit();
    }
}
