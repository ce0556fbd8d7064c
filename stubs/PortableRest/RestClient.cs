// Stand-in for the PortableRest client: requests sent with one HttpClient, bodies and results as JSON
// through Newtonsoft.Json; a status that is not a success throws.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PortableRest
{
    public enum ContentTypes
    {
        Json
    }

    public class RestClient
    {
        private static readonly HttpClient Http = new HttpClient();

        public string BaseUrl { get; set; }

        public string UserAgent { get; set; }

        public async Task<T> ExecuteAsync<T>(RestRequest request)
        {
            string url = (BaseUrl ?? string.Empty).TrimEnd('/') + "/" + request.Resource.TrimStart('/');
            if (request.QueryString.Count > 0)
            {
                url += (url.Contains("?") ? "&" : "?") + string.Join("&", request.QueryString.Select(p =>
                    Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture))));
            }

            using (var message = new HttpRequestMessage(request.Method, url))
            {
                if (!string.IsNullOrEmpty(UserAgent))
                {
                    message.Headers.TryAddWithoutValidation("User-Agent", UserAgent);
                }

                foreach (KeyValuePair<string, string> header in request.Headers)
                {
                    message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }

                if (request.Body != null)
                {
                    message.Content = new StringContent(JsonConvert.SerializeObject(request.Body), Encoding.UTF8, "application/json");
                }

                using (HttpResponseMessage response = await Http.SendAsync(message).ConfigureAwait(false))
                {
                    response.EnsureSuccessStatusCode();
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (typeof(T) == typeof(string))
                    {
                        return (T)(object)ReadString(text);
                    }

                    return string.IsNullOrWhiteSpace(text) ? default(T) : JsonConvert.DeserializeObject<T>(text);
                }
            }
        }

        /// <summary>A JSON string body gives its value; any other body is taken as it is.</summary>
        private static string ReadString(string text)
        {
            try
            {
                JToken token = JToken.Parse(text);
                if (token.Type == JTokenType.String)
                {
                    return (string)token;
                }
            }
            catch (JsonException)
            {
            }

            return text;
        }
    }

    public class RestRequest
    {
        public RestRequest(string resource, HttpMethod method)
        {
            Resource = resource;
            Method = method;
        }

        /// <summary>
        /// ContentType is never read in this stub, so the body is always sent as JSON, whereas
        /// PortableRest uses this setting to choose how the body is written.
        /// </summary>
        public ContentTypes ContentType { get; set; }

        internal object Body { get; private set; }

        internal List<KeyValuePair<string, string>> Headers { get; } = new List<KeyValuePair<string, string>>();

        internal HttpMethod Method { get; private set; }

        internal List<KeyValuePair<string, object>> QueryString { get; } = new List<KeyValuePair<string, object>>();

        internal string Resource { get; private set; }

        public void AddHeader(string key, string value)
        {
            Headers.Add(new KeyValuePair<string, string>(key, value));
        }

        /// <summary>The object sent as the JSON body.</summary>
        public void AddParameter(object value)
        {
            Body = value;
        }

        /// <summary>Adds key=value to the address; a key may repeat.</summary>
        public void AddQueryString(string key, object value)
        {
            QueryString.Add(new KeyValuePair<string, object>(key, value));
        }
    }
}
