// Test helper: the Android app on the device stand-in, against the CMS stand-in shared by the "App" collection.
using System;
using System.IO;
using AndroidDevice;
using Xunit;

namespace One.Tests
{
    [CollectionDefinition("App")]
    public sealed class AppCollection : ICollectionFixture<ApiServerFixture>
    {
    }

    public sealed class AppPhone : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "one-app-" + Guid.NewGuid().ToString("N"));
        private Device device;

        public AppPhone(ApiServerFixture server)
        {
            Environment.SetEnvironmentVariable("ONE_CMS_URL", server.Server.Url);
        }

        /// <summary>Starts the app (again, on the same device data) and returns the first screen.</summary>
        public string Start()
        {
            device?.Dispose();
            device = new Device(folder);
            return device.Start();
        }

        /// <summary>Runs the commands in turn and returns what the last one printed.</summary>
        public string Run(params string[] commands)
        {
            string screen = null;
            foreach (var command in commands)
            {
                screen = device.Run(command);
            }

            return screen;
        }

        /// <summary>From a first start: accepts the terms, signs in as guest and closes the first help.</summary>
        public string Guest()
        {
            return Run("tap acceptTerms", "tap loginWithoutAccountButton", "back");
        }

        /// <summary>From a first start: accepts the terms, signs in by e-mail and closes the first help.</summary>
        public string SignIn(string email, string password)
        {
            return Run("tap acceptTerms", "tap loginWithBrasafenButton", "type email " + email, "type password " + password, "tap loginButton", "back");
        }

        public void Dispose()
        {
            device?.Dispose();
            Environment.SetEnvironmentVariable("ONE_CMS_URL", null);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
