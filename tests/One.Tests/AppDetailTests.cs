// Job 14 of the Android app on the device stand-in: the tweet detail.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace One.Tests
{
    [Collection("App")]
    public sealed class AppDetailTests : IDisposable
    {
        private readonly ApiServerFixture server;
        private readonly AppPhone phone;

        public AppDetailTests(ApiServerFixture server)
        {
            this.server = server;
            this.phone = new AppPhone(server);
        }

        public void Dispose()
        {
            phone.Dispose();
        }

        [Fact]
        public void DetailStepsThroughItsListShowsTheArticleHandsLinksOnDownloadsAPdfAndSlidesItsHeader()
        {
            // The concatenations below assume Url ends with a slash.
            var url = server.Server.Url;
            phone.Start();
            phone.Guest();

            // Item 3 of the grid opens the detail pager on page 3.
            var screen = phone.Run("item fragment_tweets_gridview 3", "back");

            Assert.Contains("activity_tweet_detail_pager ViewPager page 3/", screen);
            Assert.Contains("tweet_detail_contributor_name TextView \"Anna de Vries\"", screen);
            Assert.Contains("tweet_detail_time TextView \"1 uur geleden\"", screen);
            Assert.Contains("tweet_detail_status TextView \"Wachtlijsten in de ggz lopen weer op. «zorg»\"", screen);
            // The web view first loads the readable variant of the article.
            Assert.Contains("tweet_detail_webview WebView url=" + url + "articles/wachtlijsten-ggz/readable", screen);
            // Paging to 4 and then back to 2 shows that the pager steps both ways.
            Assert.Contains("\"Hypotheekrente omlaag,", phone.Run("page 4"));
            screen = phone.Run("page 2");
            Assert.Contains("\"AI leest mee met de radioloog.", screen);
            Assert.Contains("url=" + url + "articles/ai-in-de-zorg \"", phone.Run("menu action_show_original"));
            Assert.Contains("url=" + url + "articles/ai-in-de-zorg/readable", phone.Run("menu action_show_readable"));
            // The trailing newline makes the match exact, so a longer URL would not pass.
            Assert.Contains("to another app: android.intent.action.VIEW " + url + "articles/ai-in-de-zorg\n", phone.Run("menu action_open_link"));
            Assert.Contains("to another app: android.intent.action.VIEW https://twitter.com/carlabakker_ex/status/1003", phone.Run("menu action_open_tweet"));
            Assert.Contains("to another app: android.intent.action.SEND type=text/plain", phone.Run("menu action_share"));
            // A swipe of -100 moves the header by -100 px. Swiping 100 back leaves it with no
            // moved annotation, which the newline right after LinearLayout checks.
            Assert.Contains("tweet_detail_header LinearLayout [moved -100 px]", phone.Run("swipe tweet_detail_webview -100"));
            Assert.Contains("tweet_detail_header LinearLayout\n", phone.Run("swipe tweet_detail_webview 100"));

            // The PDF link asks for confirmation first, and only the confirming dialog answer
            // hands the downloaded file on.
            Assert.Contains("-- dialog \"PDF-bestand openen\"", phone.Run("page 5", "link Download de publicatie (PDF)"));
            var pdf = Regex.Match(phone.Run("dialog Ja"), "chooser \"PDF-bestand openen\" for android.intent.action.VIEW file://(\\S+jaarverslag.pdf) type=application/pdf");
            Assert.True(pdf.Success);
            // The file at the handed-over path begins with %PDF, so it holds PDF content rather
            // than an error page.
            Assert.StartsWith("%PDF", File.ReadAllText(pdf.Groups[1].Value));
        }
    }
}
