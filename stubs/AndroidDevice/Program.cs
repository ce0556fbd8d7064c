// The console device: reads device commands from the keyboard or piped lines and prints each screen.
using System;
using System.IO;

namespace AndroidDevice
{
    /// <summary>
    /// Feeds each non-blank input line not starting with # to one Device and prints its output,
    /// until quit or end of input, echoing each line back when input is piped.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var dataDir = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "one-android-device");
            var output = Console.Out;
            var echo = Console.IsInputRedirected;
            using (var device = new Device(dataDir))
            {
                output.WriteLine("device data folder: " + Path.GetFullPath(dataDir));
                output.Write(device.Start());
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }

                    if (echo)
                    {
                        output.WriteLine("> " + line);
                    }

                    if (line == "quit")
                    {
                        break;
                    }

                    output.Write(device.Run(line));
                }
            }

            return 0;
        }
    }
}
