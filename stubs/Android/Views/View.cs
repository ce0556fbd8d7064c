// Stand-in for Android.Views.View and ViewGroup: views keep their state (id, text, visibility,
// tag, layout params, children, handlers) and get positions and sizes from a measure and layout
// pass run after each UI message, as a frame would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        FillHorizontal = 7,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
        FillVertical = 112,
        Fill = 119,
        Start = 8388611,
        End = 8388613,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }

    public enum DragAction
    {
        Started = 1,
        Location = 2,
        Drop = 3,
        Ended = 4,
        Entered = 5,
        Exited = 6,
    }

    public class ContextThemeWrapper : ContextWrapper
    {
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        private readonly float x;
        private readonly float y;

        private MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            this.x = x;
            this.y = y;
        }

        public MotionEventActions Action { get; }

        public MotionEventActions ActionMasked => Action;

        public float RawX => x;

        public float RawY => y;

        public float GetX() => x;

        public float GetY() => y;

        /// <summary>
        /// The downTime, eventTime and metaState arguments are ignored in this stub, and the event
        /// keeps one point for both forms. RawX and RawY therefore equal GetX and GetY. On Android,
        /// raw coordinates are on the screen, while GetX and GetY are relative to the view.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
            new MotionEvent(action, x, y);
    }

    public class DragEvent : Java.Lang.Object
    {
        private readonly float x;
        private readonly float y;

        internal DragEvent(DragAction action, float x, float y, Java.Lang.Object localState)
        {
            Action = action;
            this.x = x;
            this.y = y;
            LocalState = localState;
        }

        public DragAction Action { get; }

        public Java.Lang.Object LocalState { get; }

        /// <summary>
        /// Always null in this stub. On Android, a Drop event carries the ClipData given to
        /// StartDrag.
        /// </summary>
        public ClipData ClipData => null;

        public float GetX() => x;

        public float GetY() => y;
    }

    public class View : Java.Lang.Object
    {
        private static int nextGeneratedId;
        private ViewStates visibility;
        private bool selected;
        private bool enabled = true;
        private ViewGroup.LayoutParams layoutParameters;
        private IOnClickListener clickListener;
        private IOnTouchListener touchListener;
        private IOnDragListener dragListener;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            if (attrs is XmlAttributes a)
            {
                var id = a["id"];
                if (id != null && id.Contains('/'))
                {
                    Id = Res.Id("id", id.Substring(id.IndexOf('/') + 1), true);
                }

                visibility = a["visibility"] == "gone" ? ViewStates.Gone : a["visibility"] == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                enabled = a["enabled"] != "false";
                Clickable = a["clickable"] == "true";
                Background = ReadDrawable(a["background"]);
                var padding = Res.Size(a["padding"], 0);
                SetPadding(Res.Size(a["paddingLeft"], padding), Res.Size(a["paddingTop"], padding), Res.Size(a["paddingRight"], padding), Res.Size(a["paddingBottom"], padding));
            }
        }

        /// <summary>
        /// The defStyle argument is ignored in this stub. On Android, the style's attribute values
        /// are applied to the view.
        /// </summary>
        public View(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public event EventHandler Click;

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<DragEventArgs> Drag;

        public Context Context { get; }

        public int Id { get; set; }

        public object Tag { get; set; }

        public ViewGroup Parent { get; internal set; }

        public Resources Resources => Context.Resources;

        public ViewStates Visibility
        {
            get => visibility;
            set
            {
                Changed();
                visibility = value;
            }
        }

        public bool Enabled
        {
            get => enabled;
            set
            {
                Changed();
                enabled = value;
            }
        }

        public bool Selected
        {
            get => selected;
            set
            {
                Changed();
                selected = value;
            }
        }

        public bool Clickable { get; set; }

        public bool Focusable { get; set; }

        public float Alpha { get; set; } = 1f;

        public float TranslationX { get; set; }

        public float TranslationY { get; set; }

        public Drawable Background { get; set; }

        public ViewGroup.LayoutParams LayoutParameters
        {
            get => layoutParameters;
            set
            {
                layoutParameters = value;
                RequestLayout();
            }
        }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        public int Width => Right - Left;

        public int Height => Bottom - Top;

        public View RootView => Parent == null ? this : Parent.RootView;

        // Shown when it and all its parents are visible and it is in a window.
        public bool IsShown => visibility == ViewStates.Visible && (Parent == null ? this is DecorView || Window != null : Parent.IsShown);

        internal Java.Lang.Object Window { get; set; }

        internal bool HasClickHandler => Click != null || clickListener != null;

        internal bool HasTouchHandler => Touch != null || touchListener != null;

        internal bool HasDragHandler => Drag != null || dragListener != null;

        public static int GenerateViewId() => Interlocked.Increment(ref nextGeneratedId);

        public float GetX() => Left + TranslationX;

        public float GetY() => Top + TranslationY;

        public void SetX(float x) => TranslationX = x - Left;

        public void SetY(float y) => TranslationY = y - Top;

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
            RequestLayout();
        }

        public void SetBackgroundDrawable(Drawable background) => Background = background;

        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : Context.Resources.GetDrawable(resid);

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetOnClickListener(IOnClickListener listener) => clickListener = listener;

        public void SetOnTouchListener(IOnTouchListener listener) => touchListener = listener;

        public void SetOnDragListener(IOnDragListener listener) => dragListener = listener;

        public View FindViewById(int id) => FindById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindById(id);

        internal virtual View FindById(int id) => id != 0 && Id == id ? this : null;

        public bool Post(Action action)
        {
            Platform.Post(action);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis) => new Android.OS.Handler().PostDelayed(action, delayMillis);

        public void RequestLayout() => Platform.LayoutDirty = true;

        /// <summary>
        /// Empty in this stub, so nothing is redrawn. On Android, this schedules a redraw of the
        /// view.
        /// </summary>
        public void Invalidate()
        {
        }

        /// <summary>
        /// A disabled view returns false here without calling any handler. Android's PerformClick
        /// calls the click listener whether or not the view is enabled.
        /// </summary>
        public virtual bool PerformClick()
        {
            if (!enabled)
            {
                return false;
            }

            clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return HasClickHandler;
        }

        public bool CallOnClick() => PerformClick();

        // Touches go to the touch listener or Touch handlers first, as on a phone.
        internal bool DispatchTouch(MotionEvent e)
        {
            if (touchListener != null && touchListener.OnTouch(this, e))
            {
                return true;
            }

            if (Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                return args.Handled;
            }

            return false;
        }

        internal bool DispatchDrag(DragEvent e)
        {
            if (dragListener != null)
            {
                return dragListener.OnDrag(this, e);
            }

            var args = new DragEventArgs(true, e);
            Drag?.Invoke(this, args);
            return Drag != null && args.Handled;
        }

        /// <summary>
        /// The clip data and flags are ignored in this stub, and it always returns true. No Started
        /// event is sent to other views. On Android, the call returns false when the drag cannot
        /// start.
        /// </summary>
        public bool StartDrag(ClipData data, DragShadowBuilder shadowBuilder, Java.Lang.Object myLocalState, int flags)
        {
            if (shadowBuilder != null)
            {
                shadowBuilder.OnProvideShadowMetrics(new Point(), new Point());
            }

            DragState.Current = new DragState(this, myLocalState);
            return true;
        }

        // Views attached to a shown window may only be changed on the UI thread.
        internal void Changed()
        {
            if (Platform.Loop != null && !Platform.OnUiThread && RootView is DecorView)
            {
                throw new CalledFromWrongThreadException();
            }

            RequestLayout();
        }

        internal static Drawable ReadDrawable(string value)
        {
            if (string.IsNullOrEmpty(value) || value == "@null")
            {
                return null;
            }

            if (value.StartsWith("#") || value.StartsWith("@color/") || value.StartsWith("@android:color/"))
            {
                return new ColorDrawable(value.StartsWith("@android:") ? Color.Transparent : new Color(Res.ParseColor(value)));
            }

            var name = value.Substring(value.IndexOf('/') + 1);
            if (value.StartsWith("@drawable/") && !Res.HasDrawable(name))
            {
                throw new Resources.NotFoundException("Drawable resource " + value + " not found");
            }

            return new Drawable(name);
        }

        // The state the device's screen shows after the view's kind and id.
        internal virtual string Describe() => null;

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        /// <summary>
        /// For an AtMost spec this stub returns the smaller of content and spec size. Android's
        /// default View measure returns the spec size for AtMost and Exactly, and the suggested
        /// minimum size for Unspecified.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var width = ResolveSize(ContentWidth + PaddingLeft + PaddingRight, widthMeasureSpec);
            SetMeasuredDimension(width, ResolveSize(ContentHeight(width - PaddingLeft - PaddingRight) + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        internal virtual int ContentWidth => 0;

        internal virtual int ContentHeight(int width) => 0;

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        public void Layout(int l, int t, int r, int b)
        {
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            OnLayout(true, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        internal void MeasureAndLayout(int width, int height)
        {
            Measure(MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(height, MeasureSpecMode.Exactly));
            Layout(0, 0, MeasuredWidth, MeasuredHeight);
        }

        public static int ResolveSize(int size, int measureSpec)
        {
            var specSize = MeasureSpec.GetSize(measureSpec);
            switch (MeasureSpec.GetMode(measureSpec))
            {
                case MeasureSpecMode.Exactly: return specSize;
                case MeasureSpecMode.AtMost: return Math.Min(size, specSize);
                default: return size;
            }
        }

        public static class MeasureSpec
        {
            private const int ModeMask = 3 << 30;

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);

            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);

            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
        }

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnDragListener
        {
            bool OnDrag(View v, DragEvent e);
        }

        public class DragShadowBuilder : Java.Lang.Object
        {
            public DragShadowBuilder(View view)
            {
                View = view;
            }

            public View View { get; }

            public virtual void OnProvideShadowMetrics(Point shadowSize, Point shadowTouchPoint)
            {
                shadowSize.Set(View.Width, View.Height);
                shadowTouchPoint.Set(View.Width / 2, View.Height / 2);
            }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }

        public class DragEventArgs : EventArgs
        {
            public DragEventArgs(bool handled, DragEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public DragEvent Event { get; }
        }
    }

    // The drag a view started with StartDrag, until the device drops it.
    internal sealed class DragState
    {
        internal DragState(View source, Java.Lang.Object localState)
        {
            Source = source;
            LocalState = localState;
        }

        internal static DragState Current { get; set; }

        internal View Source { get; }

        internal Java.Lang.Object LocalState { get; }
    }

    public abstract class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ChildCount => children.Count;

        internal IReadOnlyList<View> Children => children;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public int IndexOfChild(View child) => children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());

        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null)
            {
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }

            Changed();
            child.LayoutParameters = @params ?? GenerateDefaultLayoutParams();
            child.Parent = this;
            children.Insert(index < 0 || index > children.Count ? children.Count : index, child);
        }

        public virtual void RemoveView(View view)
        {
            Changed();
            if (children.Remove(view))
            {
                view.Parent = null;
            }
        }

        public virtual void RemoveViewAt(int index) => RemoveView(children[index]);

        public virtual void RemoveAllViews()
        {
            Changed();
            foreach (var child in children)
            {
                child.Parent = null;
            }

            children.Clear();
        }

        internal override View FindById(int id)
        {
            if (id != 0 && Id == id)
            {
                return this;
            }

            foreach (var child in children)
            {
                var found = child.FindById(id);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        protected internal virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new MarginLayoutParams(Context, attrs);

        protected virtual LayoutParams GenerateDefaultLayoutParams() => new MarginLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
        {
            var mode = MeasureSpec.GetMode(spec);
            var size = Math.Max(0, MeasureSpec.GetSize(spec) - padding);
            if (childDimension >= 0)
            {
                return MeasureSpec.MakeMeasureSpec(childDimension, MeasureSpecMode.Exactly);
            }

            if (mode == MeasureSpecMode.Unspecified)
            {
                return MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            }

            return MeasureSpec.MakeMeasureSpec(size, childDimension == LayoutParams.MatchParent ? mode : MeasureSpecMode.AtMost);
        }

        internal static (int Left, int Top, int Right, int Bottom) Margins(View child) =>
            child.LayoutParameters is MarginLayoutParams m ? (m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin) : (0, 0, 0, 0);

        protected void MeasureChildWithMargins(View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
        {
            var m = Margins(child);
            var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams();
            child.Measure(
                GetChildMeasureSpec(parentWidthMeasureSpec, PaddingLeft + PaddingRight + m.Left + m.Right + widthUsed, lp.Width),
                GetChildMeasureSpec(parentHeightMeasureSpec, PaddingTop + PaddingBottom + m.Top + m.Bottom + heightUsed, lp.Height));
        }

        internal IEnumerable<View> Shown => children.Where(c => c.Visibility != ViewStates.Gone);

        // By default children lie on top of each other, as in a FrameLayout.
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int width = 0, height = 0;
            foreach (var child in Shown)
            {
                MeasureChildWithMargins(child, widthMeasureSpec, 0, heightMeasureSpec, 0);
                var m = Margins(child);
                width = Math.Max(width, child.MeasuredWidth + m.Left + m.Right);
                height = Math.Max(height, child.MeasuredHeight + m.Top + m.Bottom);
            }

            SetMeasuredDimension(ResolveSize(width + PaddingLeft + PaddingRight, widthMeasureSpec), ResolveSize(height + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            foreach (var child in Shown)
            {
                var m = Margins(child);
                child.Layout(PaddingLeft + m.Left, PaddingTop + m.Top, PaddingLeft + m.Left + child.MeasuredWidth, PaddingTop + m.Top + child.MeasuredHeight);
            }
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(Context c, IAttributeSet attrs)
            {
                var a = attrs as XmlAttributes;
                // A missing layout_width or layout_height falls back to WrapContent in this stub.
                // On Android, inflating layout params without these attributes throws.
                Width = Res.Size(a?["layout_width"], WrapContent);
                Height = Res.Size(a?["layout_height"], WrapContent);
            }

            public LayoutParams(LayoutParams source) : this(source.Width, source.Height)
            {
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
            }

            public MarginLayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                if (attrs is XmlAttributes a)
                {
                    var margin = Res.Size(a["layout_margin"], 0);
                    SetMargins(Res.Size(a["layout_marginLeft"], margin), Res.Size(a["layout_marginTop"], margin),
                        Res.Size(a["layout_marginRight"], margin), Res.Size(a["layout_marginBottom"], margin));
                    Gravity = ReadGravity(a["layout_gravity"]);
                }
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            internal GravityFlags Gravity { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }

        internal static GravityFlags ReadGravity(string value) =>
            (value ?? string.Empty).Split('|').Select(p => p.Trim().Replace("_", string.Empty))
                .Aggregate(GravityFlags.NoGravity, (g, p) => g | (Enum.TryParse<GravityFlags>(p, true, out var f) ? f : 0));
    }

    // The window content of an activity: what SetContentView fills.
    internal sealed class DecorView : Android.Widget.FrameLayout
    {
        internal DecorView(Context context) : base(context)
        {
            Id = 16908290;
        }
    }
}

namespace Android.Content
{
    public class ClipData : Java.Lang.Object
    {
    }
}
