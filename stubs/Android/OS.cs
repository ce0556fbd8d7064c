// Stand-in for Android.OS (Bundle, Build, Environment, Handler, Looper), Android.Util (Log,
// DisplayMetrics, IAttributeSet) and Android.Net.Uri.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.Runtime;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> map;

        public Bundle()
        {
            map = new Dictionary<string, object>();
        }

        public Bundle(int capacity)
        {
            map = new Dictionary<string, object>(capacity);
        }

        public Bundle(Bundle other)
        {
            map = new Dictionary<string, object>(other.map);
        }

        public int Size() => map.Count;

        public bool IsEmpty => map.Count == 0;

        public ICollection<string> KeySet() => map.Keys.ToList();

        public bool ContainsKey(string key) => map.ContainsKey(key);

        public void Remove(string key) => map.Remove(key);

        public void Clear() => map.Clear();

        internal void Put(string key, object value) => map[key] = value;

        public object Get(string key) => map.TryGetValue(key, out var value) ? value : null;

        // A value stored under another type reads as the default, as Android does.
        private T Read<T>(string key, T defaultValue) => map.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;

        public void PutString(string key, string value) => Put(key, value);

        public void PutInt(string key, int value) => Put(key, value);

        public void PutLong(string key, long value) => Put(key, value);

        public void PutBoolean(string key, bool value) => Put(key, value);

        public void PutDouble(string key, double value) => Put(key, value);

        public void PutBundle(string key, Bundle value) => Put(key, value);

        public void PutStringArray(string key, string[] value) => Put(key, value);

        public string GetString(string key) => Read<string>(key, null);

        public string GetString(string key, string defaultValue) => Read<string>(key, null) ?? defaultValue;

        public int GetInt(string key) => Read(key, 0);

        public int GetInt(string key, int defaultValue) => Read(key, defaultValue);

        public long GetLong(string key) => Read(key, 0L);

        public long GetLong(string key, long defaultValue) => Read(key, defaultValue);

        public bool GetBoolean(string key) => Read(key, false);

        public bool GetBoolean(string key, bool defaultValue) => Read(key, defaultValue);

        public double GetDouble(string key) => Read(key, 0d);

        public Bundle GetBundle(string key) => Read<Bundle>(key, null);

        public string[] GetStringArray(string key) => Read<string[]>(key, null);

        public override string ToString() => "Bundle[{" + string.Join(", ", map.Select(p => p.Key + "=" + p.Value)) + "}]";
    }

    public enum BuildVersionCodes
    {
        IceCreamSandwich = 14,
        JellyBean = 16,
        JellyBeanMr1 = 17,
        JellyBeanMr2 = 18,
        Kitkat = 19,
        Lollipop = 21,
    }

    public static class Build
    {
        /// <summary>
        /// Manufacturer, model, release and SDK level are fixed in this stub, where Android reports
        /// those of the running device.
        /// </summary>
        public static string Manufacturer => "Stand-in";

        public static string Model => "Console device";

        public static class VERSION
        {
            public static string Release => "5.0";

            public static BuildVersionCodes SdkInt => BuildVersionCodes.Lollipop;
        }
    }

    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory =>
            new Java.IO.File(System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Platform.DataDir, "sdcard")).FullName);
    }

    public sealed class Looper : Java.Lang.Object
    {
        private static readonly Looper main = new Looper();

        public static Looper MainLooper => main;

        public static Looper MyLooper() => Platform.OnUiThread ? main : null;
    }

    public class Handler : Java.Lang.Object
    {
        /// <summary>
        /// This stub lets a Handler be built on any thread and ignores the looper argument, always
        /// posting to the UI loop; Android's parameterless constructor throws on a thread without a
        /// Looper.
        /// </summary>
        public Handler()
        {
        }

        public Handler(Looper looper)
        {
        }

        public bool Post(Action action)
        {
            Platform.Post(action);
            return true;
        }

        /// <summary>
        /// The delay runs on a timer task here; delays of at most 2000 ms count as pending UI work
        /// until they fire, and the action is dropped if Platform.Loop was replaced in between.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis)
        {
            var loop = Platform.Loop;
            if (delayMillis <= 2000)
            {
                loop?.OperationStarted();
            }

            Task.Delay((int)delayMillis).ContinueWith(_ =>
            {
                if (loop == Platform.Loop)
                {
                    Platform.Post(action);
                }

                if (delayMillis <= 2000)
                {
                    loop?.OperationCompleted();
                }
            });
            return true;
        }
    }
}

namespace Android.Util
{
    public class AndroidException : Java.Lang.Exception
    {
        public AndroidException(string message) : base(message)
        {
        }
    }

    public interface IAttributeSet
    {
        int AttributeCount { get; }

        string GetAttributeValue(string namespaceUri, string name);
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }

        public int DensityDpi { get; set; }

        public float ScaledDensity { get; set; }

        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }
    }

    // Log lines are printed with the screen that follows them, as logcat shows them.
    public static class Log
    {
        private static int Write(string level, string tag, string message)
        {
            Platform.Print("log " + level + "/" + tag + ": " + message);
            // Always 0 in this stub, where Android returns the number of bytes written.
            return 0;
        }

        public static int Debug(string tag, string message) => Write("D", tag, message);

        public static int Info(string tag, string message) => Write("I", tag, message);

        public static int Warn(string tag, string message) => Write("W", tag, message);

        public static int Error(string tag, string message) => Write("E", tag, message);

        public static int Verbose(string tag, string message) => Write("V", tag, message);
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Takes everything before the first colon wherever it is; Android only counts a colon
        /// before any '/', '?' or '#', so "a/b:c" has no scheme there but "a/b" here.
        /// </summary>
        public string Scheme => text.Contains(':') ? text.Substring(0, text.IndexOf(':')) : null;

        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);

        // Encodes all but letters, digits and _-!.~'()*, as android.net.Uri.encode does.
        public static string Encode(string s)
        {
            if (s == null)
            {
                return null;
            }

            var sb = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(s))
            {
                var c = (char)b;
                if (b < 128 && (char.IsLetterOrDigit(c) || "_-!.~'()*".IndexOf(c) >= 0))
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append('%').Append(b.ToString("X2"));
                }
            }

            return sb.ToString();
        }

        public override string ToString() => text;
    }
}

namespace Android.Media
{
    // The app imports this namespace but uses none of its types.
    internal static class NamespaceMarker
    {
    }
}
