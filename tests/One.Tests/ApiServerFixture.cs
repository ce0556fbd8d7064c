// Test helper: one CMS stand-in per test class, on a free port with its own data file.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text.Json.Nodes;
using OneCmsServer;

namespace One.Tests
{
    public sealed class ApiServerFixture : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "one-cms-" + Guid.NewGuid().ToString("N"));
        private readonly string original;

        public ApiServerFixture()
        {
            Server = CmsServer.Start("http://127.0.0.1:0", Path.Combine(folder, "data.json"));
            Server.Printed += Lines.Enqueue;
            original = File.ReadAllText(Server.DataFile);
        }

        public string ApiUrl => Server.Url + "api/";

        public ConcurrentQueue<string> Lines { get; } = new ConcurrentQueue<string>();

        public CmsServerHandle Server { get; }

        /// <summary>The server's data file, as a tester reads it.</summary>
        public JsonNode Data => JsonNode.Parse(File.ReadAllText(Server.DataFile));

        /// <summary>Edits the data file as a tester would; Restore puts the first state back.</summary>
        public void Edit(Action<JsonNode> edit)
        {
            var data = Data;
            edit(data);
            File.WriteAllText(Server.DataFile, data.ToJsonString());
        }

        public void Restore()
        {
            File.WriteAllText(Server.DataFile, original);
        }

        public void Dispose()
        {
            Server.Dispose();
            Directory.Delete(folder, true);
        }
    }
}
