// Stand-in for the CMS web service: its state, a JSON data file seeded from seed.json and re-read when it changes on disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using One.Cms.Api.Models;

namespace OneCmsServer
{
    public class CmsData
    {
        public List<Category> Categories { get; set; } = new List<Category>();
        public List<Contributor> Contributors { get; set; } = new List<Contributor>();
        public List<Article> Articles { get; set; } = new List<Article>();
        public List<StoredTweet> Tweets { get; set; } = new List<StoredTweet>();
        /// <summary>Ids of tweets gone from Tweets; the server adds an id when it sees a tweet vanish.</summary>
        public List<string> DeletedTweetIds { get; set; } = new List<string>();
        public List<Account> Users { get; set; } = new List<Account>();
    }

    /// <summary>A tweet as stored; MinutesAgo (or no CreationDate) sets CreationDate when the file is read.</summary>
    public class StoredTweet : Tweet
    {
        public int? MinutesAgo { get; set; }
    }

    public class Article
    {
        public string Slug { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public bool Readable { get; set; }
        public bool Pdf { get; set; }
    }

    public class Account
    {
        public int UserId { get; set; }
        public string Email { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Salt { get; set; }
        public string PasswordHash { get; set; }
        public string ResetCode { get; set; }
        public string FacebookAccessToken { get; set; }
        public string TwitterName { get; set; }
        public string LinkedInName { get; set; }
        public List<string> DeviceTokens { get; set; } = new List<string>();
        /// <summary>Null until the user saves their own; the default categories until then.</summary>
        public List<SubscribedCategory> Subscriptions { get; set; }
        public List<string> FavoriteTweetIds { get; set; } = new List<string>();
        public List<PushRegistration> PushTokens { get; set; } = new List<PushRegistration>();

        public static string Hash(string salt, string password)
        {
            return Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(salt + password)));
        }

        public void SetPassword(string password)
        {
            Salt = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(4));
            PasswordHash = Hash(Salt, password);
        }

        public LoginResponse NewLogin()
        {
            var token = Guid.NewGuid().ToString("N");
            DeviceTokens.Add(token);
            return new LoginResponse { UserId = UserId, DeviceToken = token };
        }
    }

    public class PushRegistration
    {
        public string Platform { get; set; }
        public string DeviceToken { get; set; }
        public string PushToken { get; set; }
    }

    internal sealed class CmsStore
    {
        private static readonly JsonSerializerOptions FileJson = new JsonSerializerOptions
        {
            WriteIndented = true,
            PropertyNameCaseInsensitive = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        private readonly object gate = new object();
        private (DateTime, long) stamp;
        private CmsData data;

        public CmsStore(string path)
        {
            Path = System.IO.Path.GetFullPath(path);
            if (!File.Exists(Path))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
                using (var seed = typeof(CmsStore).Assembly.GetManifestResourceStream("seed.json"))
                using (var file = File.Create(Path))
                {
                    seed.CopyTo(file);
                }
            }

            Run(d => 0);
        }

        public event Action<string> Printed;

        public string LastResetCode { get; set; }

        public string Path { get; }

        public void Print(string line)
        {
            Console.WriteLine(line);
            Printed?.Invoke(line);
        }

        /// <summary>Runs f on the current data, under one lock; f calls Save after a change.</summary>
        public T Run<T>(Func<CmsData, T> f)
        {
            lock (gate)
            {
                Reload();
                return f(data);
            }
        }

        public void Save()
        {
            File.WriteAllText(Path, JsonSerializer.Serialize(data, FileJson));
            stamp = Stamp();
        }

        private (DateTime, long) Stamp()
        {
            var info = new FileInfo(Path);
            return (info.LastWriteTimeUtc, info.Length);
        }

        private void Reload()
        {
            var now = Stamp();
            if (data != null && now == stamp) return;
            stamp = now;
            CmsData next;
            try
            {
                next = JsonSerializer.Deserialize<CmsData>(File.ReadAllText(Path), FileJson);
            }
            catch (Exception e) when (e is JsonException || e is IOException)
            {
                Print("Data file not read, keeping the last good state: " + e.Message);
                if (data == null) throw;
                return;
            }

            var ids = new HashSet<string>(next.Tweets.Select(t => t.TweetId));
            var vanished = data == null ? new List<string>() : data.Tweets.Select(t => t.TweetId).Where(id => !ids.Contains(id) && !next.DeletedTweetIds.Contains(id)).ToList();
            next.DeletedTweetIds.AddRange(vanished);
            var changed = vanished.Count > 0 | next.DeletedTweetIds.RemoveAll(ids.Contains) > 0;
            foreach (var tweet in next.Tweets.Where(t => t.MinutesAgo.HasValue || t.CreationDate == default(DateTime)))
            {
                var at = DateTime.Now.AddMinutes(-(tweet.MinutesAgo ?? 0));
                tweet.CreationDate = new DateTime(at.Ticks - at.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Unspecified);
                tweet.MinutesAgo = null;
                changed = true;
            }

            data = next;
            if (changed) Save();
        }
    }
}
