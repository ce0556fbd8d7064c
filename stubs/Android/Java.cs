// Stand-in for the Java binding types of Xamarin.Android (Java.Lang, Java.IO) that the app uses.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public interface ICharSequence
    {
        string ToString();
    }

    public class Object : IDisposable
    {
        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
        }

        public IntPtr Handle => IntPtr.Zero;

        public void Dispose()
        {
        }
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value ?? string.Empty;
        }

        public override string ToString() => value;
    }

    public sealed class Float : Object
    {
        public Float(float value)
        {
            Value = value;
        }

        public float Value { get; }
    }

    public class Exception : System.Exception
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message)
        {
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = System.IO.Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }

        /// <summary>
        /// Path gives the absolute path in this stub, unlike Java's File, whose Path keeps the path
        /// string as it was given.
        /// </summary>
        public string Path => AbsolutePath;
    }
}
