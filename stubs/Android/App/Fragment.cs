// Stand-in for Android.App.Fragment, FragmentManager and FragmentTransaction: fragments follow
// their activity's lifecycle, put their view into their container and add to its options menu.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Fragment : Java.Lang.Object
    {
        private bool hasOptionsMenu;
        private bool menuVisible = true;

        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public Bundle Arguments { get; set; }

        public Activity Activity => Host;

        public FragmentManager FragmentManager => Manager;

        public View View { get; private set; }

        public string Tag { get; internal set; }

        public int Id => Container?.Id ?? 0;

        public bool IsAdded => Host != null && Manager != null && Manager.Added.Contains(this);

        public bool IsHidden { get; internal set; }

        public bool IsVisible => IsAdded && !IsHidden && View != null && View.IsShown;

        public bool IsResumed => State == 3;

        public virtual bool UserVisibleHint { get; set; } = true;

        public Resources Resources => (Host ?? throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to Activity")).Resources;

        internal Activity Host { get; set; }

        internal FragmentManager Manager { get; set; }

        internal ViewGroup Container { get; set; }

        internal int State { get; private set; }

        internal bool HasMenu => hasOptionsMenu && menuVisible && !IsHidden && State >= 1;

        public void SetHasOptionsMenu(bool hasMenu)
        {
            hasOptionsMenu = hasMenu;
            Host?.InvalidateOptionsMenu();
        }

        public virtual void SetMenuVisibility(bool menuVisible)
        {
            this.menuVisible = menuVisible;
            Host?.InvalidateOptionsMenu();
        }

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// With no host this throws NullReferenceException, while Android throws
        /// IllegalStateException for a fragment not attached to an activity.
        /// </summary>
        public void StartActivity(Intent intent) => Host.StartActivity(intent);

        public void StartActivityForResult(Intent intent, int requestCode) => Host.StartActivityForResult(intent, requestCode);

        public virtual void OnAttach(Activity activity)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual void OnPrepareOptionsMenu(IMenu menu)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        internal virtual View CreateView(LayoutInflater inflater) => OnCreateView(inflater, Container, null);

        internal virtual void AttachView(View view) => Container?.AddView(view);

        internal virtual void DetachView(View view) => view.Parent?.RemoveView(view);

        // Steps the fragment up or down its lifecycle to the given state (0 none, 1 created, 2 started, 3 resumed).
        internal void MoveTo(int target)
        {
            while (State < target)
            {
                switch (State)
                {
                    case 0:
                        OnAttach(Host);
                        // OnCreate, OnViewCreated and OnActivityCreated always get null, and the
                        // bundle passed to OnSaveInstanceState below is dropped, unlike Android,
                        // which hands saved state back to a recreated fragment.
                        OnCreate(null);
                        View = CreateView(LayoutInflater.FromContext(Host));
                        if (View != null)
                        {
                            AttachView(View);
                            OnViewCreated(View, null);
                        }

                        OnActivityCreated(null);
                        State = 1;
                        if (hasOptionsMenu)
                        {
                            Host.InvalidateOptionsMenu();
                        }

                        break;
                    case 1:
                        OnStart();
                        State = 2;
                        break;
                    default:
                        OnResume();
                        State = 3;
                        break;
                }
            }

            while (State > target)
            {
                switch (State)
                {
                    case 3:
                        OnPause();
                        State = 2;
                        break;
                    case 2:
                        OnSaveInstanceState(new Bundle());
                        OnStop();
                        State = 1;
                        break;
                    default:
                        OnDestroyView();
                        if (View != null)
                        {
                            DetachView(View);
                        }

                        View = null;
                        OnDestroy();
                        OnDetach();
                        State = 0;
                        if (hasOptionsMenu)
                        {
                            Host.InvalidateOptionsMenu();
                        }

                        break;
                }
            }
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly List<List<Action>> backStack = new List<List<Action>>();

        internal FragmentManager(Activity host)
        {
            Host = host;
        }

        internal Activity Host { get; }

        internal List<Fragment> Added { get; } = new List<Fragment>();

        public int BackStackEntryCount => backStack.Count;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentByTag(string tag) => Added.LastOrDefault(f => f.Tag == tag);

        public Fragment FindFragmentById(int id) => Added.LastOrDefault(f => f.Id == id);

        /// <summary>
        /// Runs nothing and always returns true, unlike Android, which runs committed transactions
        /// at once and returns whether there were any. Here they stay posted until the queue
        /// reaches them.
        /// </summary>
        public bool ExecutePendingTransactions() => true;

        public void PopBackStack() => Platform.Post(() => PopBackStackImmediate());

        public bool PopBackStackImmediate()
        {
            if (backStack.Count == 0)
            {
                return false;
            }

            var undo = backStack[backStack.Count - 1];
            backStack.RemoveAt(backStack.Count - 1);
            undo.ForEach(a => a());
            return true;
        }

        internal void PushBackStack(List<Action> undo) => backStack.Add(undo);

        internal void AddNow(Fragment fragment, ViewGroup container, string tag)
        {
            if (fragment.IsAdded)
            {
                throw new Java.Lang.IllegalStateException("Fragment already added: " + fragment.GetType().Name);
            }

            fragment.Host = Host;
            fragment.Manager = this;
            fragment.Container = container;
            fragment.Tag = tag;
            Added.Add(fragment);
            fragment.MoveTo(Math.Min(Host.State, 3));
        }

        internal void RemoveNow(Fragment fragment)
        {
            if (Added.Remove(fragment))
            {
                fragment.MoveTo(0);
            }
        }

        internal void MoveAll(int state)
        {
            foreach (var fragment in Added.ToList())
            {
                fragment.MoveTo(state);
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Action> ops = new List<Action>();
        private readonly List<Action> undo = new List<Action>();
        private bool toBackStack;

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        private ViewGroup ContainerOf(int containerViewId) =>
            manager.Host.FindViewById(containerViewId) as ViewGroup ?? throw new ArgumentException("No view found for id 0x" + containerViewId.ToString("x") + " (" + Res.Name(containerViewId) + ")");

        public FragmentTransaction Add(Fragment fragment, string tag) => Op(() => manager.AddNow(fragment, null, tag), () => manager.RemoveNow(fragment));

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) =>
            Op(() => manager.AddNow(fragment, ContainerOf(containerViewId), tag), () => manager.RemoveNow(fragment));

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            ops.Add(() =>
            {
                var container = ContainerOf(containerViewId);
                foreach (var old in manager.Added.Where(f => f.Container == container).ToList())
                {
                    manager.RemoveNow(old);
                    undo.Insert(0, () => manager.AddNow(old, container, old.Tag));
                }

                manager.AddNow(fragment, container, tag);
                undo.Insert(0, () => manager.RemoveNow(fragment));
            });
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment) => Op(() => manager.RemoveNow(fragment), () => manager.AddNow(fragment, fragment.Container, fragment.Tag));

        /// <summary>
        /// The name is ignored in this stub; Android stores it on the back stack entry so that the
        /// entry can be popped by name.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name)
        {
            toBackStack = true;
            return this;
        }

        private FragmentTransaction Op(Action op, Action reverse)
        {
            ops.Add(() =>
            {
                op();
                undo.Insert(0, reverse);
            });
            return this;
        }

        /// <summary>
        /// Always returns 0 and has no check on saved state. Android returns the back stack entry
        /// id, or a negative number without AddToBackStack, and throws IllegalStateException once
        /// the activity has saved its state.
        /// </summary>
        public int Commit()
        {
            Platform.Post(CommitNow);
            return 0;
        }

        public int CommitAllowingStateLoss() => Commit();

        public void CommitNow()
        {
            ops.ForEach(a => a());
            if (toBackStack)
            {
                manager.PushBackStack(undo);
            }
        }
    }
}
