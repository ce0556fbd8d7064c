// Stand-in for Android.Content (Context, Intent, shared preferences, broadcast receivers),
// Android.Content.PM (package info from the app's manifest) and Android.Content.Res (resources).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0,
        WorldReadable = 1,
        WorldWriteable = 2,
        Append = 32768,
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 67108864,
        NewTask = 268435456,
        SingleTop = 536870912,
        ClearTask = 32768,
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";

        public virtual Context ApplicationContext => Platform.App;

        public virtual string PackageName => PM.PackageManager.Package;

        public virtual PM.PackageManager PackageManager => PM.PackageManager.Instance;

        public virtual Res.Resources Resources => Android.Content.Res.Resources.System;

        public virtual Java.IO.File FilesDir => new Java.IO.File(Directory.CreateDirectory(System.IO.Path.Combine(Platform.DataDir, "files")).FullName);

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// The mode is ignored here, so every call with the same name returns the same cached
        /// preferences whatever mode is passed. On Android the mode sets file access, and the
        /// world-readable and world-writeable modes throw a security exception on newer versions.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

        // Platform services by name; those of the services part are found by their type name.
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            if (name == LayoutInflaterService)
            {
                return LayoutInflater.FromContext(this);
            }

            // Only the notification name is mapped, so names that Android answers, such as the
            // clipboard, alarm or connectivity services, give null in this stub.
            var type = name == NotificationService ? typeof(Context).Assembly.GetType("Android.App.NotificationManager") : null;
            return type == null ? null : SystemServices.Get(type);
        }

        public virtual void StartActivity(Intent intent) => Platform.StartActivity(this, intent, -1);

        public virtual void SendBroadcast(Intent intent) => Platform.RunOnUi(() => Platform.Broadcast(intent));
    }

    internal static class SystemServices
    {
        private static readonly Dictionary<Type, Java.Lang.Object> services = new Dictionary<Type, Java.Lang.Object>();

        internal static Java.Lang.Object Get(Type type)
        {
            lock (services)
            {
                if (!ReferenceEquals(Platform.Loop, owner))
                {
                    owner = Platform.Loop;
                    services.Clear();
                }

                if (!services.TryGetValue(type, out var service))
                {
                    services[type] = service = (Java.Lang.Object)Activator.CreateInstance(type, true);
                }

                return service;
            }
        }

        private static object owner;
    }

    internal sealed class ContextImpl : Context
    {
    }

    public class ContextWrapper : Context
    {
        /// <summary>
        /// Here the base is always a new ContextImpl, and the wrapper forwards nothing to it.
        /// Android's ContextWrapper takes its base from its constructor or AttachBaseContext and
        /// passes each call through to it.
        /// </summary>
        private readonly Context baseContext = new ContextImpl();

        public Context BaseContext => baseContext;
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        private readonly List<string> categories = new List<string>();
        private Bundle extras;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>
        /// The context is ignored and only the class is kept. On Android the context's package
        /// names the target component.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public string Action { get; set; }

        public Net.Uri Data { get; set; }

        public string Type { get; set; }

        public ActivityFlags Flags { get; set; }

        public string DataString => Data?.ToString();

        internal Type ComponentType { get; private set; }

        // A copy of the extras, or null when there are none, as on a phone.
        public Bundle Extras => extras == null ? null : new Bundle(extras);

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.Extra(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        internal void SetClassType(Type type) => ComponentType = type;

        public Intent SetClass(Context packageContext, Type type)
        {
            ComponentType = type;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetDataAndType(Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent AddCategory(string category)
        {
            categories.Add(category);
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        private Intent Extra(string name, object value)
        {
            (extras ??= new Bundle()).Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, string value) => Extra(name, value);

        public Intent PutExtra(string name, int value) => Extra(name, value);

        public Intent PutExtra(string name, long value) => Extra(name, value);

        public Intent PutExtra(string name, bool value) => Extra(name, value);

        public Intent PutExtra(string name, double value) => Extra(name, value);

        public Intent PutExtra(string name, string[] value) => Extra(name, value);

        public Intent PutExtra(string name, Bundle value) => Extra(name, value);

        public Intent PutExtras(Bundle bundle)
        {
            foreach (var key in bundle.KeySet())
            {
                Extra(key, bundle.Get(key));
            }

            return this;
        }

        public bool HasExtra(string name) => extras != null && extras.ContainsKey(name);

        public string GetStringExtra(string name) => extras?.GetString(name);

        public int GetIntExtra(string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt(name, defaultValue);

        public long GetLongExtra(string name, long defaultValue) => extras == null ? defaultValue : extras.GetLong(name, defaultValue);

        public bool GetBooleanExtra(string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean(name, defaultValue);

        internal object GetExtra(string name) => extras?.Get(name);

        // How an intent handed to another app reads on the device's screen.
        internal string Describe()
        {
            if (Action == ActionChooser && GetExtra(ExtraIntent) is Intent target)
            {
                return "chooser \"" + GetStringExtra(ExtraTitle) + "\" for " + target.Describe();
            }

            var text = (Action ?? "(no action)") + (Data != null ? " " + Data : string.Empty) + (Type != null ? " type=" + Type : string.Empty);
            if (extras != null)
            {
                text += " " + string.Join(" ", extras.KeySet().Select(k => k.Replace("android.intent.extra.", string.Empty) + "=\"" + extras.Get(k) + "\""));
            }

            return text;
        }
    }

    public interface ISharedPreferences
    {
        IDictionary<string, object> All { get; }

        bool Contains(string key);

        ISharedPreferencesEditor Edit();

        bool GetBoolean(string key, bool defValue);

        float GetFloat(string key, float defValue);

        int GetInt(string key, int defValue);

        long GetLong(string key, long defValue);

        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor
    {
        void Apply();

        ISharedPreferencesEditor Clear();

        bool Commit();

        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutFloat(string key, float value);

        ISharedPreferencesEditor PutInt(string key, int value);

        ISharedPreferencesEditor PutLong(string key, long value);

        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor Remove(string key);
    }

    // Preferences kept as Android keeps them: shared_prefs/NAME.xml in the device's data folder.
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        private readonly Dictionary<string, object> map = new Dictionary<string, object>();
        private readonly string path;

        private SharedPreferences(string name)
        {
            path = System.IO.Path.Combine(Platform.DataDir, "shared_prefs", name + ".xml");
            if (!File.Exists(path))
            {
                return;
            }

            // Only string, int, long, float and boolean entries are read. A set element, which
            // Android loads as a string set, is skipped here.
            foreach (var e in XDocument.Load(path).Root.Elements())
            {
                var key = (string)e.Attribute("name");
                var value = (string)e.Attribute("value");
                switch (e.Name.LocalName)
                {
                    case "string": map[key] = e.Value; break;
                    case "int": map[key] = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "long": map[key] = long.Parse(value, CultureInfo.InvariantCulture); break;
                    case "float": map[key] = float.Parse(value, CultureInfo.InvariantCulture); break;
                    case "boolean": map[key] = value == "true"; break;
                }
            }
        }

        internal static void Reset()
        {
            lock (open)
            {
                open.Clear();
            }
        }

        internal static SharedPreferences Get(string name)
        {
            lock (open)
            {
                if (!open.TryGetValue(name ?? "null", out var prefs))
                {
                    open[name ?? "null"] = prefs = new SharedPreferences(name ?? "null");
                }

                return prefs;
            }
        }

        public IDictionary<string, object> All
        {
            get
            {
                lock (map)
                {
                    return new Dictionary<string, object>(map);
                }
            }
        }

        public bool Contains(string key)
        {
            lock (map)
            {
                return map.ContainsKey(key);
            }
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private T Read<T>(string key, T defValue)
        {
            lock (map)
            {
                if (!map.TryGetValue(key, out var value))
                {
                    return defValue;
                }

                // A stored value of another type throws InvalidCastException here, whereas on
                // Android the mismatch raises Java.Lang.ClassCastException.
                return value is T typed ? typed : throw new InvalidCastException("java.lang.ClassCastException: " + key + " is " + value.GetType().Name);
            }
        }

        public bool GetBoolean(string key, bool defValue) => Read(key, defValue);

        public float GetFloat(string key, float defValue) => Read(key, defValue);

        public int GetInt(string key, int defValue) => Read(key, defValue);

        public long GetLong(string key, long defValue) => Read(key, defValue);

        public string GetString(string key, string defValue) => Read(key, defValue);

        private void Write(Dictionary<string, object> changes, bool clear)
        {
            lock (map)
            {
                if (clear)
                {
                    map.Clear();
                }

                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        map.Remove(change.Key);
                    }
                    else
                    {
                        map[change.Key] = change.Value;
                    }
                }

                var root = new XElement("map", map.Select(p => p.Value is string s
                    ? new XElement("string", new XAttribute("name", p.Key), s)
                    : new XElement(p.Value is bool ? "boolean" : p.Value is long ? "long" : p.Value is float ? "float" : "int",
                        new XAttribute("name", p.Key), new XAttribute("value", Convert.ToString(p.Value, CultureInfo.InvariantCulture).ToLowerInvariant()))));
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                using (var writer = System.Xml.XmlWriter.Create(path, new System.Xml.XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false), Indent = true }))
                {
                    new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root).Save(writer);
                }
            }
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences owner;
            private readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            private bool clear;

            public Editor(SharedPreferences owner)
            {
                this.owner = owner;
            }

            private ISharedPreferencesEditor Put(string key, object value)
            {
                changes[key] = value;
                return this;
            }

            /// <summary>
            /// Apply writes the file at once on the calling thread, as Commit does. Android's Apply
            /// updates the in-memory values at once but writes to disk in the background.
            /// </summary>
            public void Apply() => Commit();

            public ISharedPreferencesEditor Clear()
            {
                clear = true;
                return this;
            }

            public bool Commit()
            {
                owner.Write(changes, clear);
                changes.Clear();
                clear = false;
                return true;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            public ISharedPreferencesEditor Remove(string key) => Put(key, null);
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; } = true;

        public bool Exported { get; set; }

        public string Permission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }

        public string[] Categories { get; set; }

        public string DataScheme { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }

        public int VersionCode { get; internal set; }

        public string VersionName { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();
        private static PackageInfo info;

        internal static string Package => info.PackageName;

        // Package, version code and version name as the app's manifest gives them.
        internal static void Load(string manifest)
        {
            if (!File.Exists(manifest))
            {
                throw new FileNotFoundException("the app has no AndroidManifest.xml beside it", manifest);
            }

            var root = XDocument.Load(manifest).Root;
            info = new PackageInfo
            {
                PackageName = (string)root.Attribute("package"),
                VersionCode = int.Parse((string)root.Attribute(global::Android.Runtime.Res.AndroidNs + "versionCode") ?? "1", CultureInfo.InvariantCulture),
                VersionName = (string)root.Attribute(global::Android.Runtime.Res.AndroidNs + "versionName"),
            };
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            // Only the app's own package is known, and the flags are ignored, so any other package
            // name throws NameNotFoundException here. Android looks the name up among the
            // installed packages.
            return packageName == info.PackageName ? info : throw new NameNotFoundException(packageName);
        }

        public class NameNotFoundException : Android.Util.AndroidException
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
    }

    public class Resources : Java.Lang.Object
    {
        private static readonly Resources instance = new Resources();

        public static Resources System => instance;

        /// <summary>
        /// The display metrics are fixed at a 720 by 1280 screen of density 2, whereas Android
        /// reports the device's real screen.
        /// </summary>
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { Density = 2f, DensityDpi = 320, WidthPixels = 720, HeightPixels = 1280, ScaledDensity = 2f };

        public Configuration Configuration { get; } = new Configuration();

        public string GetString(int id) => global::Android.Runtime.Res.GetString(id);

        public string[] GetStringArray(int id) => global::Android.Runtime.Res.GetStringArray(id);

        public Color GetColor(int id) => new Color(global::Android.Runtime.Res.GetColor(id));

        public Drawable GetDrawable(int id) => new Drawable(global::Android.Runtime.Res.Drawable(id));

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
