/*
 * Turns WebView navigation callbacks into .NET events. PageStarted and PageFinished fire after the
 * base handlers have run. Links ending in .pdf raise OpenPdf and are not loaded, and every other
 * link is loaded in the same WebView.
 */
using Android.Content;
using Android.Graphics;
using Android.Webkit;
using System;

namespace One.App.Android.UI
{
    internal class OneWebViewClient : WebViewClient
    {
        public event EventHandler<OpenPdfEventArgs> OpenPdf;
        public event EventHandler PageFinished;
        public event EventHandler PageStarted;

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            OnPageFinished();
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            OnPageStarted();
        }

        /// <summary>
        /// Both branches return true, so the WebView never navigates by itself. The suffix test
        /// ignores case, so "doc.PDF" raises OpenPdf, but "doc.pdf?x=1" is loaded as a page.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if (url.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
            {
                OnOpenPdf(url);
                return true;
            }
            view.LoadUrl(url);
            return true;
        }

        protected virtual void OnOpenPdf(string url)
        {
            if (OpenPdf != null)
            {
                OpenPdf(this, new OpenPdfEventArgs { Url = url });
            }
        }

        protected virtual void OnPageFinished()
        {
            if (PageFinished != null)
            {
                PageFinished(this, EventArgs.Empty);
            }
        }

        protected virtual void OnPageStarted()
        {
            if (PageStarted != null)
            {
                PageStarted(this, EventArgs.Empty);
            }
        }

        internal class OpenPdfEventArgs : EventArgs
        {
            public string Url { get; set; }
        }
    }
}
