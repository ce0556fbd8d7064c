// Stand-in for the Facebook SDK (Xamarin.Facebook, .Widget, .Model): a login button opening a session for the stand-in's Facebook account (token from FACEBOOK_ACCESS_TOKEN, else a new one).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Services;
using Android.Util;
using Android.Views;
using Xamarin.Facebook.Model;

namespace Xamarin.Facebook
{
    public enum SessionState
    {
        Created,
        Opening,
        Opened,
        Closed
    }

    public class FacebookException : Java.Lang.Exception
    {
    }

    public class FacebookOperationCanceledException : FacebookException
    {
    }

    public class FacebookAuthorizationException : FacebookException
    {
    }

    public class Session : Java.Lang.Object
    {
        internal static readonly List<IStatusCallback> Callbacks = new List<IStatusCallback>();
        private static Session active;
        private static object owner;

        public interface IStatusCallback
        {
            void Call(Session session, SessionState state, Java.Lang.Exception exception);
        }

        // One per phone: a session opened on an earlier device of this process is not active here.
        public static Session ActiveSession
        {
            get { return ReferenceEquals(owner, Platform.Loop) ? active : null; }
        }

        public SessionState State { get; private set; }

        public bool IsOpened
        {
            get { return State == SessionState.Opened; }
        }

        public string AccessToken { get; private set; }

        public void CloseAndClearTokenInformation()
        {
            AccessToken = null;
            SetState(SessionState.Closed);
        }

        internal static Session OpenActiveSession()
        {
            owner = Platform.Loop;
            active = new Session();
            active.SetState(SessionState.Opening);
            return active;
        }

        internal void Open(string accessToken)
        {
            AccessToken = accessToken;
            SetState(SessionState.Opened);
        }

        private void SetState(SessionState state)
        {
            State = state;
            foreach (var callback in Callbacks.ToList())
            {
                callback.Call(this, state, null);
            }
        }
    }

    /// <summary>Hands the active session's state changes to the activity's callback while it is resumed.</summary>
    public class UiLifecycleHelper : Java.Lang.Object
    {
        private readonly Session.IStatusCallback callback;

        public UiLifecycleHelper(Activity activity, Session.IStatusCallback callback)
        {
            this.callback = callback;
        }

        public void OnCreate(Bundle savedInstanceState)
        {
        }

        public void OnResume()
        {
            if (callback != null && !Session.Callbacks.Contains(callback))
            {
                Session.Callbacks.Add(callback);
            }
        }

        public void OnPause()
        {
            Session.Callbacks.Remove(callback);
        }

        public void OnDestroy()
        {
            Session.Callbacks.Remove(callback);
        }

        public void OnSaveInstanceState(Bundle outState)
        {
        }

        public void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
        }
    }
}

namespace Xamarin.Facebook.Model
{
    public interface IGraphUser
    {
        string Id { get; }

        string Name { get; }
    }

    internal class GraphUser : Java.Lang.Object, IGraphUser
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}

namespace Xamarin.Facebook.Widget
{
    /// <summary>A click opens a session (or closes an open one), then the user of its token goes to UserInfoChangedCallback.</summary>
    public class LoginButton : View
    {
        public LoginButton(Context context) : base(context)
        {
            Click += (sender, e) => Login();
        }

        public LoginButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Click += (sender, e) => Login();
        }

        public interface IUserInfoChangedCallback
        {
            void OnUserInfoFetched(IGraphUser user);
        }

        public IUserInfoChangedCallback UserInfoChangedCallback { get; set; }

        private void Login()
        {
            var active = Session.ActiveSession;
            if (active != null && active.IsOpened)
            {
                active.CloseAndClearTokenInformation();
                UserInfoChangedCallback?.OnUserInfoFetched(null);
                return;
            }
            var session = Session.OpenActiveSession();
            DeviceHooks.Background(async () =>
            {
                await Task.Delay(100);
                var token = System.Environment.GetEnvironmentVariable("FACEBOOK_ACCESS_TOKEN");
                if (string.IsNullOrWhiteSpace(token))
                {
                    token = "EAAB" + Guid.NewGuid().ToString("N");
                }
                // The user is made up from a SHA-256 hash of the token, so one token always gives
                // the same id below 10^15. The SDK's LoginButton fetches the real user from the
                // Graph API instead.
                var id = BitConverter.ToUInt64(SHA256.HashData(Encoding.UTF8.GetBytes(token)), 0) % 1000000000000000UL;
                var user = new GraphUser { Id = id.ToString(), Name = "Facebook user " + id };
                DeviceHooks.Post(() =>
                {
                    session.Open(token);
                    UserInfoChangedCallback?.OnUserInfoFetched(user);
                });
            });
        }
    }
}
