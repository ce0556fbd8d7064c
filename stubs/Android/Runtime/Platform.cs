// Stand-in for the Xamarin.Android runtime (Android.Runtime) and the system side of a phone: the UI
// thread with its message loop, the activity stack, shown windows, broadcasts and the printed log.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.App;
using Activity = Android.App.Activity;
using Android.Content;
using Android.Views;

[assembly: InternalsVisibleTo("AndroidDevice")]

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public static class ResourceIdManager
    {
        private static int running;

        // Calls the app's Resource.UpdateIdValues, which hands resource ids to the libraries.
        public static void UpdateIdValues()
        {
            if (Platform.ResourceClass == null || Interlocked.Exchange(ref running, 1) == 1)
            {
                return;
            }

            Platform.ResourceClass.GetMethod("UpdateIdValues")?.Invoke(null, null);
        }
    }

    // A dialog or popup shown over its activity.
    internal interface IShownWindow
    {
        Activity Owner { get; }

        void Cancel();
    }

    internal static class Platform
    {
        private static readonly ConcurrentQueue<string> output = new ConcurrentQueue<string>();

        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<IShownWindow> Windows = new List<IShownWindow>();

        internal static Assembly AppAssembly { get; private set; }
        internal static Type ResourceClass { get; private set; }
        internal static string AppDir { get; private set; }
        internal static string DataDir { get; private set; }
        internal static UiLoop Loop { get; private set; }
        internal static Application App { get; private set; }
        internal static bool Crashed { get; private set; }
        internal static bool LayoutDirty { get; set; }

        internal static Activity Top => Stack.Count == 0 ? null : Stack[Stack.Count - 1];

        internal static bool OnUiThread => Loop != null && Loop.OnThread;

        internal static void Init(Assembly app, string dataDir)
        {
            Shutdown();
            AppAssembly = app;
            AppDir = Path.GetDirectoryName(app.Location);
            DataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(DataDir);
            ResourceClass = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Id") != null);
            Res.Load(ResourceClass, Path.Combine(AppDir, "Resources"));
            Android.Content.PM.PackageManager.Load(Path.Combine(AppDir, "Properties", "AndroidManifest.xml"));
            SharedPreferences.Reset();
            while (output.TryDequeue(out _))
            {
            }

            Crashed = false;
            HttpWatch.Ensure();
            Loop = new UiLoop();
        }

        internal static void Shutdown()
        {
            Loop?.Stop();
            Loop = null;
            Stack.Clear();
            Windows.Clear();
            App = null;
        }

        // Creates the Application from its [Application] class and starts the launcher activity.
        internal static void StartApp()
        {
            var types = AppAssembly.GetTypes();
            var appType = types.FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null && typeof(Application).IsAssignableFrom(t))
                ?? typeof(Application);
            App = (Application)Activator.CreateInstance(appType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                appType == typeof(Application) ? null : new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
            App.OnCreate();
            var main = types.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("no activity with MainLauncher = true");
            var intent = new Intent(Intent.ActionMain);
            intent.SetClassType(main);
            intent.AddCategory(Intent.CategoryLauncher);
            App.StartActivity(intent);
        }

        internal static void Print(string line)
        {
            output.Enqueue(line);
            Loop?.Touch();
        }

        internal static List<string> TakeOutput()
        {
            var lines = new List<string>();
            while (output.TryDequeue(out var line))
            {
                lines.Add(line);
            }

            return lines;
        }

        internal static void Post(Action action)
        {
            Loop?.Post(_ => action(), null);
        }

        // Runs on the UI thread now when called there, else queues.
        internal static void RunOnUi(Action action)
        {
            if (OnUiThread)
            {
                action();
            }
            else
            {
                Post(action);
            }
        }

        // An uncaught exception on the UI thread stops the app, as on a phone.
        internal static void Crash(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }

            var frames = (e.StackTrace ?? string.Empty).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("at System.")).Take(8);
            Print("FATAL EXCEPTION: main " + e.GetType().FullName + ": " + e.Message + "\n    " + string.Join("\n    ", frames));
            Print("the app has stopped");
            // Stack and windows are dropped without pause, stop or destroy callbacks, as a killed
            // process gets none, and Launch ignores every later start while Crashed stays set
            // until the next Init.
            Crashed = true;
            Stack.Clear();
            Windows.Clear();
        }

        internal static void StartActivity(Context from, Intent intent, int requestCode)
        {
            // An intent with no component type is only printed here and never matched against
            // intent filters; Android resolves it to a matching activity, in this app or another,
            // and throws ActivityNotFoundException when none matches.
            if (intent.ComponentType == null)
            {
                Print("to another app: " + intent.Describe());
                return;
            }

            if (!typeof(Activity).IsAssignableFrom(intent.ComponentType) || intent.ComponentType.Assembly != AppAssembly)
            {
                throw new ActivityNotFoundException("Unable to find explicit activity class " + intent.ComponentType.FullName);
            }

            var caller = from as Activity;
            Post(() => Launch(intent, caller, requestCode));
        }

        private static void Launch(Intent intent, Activity caller, int requestCode)
        {
            if (Crashed)
            {
                return;
            }

            var prev = Top;
            // Only SingleTop is honoured; other launch modes and intent flags such as ClearTop
            // always create a new instance on top, where Android may reuse or clear existing ones.
            var mode = intent.ComponentType.GetCustomAttribute<ActivityAttribute>()?.LaunchMode;
            if (prev != null && prev.GetType() == intent.ComponentType && mode == Android.Content.PM.LaunchMode.SingleTop && !prev.IsFinishing)
            {
                prev.PerformPause();
                prev.PerformNewIntent(intent);
                prev.PerformResume();
                return;
            }

            if (prev != null && prev.IsResumed)
            {
                prev.PerformPause();
            }

            var activity = (Activity)Activator.CreateInstance(intent.ComponentType, true);
            activity.Attach(intent, requestCode >= 0 ? caller : null, requestCode);
            Stack.Add(activity);
            activity.PerformCreate();
            if (activity.IsFinishing)
            {
                Remove(activity);
                if (prev != null && Top == prev && !prev.IsFinishing)
                {
                    prev.PerformResume();
                }

                return;
            }

            activity.PerformStartAndResume(false);
            if (prev != null && Stack.Contains(prev))
            {
                prev.PerformStop();
                if (prev.IsFinishing)
                {
                    Remove(prev);
                }
            }
        }

        internal static void Finish(Activity activity)
        {
            Post(() =>
            {
                if (!Stack.Contains(activity))
                {
                    return;
                }

                var wasTop = Top == activity;
                if (activity.IsResumed)
                {
                    activity.PerformPause();
                }

                Stack.Remove(activity);
                activity.ResultTo?.AddResult(activity);
                if (wasTop && Top != null && !Top.IsFinishing)
                {
                    Top.PerformStartAndResume(true);
                }

                Remove(activity);
            });
        }

        private static void Remove(Activity activity)
        {
            Stack.Remove(activity);
            Windows.RemoveAll(w => w.Owner == activity);
            activity.ResultTo?.AddResult(activity);
            activity.PerformStop();
            activity.PerformDestroy();
        }

        internal static void Show(IShownWindow window)
        {
            RunOnUi(() =>
            {
                if (!Windows.Contains(window))
                {
                    Windows.Add(window);
                }
            });
        }

        internal static void Hide(IShownWindow window)
        {
            RunOnUi(() => Windows.Remove(window));
        }

        internal static void Broadcast(Intent intent)
        {
            foreach (var type in AppAssembly.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract))
            {
                var registered = type.GetCustomAttribute<BroadcastReceiverAttribute>() != null;
                var filter = type.GetCustomAttributes<IntentFilterAttribute>().SelectMany(f => f.Actions);
                // Only the action is matched, against the filters of receivers declared with the
                // attribute, and each gets a fresh instance; Android also matches categories and
                // data, which this method never checks.
                if (registered && filter.Contains(intent.Action))
                {
                    ((BroadcastReceiver)Activator.CreateInstance(type, true)).OnReceive(App, intent);
                }
            }
        }

        // Lays out the top activity and its windows, as a frame would after each message.
        internal static void AfterMessage()
        {
            for (var pass = 0; pass < 3 && LayoutDirty; pass++)
            {
                LayoutDirty = false;
                var metrics = Android.Content.Res.Resources.System.DisplayMetrics;
                var top = Top;
                top?.Decor.MeasureAndLayout(metrics.WidthPixels, metrics.HeightPixels - (int)(80 * metrics.Density));
                foreach (var dialog in Windows.OfType<Dialog>().Where(d => ((IShownWindow)d).Owner == top).ToList())
                {
                    dialog.Content.MeasureAndLayout(metrics.WidthPixels, metrics.HeightPixels);
                }
            }
        }
    }

    internal sealed class CalledFromWrongThreadException : Java.Lang.RuntimeException
    {
        public CalledFromWrongThreadException()
            : base("Only the original thread that created a view hierarchy can touch its views.")
        {
        }
    }

    // The UI thread: one queue of messages run in order, and the SynchronizationContext that
    // brings awaits back to it. Async void methods started on it are counted until they end.
    internal sealed class UiLoop : SynchronizationContext
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private readonly Thread thread;
        private int operations;
        private int busy;
        private long lastTouch;

        public UiLoop()
        {
            thread = new Thread(Run) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool OnThread => Thread.CurrentThread == thread;

        public void Touch() => Interlocked.Exchange(ref lastTouch, Stopwatch.GetTimestamp());

        public override void Post(SendOrPostCallback d, object state)
        {
            Touch();
            try
            {
                queue.Add(() => d(state));
            }
            catch (InvalidOperationException)
            {
                // The device was switched off.
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (OnThread)
            {
                d(state);
                return;
            }

            using (var done = new ManualResetEventSlim())
            {
                Post(_ =>
                {
                    try
                    {
                        d(state);
                    }
                    finally
                    {
                        done.Set();
                    }
                }, null);
                done.Wait();
            }
        }

        // Runs the action on the UI thread; false when it does not get to it within the timeout.
        public bool Send(Action action, TimeSpan timeout)
        {
            if (OnThread)
            {
                action();
                return true;
            }

            var done = new ManualResetEventSlim();
            Post(_ =>
            {
                try
                {
                    action();
                }
                finally
                {
                    done.Set();
                }
            }, null);
            return done.Wait(timeout);
        }

        public override SynchronizationContext CreateCopy() => this;

        public override void OperationStarted()
        {
            Interlocked.Increment(ref operations);
            Touch();
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref operations);
            Touch();
        }

        public void Stop() => queue.CompleteAdding();

        private bool Idle => queue.Count == 0 && Volatile.Read(ref busy) == 0 && Volatile.Read(ref operations) <= 0 && HttpWatch.InFlight <= 0;

        // Waits until nothing is queued, running or awaited for a quiet period; false on timeout.
        public bool WaitIdle(TimeSpan quiet, TimeSpan timeout)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < timeout)
            {
                if (Idle && Stopwatch.GetElapsedTime(Interlocked.Read(ref lastTouch)) >= quiet)
                {
                    return true;
                }

                Thread.Sleep(10);
            }

            return false;
        }

        private void Run()
        {
            SetSynchronizationContext(this);
            foreach (var action in queue.GetConsumingEnumerable())
            {
                Volatile.Write(ref busy, 1);
                try
                {
                    action();
                    Platform.AfterMessage();
                }
                catch (Exception e)
                {
                    Platform.Crash(e);
                }

                Volatile.Write(ref busy, 0);
                Touch();
            }
        }
    }

    // Counts HTTP requests in flight, so the device waits for the network too.
    internal sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        private static int started;
        internal static int InFlight;

        internal static void Ensure()
        {
            if (Interlocked.Exchange(ref started, 1) == 0)
            {
                DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
            }
        }

        public void OnNext(DiagnosticListener value)
        {
            if (value.Name == "HttpHandlerDiagnosticListener")
            {
                value.Subscribe(this);
            }
        }

        public void OnNext(KeyValuePair<string, object> value)
        {
            if (value.Key == "System.Net.Http.HttpRequestOut.Start")
            {
                Interlocked.Increment(ref InFlight);
            }
            else if (value.Key == "System.Net.Http.HttpRequestOut.Stop")
            {
                Interlocked.Decrement(ref InFlight);
            }

            Platform.Loop?.Touch();
        }

        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }
    }
}
