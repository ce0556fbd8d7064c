// Stand-in for SQLite.Net's platform layer (SQLite.Net.Interop, SQLite.Net.Platform.XamarinAndroid) and its
// attributes: the platform is Microsoft.Data.Sqlite here, so the platform object only marks the choice.
using System;

namespace SQLite.Net.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class IgnoreAttribute : Attribute
    {
    }
}

namespace SQLite.Net.Interop
{
    public interface ISQLitePlatform
    {
    }
}

namespace SQLite.Net.Platform.XamarinAndroid
{
    public class SQLitePlatformAndroid : SQLite.Net.Interop.ISQLitePlatform
    {
    }

    /// <summary>The library's resource ids, set by the app's Resource.Designer.cs.</summary>
    public static class Resource
    {
        public static class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}
