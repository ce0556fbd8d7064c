// Glue of the services stand-ins (Webkit, Gms, Facebook, Koush, notifications) to the core of the Android stand-in: UI thread, background work the device waits for, device output.
using System;
using System.Threading.Tasks;
using Android.Runtime;

namespace Android.Services
{
    internal static class DeviceHooks
    {
        internal static void Post(Action action) => Platform.Post(action);

        internal static void Print(string line) => Platform.Print(line);

        // Runs off the UI thread; the device counts it as work in progress until it ends.
        internal static void Background(Func<Task> work)
        {
            var loop = Platform.Loop;
            loop?.OperationStarted();
            Task.Run(work).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    Platform.Print("W/Services: " + t.Exception.GetBaseException().Message);
                }

                loop?.OperationCompleted();
            });
        }
    }
}
