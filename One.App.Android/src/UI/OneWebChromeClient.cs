/*
 * Relays a WebView's JavaScript console output as a .NET event: the latest message text is stored
 * in JsConsoleMessage before JsConsoleLog fires, so handlers read it from the sender.
 */
using Android.Content;
using Android.Webkit;
using System;

namespace One.App.Android.UI
{
    internal class OneWebChromeClient : WebChromeClient
    {
        public event EventHandler JsConsoleLog;
        public string JsConsoleMessage { get; private set; }

        public override void OnConsoleMessage(string message, int lineNumber, string sourceId)
        {
            base.OnConsoleMessage(message, lineNumber, sourceId);
            JsConsoleMessage = message;
            if (JsConsoleLog != null)
            {
                JsConsoleLog(this, EventArgs.Empty);
            }
        }
    }
}
