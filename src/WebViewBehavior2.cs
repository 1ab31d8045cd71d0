using Kogarasi.WebView;

/// <summary>
/// The exit page's web view: a second WebViewBehavior on the same object as the more-games one, added
/// after it so that GetComponent&lt;WebViewBehavior&gt; finds the more-games view.
/// </summary>
public class WebViewBehavior2 : WebViewBehavior
{
}
