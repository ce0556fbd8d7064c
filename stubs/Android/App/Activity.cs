// Stand-in for Android.App.Activity, Application and ActionBar: activities are created from their
// Type when started, run their lifecycle on the UI thread, keep a back stack and results, and
// build their options menu (with their fragments' items) after they resume or are invalidated.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Theme { get; set; }

        public string Icon { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }

        public LaunchMode LaunchMode { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }

        public Type ParentActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }

        public string Theme { get; set; }

        public string Icon { get; set; }
    }

    public class Application : ContextWrapper
    {
        public Application()
        {
        }

        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public static Context Context => Platform.App;

        public virtual void OnCreate()
        {
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        internal bool HomeAsUp { get; private set; }

        internal bool Shown { get; private set; } = true;

        public string Title { get; set; }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;

        /// <summary>
        /// Empty in this stub, so nothing changes, unlike Android, where this makes the action
        /// bar's home button clickable or not.
        /// </summary>
        public void SetHomeButtonEnabled(bool enabled)
        {
        }

        /// <summary>
        /// Ignored here, while Android shows or hides the home element of the action bar.
        /// </summary>
        public void SetDisplayShowHomeEnabled(bool showHome)
        {
        }

        public void Hide() => Shown = false;

        public void Show() => Shown = true;
    }

    public class Activity : ContextThemeWrapper
    {
        public const int HomeId = 16908332;

        private readonly List<(int Code, Result Result, Intent Data)> results = new List<(int, Result, Intent)>();
        private string title;
        private Menu menu;
        private bool menuQueued;
        private FragmentManager fragmentManager;

        public Intent Intent { get; set; }

        public ActionBar ActionBar { get; } = new ActionBar();

        public Application Application => Platform.App;

        public override Context ApplicationContext => Platform.App;

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed { get; private set; }

        public string Title
        {
            get => title ?? ActionBar.Title ?? DefaultTitle();
            set => title = value;
        }

        public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager(this);

        public virtual MenuInflater MenuInflater => new MenuInflater(this);

        public virtual LayoutInflater LayoutInflater => LayoutInflater.FromContext(this);

        internal DecorView Decor { get; private set; }

        internal Activity ResultTo { get; private set; }

        internal int RequestCode { get; private set; } = -1;

        internal Result ResultCode { get; private set; } = Result.Canceled;

        internal Intent ResultData { get; private set; }

        internal int State { get; private set; }

        internal bool IsResumed => State == 3;

        internal Menu OptionsMenu => menu;

        internal virtual IEnumerable<FragmentManager> FragmentManagers => fragmentManager == null ? Enumerable.Empty<FragmentManager>() : new[] { fragmentManager };

        private string DefaultTitle()
        {
            var label = GetType().GetCustomAttribute<ActivityAttribute>()?.Label
                ?? Platform.App?.GetType().GetCustomAttribute<ApplicationAttribute>()?.Label;
            return Runtime.Res.Text(label) ?? GetType().Name;
        }

        internal void Attach(Intent intent, Activity resultTo, int requestCode)
        {
            Intent = intent;
            ResultTo = resultTo;
            RequestCode = requestCode;
            Decor = new DecorView(this) { Window = this };
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnPostCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;

        // Home with the up indicator goes to the declared parent activity, as NavUtils does.
        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            var parent = GetType().GetCustomAttribute<ActivityAttribute>()?.ParentActivity;
            if (item.ItemId != HomeId || !ActionBar.HomeAsUp || parent == null)
            {
                return false;
            }

            var index = Platform.Stack.FindLastIndex(a => a.GetType() == parent && !a.IsFinishing);
            if (index < 0)
            {
                StartActivity(new Intent(this, parent));
            }
            else
            {
                foreach (var above in Platform.Stack.Skip(index + 1).Where(a => a != this).ToList())
                {
                    above.Finish();
                }
            }

            Finish();
            return true;
        }

        public virtual void OnBackPressed()
        {
            if (!FragmentManagers.Any(m => m.PopBackStackImmediate()))
            {
                Finish();
            }
        }

        public void SetContentView(int layoutResID)
        {
            Decor.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Decor, true);
        }

        public void SetContentView(View view)
        {
            Decor.RemoveAllViews();
            Decor.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
        }

        public View FindViewById(int id) => Decor.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Decor.FindViewById<T>(id);

        public void RunOnUiThread(Action action) => Platform.RunOnUi(action);

        public override void StartActivity(Intent intent) => Platform.StartActivity(this, intent, -1);

        public void StartActivityForResult(Intent intent, int requestCode) => Platform.StartActivity(this, intent, requestCode);

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            if (!IsFinishing)
            {
                IsFinishing = true;
                Platform.Finish(this);
            }
        }

        public void InvalidateOptionsMenu()
        {
            Platform.RunOnUi(() =>
            {
                if (!menuQueued)
                {
                    menuQueued = true;
                    Platform.Post(BuildMenu);
                }
            });
        }

        internal void AddResult(Activity finished)
        {
            if (finished.RequestCode >= 0 && finished.ResultTo == this)
            {
                results.Add((finished.RequestCode, finished.ResultCode, finished.ResultData));
                finished.RequestCode = -1;
            }
        }

        private void BuildMenu()
        {
            menuQueued = false;
            if (State < 1 || IsDestroyed)
            {
                return;
            }

            var built = new Menu();
            if (OnCreateOptionsMenu(built))
            {
                foreach (var f in MenuFragments)
                {
                    f.OnCreateOptionsMenu(built, MenuInflater);
                }

                OnPrepareOptionsMenu(built);
                foreach (var f in MenuFragments)
                {
                    f.OnPrepareOptionsMenu(built);
                }

                menu = built;
            }
            else
            {
                menu = null;
            }
        }

        internal IEnumerable<Fragment> MenuFragments => FragmentManagers.SelectMany(m => m.Added).Where(f => f.HasMenu).ToList();

        // An item chosen from the options menu or the home button: the activity first, then its fragments.
        internal void SelectMenuItem(IMenuItem item)
        {
            if (item.ActionProvider != null && item.ActionProvider.PerformDefaultAction())
            {
                return;
            }

            if (!OnOptionsItemSelected(item))
            {
                MenuFragments.FirstOrDefault(f => f.OnOptionsItemSelected(item));
            }
        }

        internal void PerformCreate()
        {
            State = 1;
            // OnCreate, and later OnPostCreate, always get null here; Android passes the saved
            // state bundle when it recreates an activity.
            OnCreate(null);
            Dispatch();
        }

        internal void PerformStartAndResume(bool restart)
        {
            if (restart && State < 2)
            {
                OnRestart();
            }

            if (State < 2)
            {
                OnStart();
                State = 2;
                Dispatch();
            }

            if (!restart)
            {
                OnPostCreate(null);
            }

            PerformResume();
        }

        internal void PerformResume()
        {
            foreach (var (code, result, data) in results.ToList())
            {
                OnActivityResult(code, result, data);
            }

            results.Clear();
            OnResume();
            State = 3;
            Dispatch();
            OnPostResume();
            InvalidateOptionsMenu();
            Platform.LayoutDirty = true;
        }

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        internal void PerformPause()
        {
            State = 2;
            Dispatch();
            OnPause();
        }

        internal void PerformStop()
        {
            if (State < 2)
            {
                return;
            }

            // The bundle filled here is thrown away and never given back, unlike Android, which
            // keeps it to restore a recreated activity.
            OnSaveInstanceState(new Bundle());
            State = 1;
            Dispatch();
            OnStop();
        }

        internal void PerformDestroy()
        {
            if (IsDestroyed)
            {
                return;
            }

            State = 0;
            Dispatch();
            IsDestroyed = true;
            OnDestroy();
        }

        private void Dispatch()
        {
            foreach (var manager in FragmentManagers.ToList())
            {
                manager.MoveAll(State);
            }
        }
    }
}
