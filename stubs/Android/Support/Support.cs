// Stand-in for the Android support libraries (Android.Support.V4 and V13): ViewPager with its
// fragment state adapters, DrawerLayout with ActionBarDrawerToggle, SwipeRefreshLayout, and the
// support fragments (Fragment, FragmentActivity, FragmentManager, DialogFragment).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
    using View = Android.Views.View;

    public abstract class PagerAdapter : Java.Lang.Object
    {
        protected PagerAdapter()
        {
        }

        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        internal ViewPager Pager { get; set; }

        public abstract int Count { get; }

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException("Required method instantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => throw new NotSupportedException("Required method destroyItem was not overridden");

        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public virtual void StartUpdate(ViewGroup container)
        {
        }

        public virtual void FinishUpdate(ViewGroup container)
        {
        }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public void NotifyDataSetChanged() => Platform.RunOnUi(() => Pager?.Repopulate());
    }

    // Shows the adapter's current page; a new page is made when CurrentItem changes.
    public class ViewPager : ViewGroup
    {
        private readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        private PagerAdapter adapter;
        private Java.Lang.Object page;
        private int current;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Only the current page is ever kept alive and this limit is never read, unlike Android's
        /// ViewPager, which also keeps this many pages on each side of the current one
        /// instantiated.
        /// </summary>
        public int OffscreenPageLimit { get; set; } = 1;

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                Changed();
                ClearPage();
                if (adapter != null)
                {
                    adapter.Pager = null;
                }

                adapter = value;
                current = 0;
                if (adapter != null)
                {
                    adapter.Pager = this;
                    PopulateOrWait();
                }
            }
        }

        public int CurrentItem
        {
            get => current;
            set => SetCurrentItem(value, true);
        }

        /// <summary>
        /// smoothScroll is ignored and the page switches at once; listeners only ever get
        /// OnPageSelected, never OnPageScrolled or OnPageScrollStateChanged as Android's ViewPager
        /// sends them.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            Changed();
            if (adapter == null || adapter.Count == 0)
            {
                return;
            }

            item = Math.Max(0, Math.Min(item, adapter.Count - 1));
            if (item == current && page != null)
            {
                return;
            }

            ClearPage();
            current = item;
            PopulateOrWait();
            foreach (var listener in listeners.ToList())
            {
                listener.OnPageSelected(item);
            }
        }

        public void SetOnPageChangeListener(IOnPageChangeListener listener)
        {
            listeners.RemoveAll(l => l == single);
            single = listener;
            if (listener != null)
            {
                listeners.Add(listener);
            }
        }

        private IOnPageChangeListener single;

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);

        internal override string Describe() => adapter == null ? null : "page " + current + "/" + adapter.Count;

        internal void Repopulate()
        {
            ClearPage();
            current = Math.Max(0, Math.Min(current, adapter.Count - 1));
            Populate();
        }

        // Before its first layout the pager only notes the page, as Android's does; the page is made when it is measured.
        private void PopulateOrWait()
        {
            if (laidOut)
            {
                Populate();
            }
            else
            {
                RequestLayout();
            }
        }

        private bool laidOut;

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            laidOut = true;
            if (page == null && adapter != null)
            {
                Populate();
            }

            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        private void Populate()
        {
            if (adapter.Count == 0)
            {
                return;
            }

            adapter.StartUpdate(this);
            page = adapter.InstantiateItem(this, current);
            adapter.SetPrimaryItem(this, current, page);
            adapter.FinishUpdate(this);
        }

        private void ClearPage()
        {
            if (page == null)
            {
                return;
            }

            adapter.StartUpdate(this);
            adapter.DestroyItem(this, current, page);
            adapter.FinishUpdate(this);
            page = null;
        }

        public interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged(int state);

            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);

            void OnPageSelected(int position);
        }
    }
}

namespace Android.Support.V4.Widget
{
    using View = Android.Views.View;

    // The first child is the content; a child with layout_gravity start, left, end or right is a drawer.
    public class DrawerLayout : ViewGroup
    {
        private readonly List<IDrawerListener> listeners = new List<IDrawerListener>();
        private readonly HashSet<View> open = new HashSet<View>();

        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal IEnumerable<View> Drawers => Children.Where(IsDrawer);

        internal IEnumerable<View> OpenDrawers => Drawers.Where(open.Contains);

        private static bool IsDrawer(View child) =>
            child.LayoutParameters is MarginLayoutParams lp && (lp.Gravity & (GravityFlags.Left | GravityFlags.Right)) != 0;

        public void SetDrawerListener(IDrawerListener listener)
        {
            listeners.Clear();
            if (listener != null)
            {
                listeners.Add(listener);
            }
        }

        public void AddDrawerListener(IDrawerListener listener) => listeners.Add(listener);

        /// <summary>
        /// When no drawer has the given gravity this falls back to the first drawer, where the
        /// support library's OpenDrawer and CloseDrawer throw an IllegalArgumentException.
        /// </summary>
        private View DrawerFor(int gravity) => Drawers.FirstOrDefault(d => (((MarginLayoutParams)d.LayoutParameters).Gravity & (GravityFlags)gravity) != 0) ?? Drawers.FirstOrDefault();

        public bool IsDrawerOpen(View drawer) => open.Contains(drawer);

        /// <summary>
        /// The gravity is ignored: this is true when any drawer is open, where the support library
        /// checks only the drawer with that gravity.
        /// </summary>
        public bool IsDrawerOpen(int gravity) => OpenDrawers.Any();

        public void OpenDrawer(int gravity) => OpenDrawer(DrawerFor(gravity));

        public void CloseDrawer(int gravity) => CloseDrawer(DrawerFor(gravity));

        /// <summary>
        /// The drawer opens at once with no slide animation, so listeners get OnDrawerOpened
        /// immediately and never OnDrawerSlide or OnDrawerStateChanged, unlike the support library.
        /// </summary>
        public void OpenDrawer(View drawer)
        {
            if (!IsDrawer(drawer))
            {
                throw new ArgumentException("View " + drawer + " is not a sliding drawer");
            }

            Changed();
            if (open.Add(drawer))
            {
                listeners.ToList().ForEach(l => l.OnDrawerOpened(drawer));
            }
        }

        public void CloseDrawer(View drawer)
        {
            if (!IsDrawer(drawer))
            {
                throw new ArgumentException("View " + drawer + " is not a sliding drawer");
            }

            Changed();
            if (open.Remove(drawer))
            {
                listeners.ToList().ForEach(l => l.OnDrawerClosed(drawer));
            }
        }

        public void CloseDrawers()
        {
            foreach (var drawer in OpenDrawers.ToList())
            {
                CloseDrawer(drawer);
            }
        }

        public interface IDrawerListener
        {
            void OnDrawerClosed(View drawerView);

            void OnDrawerOpened(View drawerView);

            void OnDrawerSlide(View drawerView, float slideOffset);

            void OnDrawerStateChanged(int newState);
        }
    }

    // Pulling the content down calls the listener and shows the spinner until Refreshing is cleared.
    public class SwipeRefreshLayout : ViewGroup
    {
        private IOnRefreshListener listener;
        private bool refreshing;

        public SwipeRefreshLayout(Context context) : base(context)
        {
        }

        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler Refresh;

        public bool Refreshing
        {
            get => refreshing;
            set
            {
                Changed();
                refreshing = value;
            }
        }

        public void SetOnRefreshListener(IOnRefreshListener listener) => this.listener = listener;

        /// <summary>
        /// Each id is only looked up and the colors are not kept, unlike the support library, which
        /// uses them for the spinner.
        /// </summary>
        public void SetColorSchemeResources(params int[] colorResIds)
        {
            foreach (var id in colorResIds)
            {
                Resources.GetColor(id);
            }
        }

        public void SetColorSchemeColors(params int[] colors)
        {
        }

        internal void Pull()
        {
            Refreshing = true;
            listener?.OnRefresh();
            Refresh?.Invoke(this, EventArgs.Empty);
        }

        internal override string Describe() => refreshing ? "(refreshing)" : null;

        public interface IOnRefreshListener
        {
            void OnRefresh();
        }
    }
}

namespace Android.Support.V4.App
{
    using Android.Support.V4.View;
    using Android.Support.V4.Widget;
    using View = Android.Views.View;

    public class Fragment : Android.App.Fragment
    {
        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new FragmentActivity Activity => base.Activity as FragmentActivity;

        public new FragmentManager FragmentManager => base.FragmentManager as FragmentManager;
    }

    public class FragmentActivity : Android.App.Activity
    {
        private FragmentManager supportManager;

        public FragmentManager SupportFragmentManager => supportManager ??= new FragmentManager(this);

        internal override IEnumerable<Android.App.FragmentManager> FragmentManagers =>
            base.FragmentManagers.Concat(supportManager == null ? Enumerable.Empty<Android.App.FragmentManager>() : new[] { supportManager });
    }

    public class FragmentManager : Android.App.FragmentManager
    {
        internal FragmentManager(Android.App.Activity host) : base(host)
        {
        }

        public new FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
    }

    public class FragmentTransaction : Android.App.FragmentTransaction
    {
        internal FragmentTransaction(FragmentManager manager) : base(manager)
        {
        }
    }

    // Its view is shown in its Dialog, which shows while the fragment is started.
    public class DialogFragment : Fragment
    {
        private bool cancelable = true;

        public Dialog Dialog { get; private set; }

        public bool Cancelable
        {
            get => cancelable;
            set
            {
                cancelable = value;
                Dialog?.SetCancelable(value);
            }
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Host);

        public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();

        public void Dismiss() => Platform.RunOnUi(() =>
        {
            Dialog?.Dismiss();
            Manager?.RemoveNow(this);
        });

        internal override Android.Views.View CreateView(LayoutInflater inflater)
        {
            Dialog = OnCreateDialog(null);
            Dialog.SetCancelable(cancelable);
            Dialog.DismissEvent += (s, e) => Manager?.RemoveNow(this);
            return base.CreateView(inflater);
        }

        internal override void AttachView(View view) => Dialog.SetContentView(view);

        internal override void DetachView(View view)
        {
            Dialog?.Dismiss();
            base.DetachView(view);
        }

        public override void OnStart()
        {
            base.OnStart();
            Dialog?.Show();
        }

        /// <summary>
        /// The dialog is left showing when the fragment stops, unlike the support library's
        /// DialogFragment, which hides it here.
        /// </summary>
        public override void OnStop()
        {
            base.OnStop();
        }
    }

    public abstract class FragmentStatePagerAdapter : PagerAdapter
    {
        private readonly FragmentManager manager;
        private readonly PagerFragments pages = new PagerFragments();

        protected FragmentStatePagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected FragmentStatePagerAdapter(FragmentManager fm)
        {
            manager = fm;
        }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position) => pages.Instantiate(GetItem(position));

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) => pages.SetPrimary((Android.App.Fragment)@object);

        public override void FinishUpdate(ViewGroup container) => pages.Finish(manager, container);

        /// <summary>
        /// The fragment is removed without saving its state, unlike the support library's
        /// FragmentStatePagerAdapter, which keeps the saved state and restores it when that page is
        /// made again.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => pages.Destroy(manager, (Android.App.Fragment)@object);

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => ((Android.App.Fragment)@object).View == view;
    }

    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        private readonly Android.App.Activity activity;
        private readonly DrawerLayout drawerLayout;

        public ActionBarDrawerToggle(Android.App.Activity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            this.activity = activity;
            this.drawerLayout = drawerLayout;
            // The resources are only looked up; the toggle draws no indicator, and its listener
            // methods, SyncState and OnConfigurationChanged do nothing, where the support library
            // updates the indicator and its description.
            activity.Resources.GetDrawable(drawerImageRes);
            activity.GetString(openDrawerContentDescRes);
            activity.GetString(closeDrawerContentDescRes);
        }

        public bool DrawerIndicatorEnabled { get; set; } = true;

        public virtual void OnDrawerClosed(View drawerView)
        {
        }

        public virtual void OnDrawerOpened(View drawerView)
        {
        }

        public virtual void OnDrawerSlide(View drawerView, float slideOffset)
        {
        }

        public virtual void OnDrawerStateChanged(int newState)
        {
        }

        public void SyncState()
        {
        }

        public void OnConfigurationChanged(Configuration newConfig)
        {
        }

        // The home button opens a closed drawer and closes an open one.
        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == null || item.ItemId != Android.App.Activity.HomeId || !DrawerIndicatorEnabled)
            {
                return false;
            }

            // The first drawer is toggled whatever its gravity, where the support library toggles
            // the drawer at the start edge.
            var drawer = drawerLayout.Drawers.FirstOrDefault();
            if (drawer != null && drawerLayout.IsDrawerOpen(drawer))
            {
                drawerLayout.CloseDrawer(drawer);
            }
            else if (drawer != null)
            {
                drawerLayout.OpenDrawer(drawer);
            }

            return true;
        }
    }
}

namespace Android.Support.V13.App
{
    using Android.Support.V4.View;
    using View = Android.Views.View;

    public abstract class FragmentStatePagerAdapter : PagerAdapter
    {
        private readonly FragmentManager manager;
        private readonly PagerFragments pages = new PagerFragments();

        protected FragmentStatePagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected FragmentStatePagerAdapter(FragmentManager fm)
        {
            manager = fm;
        }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position) => pages.Instantiate(GetItem(position));

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) => pages.SetPrimary((Fragment)@object);

        public override void FinishUpdate(ViewGroup container) => pages.Finish(manager, container);

        /// <summary>
        /// As in the V4 adapter, the fragment is removed without its state being saved for when the
        /// page is made again.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => pages.Destroy(manager, (Fragment)@object);

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;
    }
}

namespace Android.Runtime
{
    // What both fragment state pager adapters do: a page is added hidden from the menu and not
    // user-visible, the primary page is made visible, and pages are added when the update ends.
    internal sealed class PagerFragments
    {
        private readonly List<Fragment> pending = new List<Fragment>();
        private Fragment primary;

        internal Java.Lang.Object Instantiate(Fragment fragment)
        {
            fragment.SetMenuVisibility(false);
            fragment.UserVisibleHint = false;
            pending.Add(fragment);
            return fragment;
        }

        internal void SetPrimary(Fragment fragment)
        {
            if (fragment == primary)
            {
                return;
            }

            if (primary != null)
            {
                primary.SetMenuVisibility(false);
                primary.UserVisibleHint = false;
            }

            fragment.SetMenuVisibility(true);
            fragment.UserVisibleHint = true;
            primary = fragment;
        }

        internal void Finish(FragmentManager manager, ViewGroup container)
        {
            foreach (var fragment in pending.ToList())
            {
                pending.Remove(fragment);
                manager.AddNow(fragment, container, null);
            }
        }

        internal void Destroy(FragmentManager manager, Fragment fragment)
        {
            pending.Remove(fragment);
            if (primary == fragment)
            {
                primary = null;
            }

            manager.RemoveNow(fragment);
        }
    }
}
