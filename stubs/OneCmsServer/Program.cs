// Stand-in for the CMS web service: command line. dotnet run --project stubs/OneCmsServer -- [--urls URL] [--data FILE]
using System;
using System.IO;

namespace OneCmsServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var url = "http://127.0.0.1:5080";
            var data = Path.Combine(Path.GetTempPath(), "OneCmsServer", "data.json");
            for (var i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--urls") url = args[++i];
                else if (args[i] == "--data") data = args[++i];
            }

            using (var server = CmsServer.Start(url, data))
            {
                Console.WriteLine("CMS stand-in on " + server.Url + " (Ctrl+C stops it)");
                server.WaitForShutdown();
            }

            return 0;
        }
    }
}
