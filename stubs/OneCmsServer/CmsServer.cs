// Stand-in for the CMS web service and its web sign-in (a server that can't be had here): the JSON API under api/,
// the Twitter and LinkedIn sign-in pages under auth/, terms, privacy, article pages, a PDF and photos, on 127.0.0.1.
// Seed accounts: e-mail tester@example.com with password geheim123; Facebook access token fb-test-token;
// Twitter @one_tester and LinkedIn "One Tester" (auth/Twitter, auth/LinkedIn, link "Authorize").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using One.Cms.Api.Models;

namespace OneCmsServer
{
    /// <summary>
    /// Serves a JSON API, sign-in pages, articles and images, all from one CmsStore, doing each
    /// request's data work inside store.Run. Callers are identified by a Basic header that carries
    /// a user id and one of that user's device tokens; without one, a caller sees the default
    /// categories and no favorites. Tweets, contributors and categories are copied through JSON and
    /// then shaped for the caller, so the stored records are never changed. Relative links are made
    /// absolute on the address the request used. Start maps every route, starts the host and
    /// returns a handle whose Dispose stops it.
    /// </summary>
    public static class CmsServer
    {
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { PropertyNamingPolicy = null, PropertyNameCaseInsensitive = true };

        /// <summary>Starts the server on url (port 0 picks a free one) with its state in dataFile, seeded when missing.</summary>
        public static CmsServerHandle Start(string url, string dataFile)
        {
            var store = new CmsStore(dataFile);
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions
            {
                ApplicationName = typeof(CmsServer).Assembly.GetName().Name,
                ContentRootPath = AppContext.BaseDirectory
            });
            builder.Logging.ClearProviders().AddConsole().SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls(url);
            var app = builder.Build();
            Map(app, store);
            app.StartAsync().GetAwaiter().GetResult();
            var handle = new CmsServerHandle(app, store, app.Urls.First().TrimEnd('/') + "/");
            store.Print("CMS stand-in data file: " + store.Path + " (edit it to change tweets; delete it to start again from seed.json)");
            return handle;
        }

        private static void Map(WebApplication app, CmsStore store)
        {
            app.MapGet("/api/Categories", (HttpContext c) => store.Run(d => Ok(CategoriesOf(d, Caller(c, d)))));
            app.MapPost("/api/Categories", async (HttpContext c) =>
            {
                var subscriptions = await Body<List<SubscribedCategory>>(c);
                return store.Run(d =>
                {
                    var user = Caller(c, d);
                    if (user == null) return Results.Unauthorized();
                    if (subscriptions == null) return Results.BadRequest();
                    user.Subscriptions = subscriptions.Where(s => d.Categories.Any(x => x.CategoryId == s.CategoryId))
                        .OrderBy(s => s.Order).ToList();
                    store.Save();
                    return Ok(CategoriesOf(d, user));
                });
            });
            app.MapGet("/api/Contributors", (HttpContext c) => store.Run(d =>
            {
                var user = Caller(c, d);
                return Ok(d.Contributors.Select(x =>
                {
                    var contributor = Copy(x);
                    contributor.PhotoUrl = Absolute(c, contributor.PhotoUrl);
                    contributor.Tweets = Newest(d.Tweets.Where(t => t.AuthorId == x.ContributorId), c, user);
                    return contributor;
                }).ToList());
            }));
            app.MapGet("/api/Tweets", (HttpContext c) =>
            {
                var ids = new List<int>();
                foreach (var value in c.Request.Query["categoryIds"])
                {
                    if (!int.TryParse(value, out var id)) return Results.BadRequest();
                    ids.Add(id);
                }

                return store.Run(d => Ok(Newest(d.Tweets.Where(t => ids.Count == 0 || (t.CategoryIds ?? new List<int>()).Any(ids.Contains)), c, Caller(c, d))));
            });
            app.MapGet("/api/Featured", (HttpContext c) => store.Run(d => Ok(Newest(d.Tweets.Where(t => t.IsFeatured), c, Caller(c, d)))));
            app.MapGet("/api/Favorites", (HttpContext c) => store.Run(d =>
            {
                var user = Caller(c, d);
                return user == null ? Results.Unauthorized() : Ok(Newest(d.Tweets.Where(t => user.FavoriteTweetIds.Contains(t.TweetId)), c, user));
            }));
            foreach (var add in new[] { true, false })
            {
                app.MapMethods("/api/Favorite", new[] { add ? "POST" : "DELETE" }, async (HttpContext c) =>
                {
                    var favorite = await Body<FavoriteTweet>(c);
                    return store.Run(d =>
                    {
                        var user = Caller(c, d);
                        if (user == null) return Results.Unauthorized();
                        var tweet = d.Tweets.FirstOrDefault(t => t.TweetId == favorite?.TweetId);
                        if (tweet == null) return Results.NotFound();
                        user.FavoriteTweetIds.Remove(tweet.TweetId);
                        if (add) user.FavoriteTweetIds.Add(tweet.TweetId);
                        store.Save();
                        return Ok(Out(tweet, c, user));
                    });
                });
            }

            app.MapGet("/api/Deleted", () => store.Run(d => Ok(d.DeletedTweetIds.ToList())));
            MapAccounts(app, store);
            MapPages(app, store);
        }

        private static void MapAccounts(WebApplication app, CmsStore store)
        {
            Post<EmailLogin>(app, store, "LoginWithEmail", (c, d, login) =>
            {
                var user = d.Users.FirstOrDefault(u => SameEmail(u, login.Email) && u.PasswordHash != null);
                return user != null && Account.Hash(user.Salt, login.Password ?? string.Empty) == user.PasswordHash
                    ? Ok(user.NewLogin()) : Results.Unauthorized();
            });
            Post<FacebookLogin>(app, store, "LoginwithFacebook", (c, d, login) =>
            {
                var user = d.Users.FirstOrDefault(u => u.FacebookAccessToken != null && u.FacebookAccessToken == login.AccessToken);
                return user == null ? Results.Unauthorized() : Ok(user.NewLogin());
            });
            Post<EmailRegister>(app, store, "RegisterWithEmail", (c, d, register) =>
            {
                if (string.IsNullOrWhiteSpace(register.Email) || !register.Email.Contains('@') || string.IsNullOrEmpty(register.Password)) return Results.BadRequest();
                if (d.Users.Any(u => SameEmail(u, register.Email))) return Results.Conflict();
                var user = new Account
                {
                    UserId = d.Users.Select(u => u.UserId).DefaultIfEmpty(0).Max() + 1,
                    Email = register.Email.Trim(),
                    Firstname = register.Firstname,
                    Lastname = register.Lastname
                };
                user.SetPassword(register.Password);
                d.Users.Add(user);
                store.Print("Registered user " + user.UserId + ": " + user.Email);
                return Ok(user.NewLogin());
            });
            Post<ForgotPassword>(app, store, "ForgotPassword", (c, d, forgot) =>
            {
                var user = d.Users.FirstOrDefault(u => SameEmail(u, forgot.Email));
                if (user == null) return Results.NotFound();
                user.ResetCode = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
                store.LastResetCode = user.ResetCode;
                store.Print("Mail to " + user.Email + ": your password reset code is " + user.ResetCode);
                return Ok("A reset code was sent to " + user.Email);
            });
            Post<ResetPassword>(app, store, "ResetPassword", (c, d, reset) =>
            {
                var user = d.Users.FirstOrDefault(u => SameEmail(u, reset.Email));
                if (user?.ResetCode == null || user.ResetCode != reset.Code?.Trim() || string.IsNullOrEmpty(reset.Password)) return Results.BadRequest();
                user.ResetCode = null;
                user.SetPassword(reset.Password);
                return Ok(user.NewLogin());
            });
            foreach (var platform in new[] { "GoogleDeviceRegistrationId", "IosDevicePushToken" })
            {
                Post<DevicePushToken>(app, store, platform, (c, d, push) =>
                {
                    var user = Caller(c, d);
                    if (user == null) return Results.Unauthorized();
                    if (string.IsNullOrWhiteSpace(push.PushToken)) return Results.BadRequest();
                    user.PushTokens.RemoveAll(p => p.Platform == platform && p.DeviceToken == push.DeviceToken);
                    user.PushTokens.Add(new PushRegistration { Platform = platform, DeviceToken = push.DeviceToken, PushToken = push.PushToken });
                    store.Print(platform + " of user " + user.UserId + ": " + push.PushToken);
                    return Ok("OK");
                });
            }
        }

        private static void MapPages(WebApplication app, CmsStore store)
        {
            app.MapGet("/terms", () => Page("Gebruiksvoorwaarden", Pages.P("Deze voorwaarden gelden voor het gebruik van de app en de berichten van onze experts.")
                + Pages.P("De berichten zijn bedoeld als informatie en vormen geen advies.")));
            app.MapGet("/privacy", () => Page("Privacybeleid", Pages.P("Wij bewaren alleen uw e-mailadres, uw gekozen categorieën en favorieten.")
                + Pages.P("Uw gegevens worden niet met derden gedeeld.")));
            app.MapGet("/articles/{name}", (HttpContext c, string name) => Article(c, store, name, false));
            app.MapGet("/articles/{name}/readable", (HttpContext c, string name) => Article(c, store, name, true));
            app.MapGet("/images/{name}", (string name) => store.Run(d =>
                d.Contributors.Any(x => x.PhotoUrl == "images/" + name) || d.Tweets.Any(t => t.LinkImageUrl == "images/" + name)
                    ? Results.Bytes(Pages.Png, "image/png") : Results.NotFound()));
            foreach (var provider in new[] { "Twitter", "LinkedIn" })
            {
                app.MapGet("/auth/" + provider, (HttpContext c) => store.Run(d =>
                {
                    var account = d.Users.FirstOrDefault(u => (provider == "Twitter" ? u.TwitterName : u.LinkedInName) != null);
                    var callback = Base(c) + "auth/" + provider + "Callback?result=";
                    return Page(provider + " (stand-in)", Pages.P("Sign in to One as " + (provider == "Twitter" ? "@" + account?.TwitterName : account?.LinkedInName) + "?")
                        + Pages.A(callback + "OK", "Authorize") + Pages.A(callback + "Cancel", "Cancel"));
                }));
                app.MapGet("/auth/" + provider + "Callback", (HttpContext c) => store.Run(d =>
                {
                    var account = c.Request.Query["result"] == "OK" ? d.Users.FirstOrDefault(u => (provider == "Twitter" ? u.TwitterName : u.LinkedInName) != null) : null;
                    var login = account?.NewLogin();
                    if (login != null) store.Save();
                    var script = "var status = \"" + (login != null ? "OK" : "Cancel") + "\"; var userId = " + (login?.UserId ?? 0)
                        + "; var deviceToken = \"" + login?.DeviceToken + "\";";
                    return Page(provider, Pages.P(login != null ? "Signed in, user " + login.UserId + "." : "Sign-in cancelled."), script);
                }));
            }
        }

        private static IResult Article(HttpContext c, CmsStore store, string name, bool readable)
        {
            var pdf = !readable && name.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase);
            var slug = pdf ? name.Substring(0, name.Length - 4) : name;
            return store.Run(d =>
            {
                var article = d.Articles.FirstOrDefault(a => a.Slug == slug);
                if (article == null || (readable && !article.Readable) || (pdf && !article.Pdf)) return Results.NotFound();
                if (pdf) return Results.Bytes(Pages.Pdf(article.Title, article.Text), "application/pdf");
                return Page(article.Title, (readable ? Pages.P("Leesbare versie") : string.Empty) + Pages.P(article.Text)
                    + (article.Pdf ? Pages.A(Base(c) + "articles/" + slug + ".pdf", "Download de publicatie (PDF)") : string.Empty));
            });
        }

        private static void Post<T>(WebApplication app, CmsStore store, string name, Func<HttpContext, CmsData, T, IResult> handle) where T : class
        {
            app.MapPost("/api/Accounts/" + name, async (HttpContext c) =>
            {
                var body = await Body<T>(c);
                return body == null ? Results.BadRequest() : store.Run(d =>
                {
                    var result = handle(c, d, body);
                    if (!(result is IStatusCodeHttpResult s && s.StatusCode >= 400)) store.Save();
                    return result;
                });
            });
        }

        private static async Task<T> Body<T>(HttpContext c) where T : class
        {
            try
            {
                return await JsonSerializer.DeserializeAsync<T>(c.Request.Body, Json);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static IResult Ok(object value)
        {
            return Results.Json(value, Json);
        }

        private static IResult Page(string title, string body, string script = null)
        {
            return Results.Content(Pages.Html(title, body, script), "text/html; charset=utf-8");
        }

        private static bool SameEmail(Account user, string email)
        {
            return user.Email != null && string.Equals(user.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The user of the Basic header base64(userId:deviceToken), or null.</summary>
        private static Account Caller(HttpContext c, CmsData d)
        {
            string header = c.Request.Headers.Authorization;
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return null;
            try
            {
                var pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())).Split(':', 2);
                return pair.Length == 2 && int.TryParse(pair[0], out var id)
                    ? d.Users.FirstOrDefault(u => u.UserId == id && u.DeviceTokens.Contains(pair[1])) : null;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>Every category, marked and ordered by the caller's subscriptions (the defaults for a guest).</summary>
        private static List<Category> CategoriesOf(CmsData d, Account user)
        {
            var subscriptions = user?.Subscriptions ?? d.Categories.Where(x => x.IsDefault).OrderBy(x => x.Order)
                .Select((x, i) => new SubscribedCategory { CategoryId = x.CategoryId, Order = i }).ToList();
            return d.Categories.Select(x =>
            {
                var category = Copy(x);
                var subscription = subscriptions.FirstOrDefault(s => s.CategoryId == x.CategoryId);
                category.IsUserCategory = subscription != null;
                category.Order = subscription?.Order ?? 0;
                return category;
            }).ToList();
        }

        private static List<Tweet> Newest(IEnumerable<StoredTweet> tweets, HttpContext c, Account user)
        {
            return tweets.OrderByDescending(t => t.CreationDate).Select(t => Out(t, c, user)).ToList();
        }

        /// <summary>The tweet as the caller sees it: IsFavorite for them, links absolute on the address they used.</summary>
        private static Tweet Out(StoredTweet stored, HttpContext c, Account user)
        {
            var tweet = Copy<Tweet>(stored);
            tweet.IsFavorite = user != null && user.FavoriteTweetIds.Contains(tweet.TweetId);
            tweet.AuthorContributorId = tweet.AuthorId;
            tweet.CategoryIds ??= new List<int>();
            tweet.HashTags ??= new List<string>();
            tweet.LinkUrl = Absolute(c, tweet.LinkUrl);
            tweet.LinkReadableUrl = Absolute(c, tweet.LinkReadableUrl);
            tweet.LinkImageUrl = Absolute(c, tweet.LinkImageUrl);
            if (tweet.LinkUrl != null && string.IsNullOrEmpty(tweet.LinkDomain)) tweet.LinkDomain = new Uri(tweet.LinkUrl).Host;
            return tweet;
        }

        private static string Base(HttpContext c)
        {
            return c.Request.Scheme + "://" + c.Request.Host + c.Request.PathBase + "/";
        }

        private static string Absolute(HttpContext c, string url)
        {
            return string.IsNullOrWhiteSpace(url) || url.Contains("://") ? url : Base(c) + url.TrimStart('/');
        }

        private static T Copy<T>(T value)
        {
            return JsonSerializer.Deserialize<T>(JsonSerializer.SerializeToUtf8Bytes(value, Json), Json);
        }
    }

    /// <summary>A running server; Dispose stops it.</summary>
    public sealed class CmsServerHandle : IDisposable
    {
        private readonly WebApplication app;
        private readonly CmsStore store;

        internal CmsServerHandle(WebApplication app, CmsStore store, string url)
        {
            this.app = app;
            this.store = store;
            Url = url;
        }

        /// <summary>Each line the server prints (reset codes, push tokens, registrations).</summary>
        public event Action<string> Printed
        {
            add { store.Printed += value; }
            remove { store.Printed -= value; }
        }

        public string DataFile
        {
            get { return store.Path; }
        }

        /// <summary>The code of the last ForgotPassword, as the mail would carry it.</summary>
        public string LastResetCode
        {
            get { return store.LastResetCode; }
        }

        /// <summary>The base address it listens on, ending in "/", e.g. http://127.0.0.1:5080/.</summary>
        public string Url { get; }

        public void WaitForShutdown()
        {
            app.WaitForShutdown();
        }

        public void Dispose()
        {
            app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)app).Dispose();
        }
    }
}
