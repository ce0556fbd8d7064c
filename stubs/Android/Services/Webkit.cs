// Stand-in for Android.Webkit (WebView, WebViewClient, WebChromeClient, WebSettings): pages fetched with HttpClient, their inline scripts and javascript: URLs run by Jint.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Services;
using Android.Util;
using Android.Views;
using Jint;
using Jint.Native;
using Jint.Runtime;
using Jint.Runtime.Interop;

namespace Android.Webkit
{
    public class WebSettings
    {
        public bool UseWideViewPort { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; } = true;
        public bool JavaScriptEnabled { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool SupportZoom { get; private set; } = true;

        public void SetSupportZoom(bool support)
        {
            SupportZoom = support;
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public virtual void OnConsoleMessage(string message, int lineNumber, string sourceId)
        {
        }
    }

    public class WebView : View
    {
        private const RegexOptions Html = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private static readonly HttpClient Http = new HttpClient();
        private WebViewClient client = new WebViewClient();
        private WebChromeClient chrome = new WebChromeClient();
        private List<KeyValuePair<string, string>> links = new List<KeyValuePair<string, string>>();
        private Engine engine;
        private int generation;

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        /// <summary>The loaded page's title and its text as the device shows it (links as [text]).</summary>
        public string Title { get; private set; }

        public string PageText { get; private set; }

        public IList<string> LinkTexts
        {
            get { return links.Select(l => l.Key).ToList(); }
        }

        public void SetWebViewClient(WebViewClient webViewClient)
        {
            client = webViewClient ?? new WebViewClient();
        }

        public void SetWebChromeClient(WebChromeClient webChromeClient)
        {
            chrome = webChromeClient ?? new WebChromeClient();
        }

        public void LoadUrl(string url)
        {
            if (url.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
            {
                DeviceHooks.Post(() => RunScript(url.Substring("javascript:".Length), 0, Url ?? string.Empty));
                return;
            }
            int loading = ++generation;
            Url = url;
            DeviceHooks.Post(() =>
            {
                if (loading == generation)
                {
                    client.OnPageStarted(this, url, null);
                }
            });
            DeviceHooks.Background(async () =>
            {
                string finalUrl = url, type = "text/html", body;
                try
                {
                    var uri = new Uri(url);
                    if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                    {
                        throw new HttpRequestException("net::ERR_UNKNOWN_URL_SCHEME");
                    }
                    using (var response = await Http.GetAsync(uri))
                    {
                        finalUrl = response.RequestMessage.RequestUri.ToString();
                        type = response.Content.Headers.ContentType?.MediaType ?? type;
                        body = type.StartsWith("text/") ? await response.Content.ReadAsStringAsync()
                            : string.Format("({0}, {1} bytes)", type, (await response.Content.ReadAsByteArrayAsync()).Length);
                    }
                }
                catch (Exception e) when (e is HttpRequestException || e is UriFormatException || e is TaskCanceledException)
                {
                    // A failed load shows its message as page text and still ends in
                    // OnPageFinished. A real WebView also reports it through
                    // WebViewClient.OnReceivedError, which this stub's client does not have.
                    type = "text/plain";
                    body = "Webpage not available: " + e.Message;
                }
                DeviceHooks.Post(() => Show(loading, finalUrl, type, body));
            });
        }

        /// <summary>The device's `link TEXT`: follows the first link whose text matches (else contains) TEXT.</summary>
        public bool FollowLink(string text)
        {
            text = text.Trim();
            var link = links.FirstOrDefault(l => string.Equals(l.Key, text, StringComparison.OrdinalIgnoreCase));
            if (link.Key == null)
            {
                link = links.FirstOrDefault(l => l.Key.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
            }
            if (link.Key == null || Url == null)
            {
                return false;
            }
            var target = link.Value.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase) ? link.Value : new Uri(new Uri(Url), link.Value).ToString();
            DeviceHooks.Post(() =>
            {
                if (target.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase) || !client.ShouldOverrideUrlLoading(this, target))
                {
                    LoadUrl(target);
                }
            });
            return true;
        }

        public void SaveState(Bundle outState)
        {
            // Only the URL is kept, and RestoreState fetches it again from the network. The real
            // SaveState records the back/forward history and returns it as a WebBackForwardList.
            outState.PutString("WebView.Url", Url);
        }

        public void RestoreState(Bundle inState)
        {
            var url = inState.GetString("WebView.Url");
            if (url != null)
            {
                LoadUrl(url);
            }
        }

        private void Show(int loading, string url, string type, string body)
        {
            if (loading != generation)
            {
                return;
            }
            Url = url;
            engine = null;
            links = new List<KeyValuePair<string, string>>();
            if (type != "text/html")
            {
                Title = null;
                PageText = body;
                client.OnPageFinished(this, url);
                return;
            }
            var title = Regex.Match(body, "<title[^>]*>(.*?)</title>", Html);
            Title = title.Success ? Clean(title.Groups[1].Value) : null;
            var text = Regex.Replace(Regex.Replace(body, "<(head|script|style)\\b.*?</\\1\\s*>", string.Empty, Html), "\\s+", " ");
            text = Regex.Replace(text, "<a\\b([^>]*)>(.*?)</a\\s*>", m =>
            {
                var href = Regex.Match(m.Groups[1].Value, "href\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)'|([^\\s>]+))", Html);
                var linkText = Clean(m.Groups[2].Value);
                if (!href.Success)
                {
                    return linkText;
                }
                links.Add(new KeyValuePair<string, string>(linkText, WebUtility.HtmlDecode(href.Groups[1].Value + href.Groups[2].Value + href.Groups[3].Value)));
                return "[" + linkText + "]";
            }, Html);
            text = Regex.Replace(text, "<br\\s*/?>|</?(p|div|h\\d|li|tr|ul|ol|table|section|article|header|footer)\\b[^>]*>", "\n", Html);
            PageText = string.Join("\n", Regex.Replace(text, "<[^>]*>", string.Empty).Split('\n').Select(Clean).Where(l => l.Length > 0));
            foreach (Match script in Regex.Matches(body, "<script\\b([^>]*)>(.*?)</script\\s*>", Html))
            {
                // Scripts with a src attribute are skipped, where a real WebView fetches and runs
                // them.
                if (!Regex.IsMatch(script.Groups[1].Value, "\\bsrc\\s*=", Html))
                {
                    RunScript(script.Groups[2].Value, body.Take(script.Groups[2].Index).Count(c => c == '\n'), url);
                }
            }
            client.OnPageFinished(this, url);
        }

        private void RunScript(string code, int firstLine, string source)
        {
            if (!Settings.JavaScriptEnabled)
            {
                return;
            }
            if (engine == null)
            {
                var page = new Engine(options => options.TimeoutInterval(TimeSpan.FromSeconds(10)));
                var console = new JsObject(page);
                console.Set("log", new ClrFunction(page, "log", (self, args) =>
                {
                    var line = Regex.Match(page.Advanced.StackTrace, ":(\\d+):\\d+");
                    chrome.OnConsoleMessage(string.Join(" ", args.Select(TypeConverter.ToString)), line.Success ? int.Parse(line.Groups[1].Value) : 0, source);
                    return JsValue.Undefined;
                }));
                page.SetValue("console", console);
                // Scripts see only window and console, with no document or DOM as a real WebView
                // has.
                page.Execute("var window = this;");
                engine = page;
            }
            try
            {
                engine.Execute(new string('\n', firstLine) + code, source);
            }
            catch (JavaScriptException e)
            {
                chrome.OnConsoleMessage("Uncaught " + e.Error, e.Location.Start.Line, source);
            }
            catch (Exception e) when (e is JintException || e is Acornima.ParseErrorException)
            {
                chrome.OnConsoleMessage("Uncaught " + e.Message, 0, source);
            }
        }

        private static string Clean(string html)
        {
            return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", string.Empty)), "\\s+", " ").Trim();
        }
    }
}
