// Rules of the shared library that need no store: tweet links, Dutch time-ago, colour hex, interface texts.
using System;
using InterfaceText;
using One.App.Common;
using One.App.Common.Data.Models;
using One.App.Common.Extensions;
using Xunit;

namespace One.Tests
{
    /// <summary>
    /// No collection or fixture is used: these rules run without a server or a store.
    /// </summary>
    public class SharedRulesTests
    {
        [Theory]
        [InlineData("https://r.example/a", "https://l.example/a", "https://r.example/a")]
        [InlineData(" ", "https://l.example/a", "https://l.example/a")]
        [InlineData(null, "", "https://twitter.com/ann/status/42")]
        public void Tweet_url_prefers_readable_then_linked_then_the_tweet(string readable, string linked, string expected)
        {
            var tweet = new Tweet { TweetId = "42", LinkReadableUrl = readable, LinkedUrl = linked, Contributor = new Contributor { TwitterUsername = "ann" } };

            Assert.Equal(expected, tweet.GetUrl());
        }

        [Theory]
        [InlineData(1, "1 seconde geleden")]
        [InlineData(50, "50 seconden geleden")]
        [InlineData(65, "1 minuut geleden")]
        [InlineData(59 * 60 + 50, "59 minuten geleden")]
        [InlineData(60 * 60 + 10, "1 uur geleden")]
        [InlineData(24 * 3600 - 10, "23 uren geleden")]
        [InlineData(24 * 3600 + 10, "1 dag geleden")]
        [InlineData(30 * 86400 - 10, "29 dagen geleden")]
        [InlineData(30 * 86400 + 10, "1 maand geleden")]
        [InlineData(365 * 86400 - 10, "12 maanden geleden")]
        [InlineData(365 * 86400 + 10, "1 jaar geleden")]
        [InlineData(730 * 86400 + 10, "2 jaren geleden")]
        public void Time_ago_switches_unit_at_each_boundary(int secondsAgo, string expected)
        {
            Assert.Equal(expected, DateTime.Now.AddSeconds(-secondsAgo).ToTimeAgoString());
        }

        [Theory]
        [InlineData("#00257A", "#00257A")]
        [InlineData("ff0a10", "#FF0A10")]
        public void Color_reads_and_writes_rgb_hex(string hex, string written)
        {
            // The input may come without the leading # or in lower case. The hex written back is
            // always upper case with #.
            Style.Color color = Style.Color.FromRgbHex(hex);

            // Red is hex digits 1-2 of the written string and blue is digits 5-6, both parsed as
            // base 16.
            Assert.Equal(Convert.ToByte(written.Substring(1, 2), 16), color.Red);
            Assert.Equal(Convert.ToByte(written.Substring(5, 2), 16), color.Blue);
            Assert.Equal(written, Style.Color.ToRgbHex(color));
        }

        [Fact]
        public void Interface_texts_load_and_take_the_arguments_their_callers_give()
        {
            string firstRun = string.Format(Texts.FirstRun, "TERMS", "PRIVACY");
            // FirstRun must place its first argument before its second.
            Assert.True(firstRun.IndexOf("TERMS") < firstRun.IndexOf("PRIVACY") && firstRun.Contains("TERMS"));
            Assert.Contains("ann@example.com", string.Format(Texts.LoggedInAs, "ann@example.com"));
            Assert.Contains("7", string.Format(ScreenNames.ContributorDetailScreen, "7"));
            Assert.Contains("t42", string.Format(ScreenNames.TweetDetailScreen, "t42"));
            // These texts are shown without string.Format, so they must not be empty and must
            // contain no { placeholder.
            foreach (string shown in new[] { Texts.LoggedInAsTwitterUser, Texts.LoggedInAsLinkedInUser, Texts.LoggedInAsFacebookUser, Buttons.ShowAll, Titles.Error, Labels.TermsOfUse })
            {
                Assert.False(string.IsNullOrEmpty(shown));
                Assert.DoesNotContain("{", shown);
            }
        }
    }
}
