// Stand-in for Android.Widget: text views, buttons, check boxes, images, the layouts, scroll views
// and the adapter views, whose rows are built from their adapter (one per item).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1,
    }

    public class TextView : View
    {
        private ICharSequence text = new Java.Lang.String(string.Empty);

        public TextView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Of the XML attributes only text, hint and an inputType containing Password are read
        /// here. Android also reads the style, text color, text size and more, and these stay at
        /// their defaults here.
        /// </summary>
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs is XmlAttributes a)
            {
                text = new Java.Lang.String(Res.Text(a["text"]));
                Hint = Res.Text(a["hint"]);
                if (a["inputType"]?.Contains("Password") == true)
                {
                    IsPassword = true;
                }
            }
        }

        /// <summary>
        /// defStyle is ignored here, while Android applies that style.
        /// </summary>
        public TextView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs)
        {
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text
        {
            get => text.ToString();
            set => SetText(new Java.Lang.String(value), BufferType.Normal);
        }

        public ICharSequence TextFormatted
        {
            get => text;
            set => SetText(value, BufferType.Normal);
        }

        public string Hint { get; set; }

        public IMovementMethod MovementMethod { get; set; }

        public GravityFlags Gravity { get; set; }

        public int CompoundDrawablePadding { get; set; }

        public Color CurrentTextColor { get; private set; } = Color.Black;

        public float TextSize { get; private set; } = 14f;

        public Typeface Typeface { get; private set; } = Typeface.Default;

        internal bool IsPassword { get; set; }

        internal Drawable[] CompoundDrawables { get; private set; } = new Drawable[4];

        public void SetText(string value, BufferType type) => SetText(new Java.Lang.String(value), type);

        /// <summary>
        /// The buffer type is ignored, and the value is kept as given. Android copies the text into
        /// an Editable or Spannable when that type is asked for.
        /// </summary>
        public void SetText(ICharSequence value, BufferType type)
        {
            Changed();
            var before = text.ToString().Length;
            text = value ?? new Java.Lang.String(string.Empty);
            TextChanged?.Invoke(this, new TextChangedEventArgs(text.ToString(), 0, before, text.ToString().Length));
        }

        public void SetText(int resid) => Text = Context.Resources.GetString(resid);

        public void SetTextColor(Color color) => CurrentTextColor = color;

        /// <summary>
        /// The unit is ignored and the size is stored as given. Android converts sp or dp to
        /// pixels, and its TextSize reports pixels.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;

        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);

        public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom) =>
            CompoundDrawables = new[] { left, top, right, bottom };

        /// <summary>
        /// The width is estimated from character counts, not from a font: the widest line's length
        /// times 8, plus 8, doubled. "Hello" gives (5*8+8)*2 = 96 whatever the typeface or
        /// TextSize.
        /// </summary>
        internal override int ContentWidth => (Text.Split('\n').Max(l => l.Length) * 8 + 8) * 2;

        /// <summary>
        /// The height is estimated at 16 px per character and 40 per line. With a width of 160, ten
        /// characters fit on a line, so a 25-character line takes 1+24/10 = 3 lines, which is 120.
        /// </summary>
        internal override int ContentHeight(int width)
        {
            var perLine = System.Math.Max(1, width / 16);
            return Text.Split('\n').Sum(l => 1 + System.Math.Max(0, l.Length - 1) / perLine) * 40;
        }

        internal override string Describe() => "\"" + ShownText() + "\"" + (Text.Length == 0 && !string.IsNullOrEmpty(Hint) ? " hint=\"" + Hint + "\"" : string.Empty);

        // The text as the screen shows it: styled spans in «», links as [text](url).
        internal string ShownText()
        {
            var shown = IsPassword ? new string('*', Text.Length) : Text;
            if (text is SpannableString spanned && !IsPassword)
            {
                foreach (var (span, start, end) in spanned.Spans.Where(s => s.End > s.Start).GroupBy(s => s.Start).Select(g => g.OrderBy(s => s.Span is Text.Style.URLSpan ? 0 : 1).First()).OrderByDescending(s => s.Start))
                {
                    var part = shown.Substring(start, end - start);
                    shown = shown.Substring(0, start) + (span is Text.Style.URLSpan link ? "[" + part + "](" + link.URL + ")" : "«" + part + "»") + shown.Substring(end);
                }
            }

            return shown.Replace("\n", "\\n");
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal override int ContentHeight(int width) => System.Math.Max(96, base.ContentHeight(width));
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal override int ContentHeight(int width) => System.Math.Max(96, base.ContentHeight(width));
    }

    public class CompoundButton : Button
    {
        private bool isChecked;

        public CompoundButton(Context context) : base(context)
        {
        }

        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            isChecked = (attrs as XmlAttributes)?["checked"] == "true";
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                {
                    return;
                }

                Changed();
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public void Toggle() => Checked = !Checked;

        /// <summary>
        /// A disabled button returns false here without toggling. Android's performClick toggles
        /// and calls the listener whether or not the view is enabled.
        /// </summary>
        public override bool PerformClick()
        {
            if (!Enabled)
            {
                return false;
            }

            Toggle();
            base.PerformClick();
            return true;
        }

        internal override string Describe() => (Checked ? "[x] " : "[ ] ") + base.Describe();

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Drawable = ReadDrawable((attrs as XmlAttributes)?["src"]);
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Drawable Drawable { get; private set; }

        public void SetImageResource(int resId) => SetImageDrawable(resId == 0 ? null : Context.Resources.GetDrawable(resId));

        public void SetImageDrawable(Drawable drawable)
        {
            Changed();
            Drawable = drawable;
        }

        public void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(Context.Resources, bm));

        internal override int ContentWidth => Drawable?.IntrinsicWidth ?? 0;

        internal override int ContentHeight(int width) => Drawable?.IntrinsicHeight ?? 0;

        internal override string Describe() => Drawable == null ? null : "src=" + Drawable.Describe();
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The size is fixed at 96 by 96 here. On Android the size comes from the progress bar's
        /// style.
        /// </summary>
        internal override int ContentWidth => 96;

        internal override int ContentHeight(int width) => 96;
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
            }
        }

        protected internal override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = (attrs as XmlAttributes)?["orientation"] == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
        }

        public Orientation Orientation { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight) : base(width, height)
            {
                Weight = weight;
            }

            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                float.TryParse((attrs as XmlAttributes)?["layout_weight"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var weight);
                Weight = weight;
            }

            public float Weight { get; set; }

            public new GravityFlags Gravity
            {
                get => base.Gravity;
                set => base.Gravity = value;
            }
        }

        protected internal override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Orientation.Vertical ? new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) : new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        // Children follow each other along the orientation; weighted children of size 0 share what is left.
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var vertical = Orientation == Orientation.Vertical;
            int used = 0, cross = 0;
            var weighted = new List<View>();
            foreach (var child in Shown)
            {
                var lp = child.LayoutParameters as LayoutParams;
                // A weighted child with a nonzero size is measured like any other here and gets
                // none of the space left over. Android hands the leftover space to every weighted
                // child.
                if (lp != null && lp.Weight > 0 && (vertical ? lp.Height : lp.Width) == 0)
                {
                    weighted.Add(child);
                    continue;
                }

                MeasureChildWithMargins(child, widthMeasureSpec, vertical ? 0 : used, heightMeasureSpec, vertical ? used : 0);
                Add(child);
            }

            var spec = vertical ? heightMeasureSpec : widthMeasureSpec;
            var left = MeasureSpec.GetMode(spec) == MeasureSpecMode.Unspecified ? 0
                : System.Math.Max(0, MeasureSpec.GetSize(spec) - used - (vertical ? PaddingTop + PaddingBottom : PaddingLeft + PaddingRight));
            var total = weighted.Sum(c => ((LayoutParams)c.LayoutParameters).Weight);
            foreach (var child in weighted)
            {
                // For example, with 300 left and weights 1 and 2, the shares are 100 and 200. The
                // int cast truncates, so the shares can add up to a little less than what is left.
                var share = MeasureSpec.MakeMeasureSpec((int)(left * ((LayoutParams)child.LayoutParameters).Weight / total), MeasureSpecMode.Exactly);
                var m = Margins(child);
                child.Measure(
                    vertical ? GetChildMeasureSpec(widthMeasureSpec, PaddingLeft + PaddingRight + m.Left + m.Right, child.LayoutParameters.Width) : share,
                    vertical ? share : GetChildMeasureSpec(heightMeasureSpec, PaddingTop + PaddingBottom + m.Top + m.Bottom, child.LayoutParameters.Height));
                Add(child);
            }

            SetMeasuredDimension(
                ResolveSize((vertical ? cross : used) + PaddingLeft + PaddingRight, widthMeasureSpec),
                ResolveSize((vertical ? used : cross) + PaddingTop + PaddingBottom, heightMeasureSpec));

            void Add(View child)
            {
                var m = Margins(child);
                used += vertical ? child.MeasuredHeight + m.Top + m.Bottom : child.MeasuredWidth + m.Left + m.Right;
                cross = System.Math.Max(cross, vertical ? child.MeasuredWidth + m.Left + m.Right : child.MeasuredHeight + m.Top + m.Bottom);
            }
        }

        /// <summary>
        /// Gravity and layout_gravity are ignored here: every child starts at the padding on the
        /// cross axis. Android places children along that axis by their layout_gravity.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var pos = Orientation == Orientation.Vertical ? PaddingTop : PaddingLeft;
            foreach (var child in Shown)
            {
                var m = Margins(child);
                if (Orientation == Orientation.Vertical)
                {
                    child.Layout(PaddingLeft + m.Left, pos + m.Top, PaddingLeft + m.Left + child.MeasuredWidth, pos + m.Top + child.MeasuredHeight);
                    pos += child.MeasuredHeight + m.Top + m.Bottom;
                }
                else
                {
                    child.Layout(pos + m.Left, PaddingTop + m.Top, pos + m.Left + child.MeasuredWidth, PaddingTop + m.Top + child.MeasuredHeight);
                    pos += child.MeasuredWidth + m.Left + m.Right;
                }
            }
        }
    }

    public enum LayoutRules
    {
        LeftOf = 0,
        RightOf = 1,
        Above = 2,
        Below = 3,
        AlignParentLeft = 9,
        AlignParentTop = 10,
        AlignParentRight = 11,
        AlignParentBottom = 12,
        CenterInParent = 13,
        CenterHorizontal = 14,
        CenterVertical = 15,
    }

    public class RelativeLayout : ViewGroup
    {
        private static readonly string[] RuleNames = { "layout_toLeftOf", "layout_toRightOf", "layout_above", "layout_below" };

        public RelativeLayout(Context context) : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            /// <summary>
            /// Only toLeftOf, toRightOf, above, below and alignParentBottom are read from XML. The
            /// order of RuleNames matches LayoutRules 0 to 3.
            /// </summary>
            public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs)
            {
                for (var i = 0; i < RuleNames.Length; i++)
                {
                    var anchor = (attrs as XmlAttributes)?[RuleNames[i]];
                    if (anchor != null)
                    {
                        Rules[i] = Res.Id("id", anchor.Substring(anchor.IndexOf('/') + 1), true);
                    }
                }

                if ((attrs as XmlAttributes)?["layout_alignParentBottom"] == "true")
                {
                    AddRule(LayoutRules.AlignParentBottom);
                }
            }

            internal int[] Rules { get; } = new int[16];

            public void AddRule(LayoutRules verb, int anchor) => Rules[(int)verb] = anchor;

            public void AddRule(LayoutRules verb) => Rules[(int)verb] = -1;

            public void RemoveRule(LayoutRules verb) => Rules[(int)verb] = 0;
        }

        protected internal override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

        // Children lie on top of each other, except those placed below another or at the bottom.
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            foreach (var child in Shown)
            {
                var m = Margins(child);
                var lp = child.LayoutParameters as LayoutParams;
                var below = lp != null && lp.Rules[(int)LayoutRules.Below] != 0 ? FindById(lp.Rules[(int)LayoutRules.Below]) : null;
                // Only Below and AlignParentBottom move a child here, and every child sits at the
                // left padding. LeftOf, RightOf, Above, the center rules and the other align rules
                // are stored but ignored, while Android honors all of them.
                var top = lp != null && lp.Rules[(int)LayoutRules.AlignParentBottom] != 0 ? b - t - PaddingBottom - m.Bottom - child.MeasuredHeight
                    : (below != null && below.Parent == this ? below.Bottom : PaddingTop) + m.Top;
                child.Layout(PaddingLeft + m.Left, top, PaddingLeft + m.Left + child.MeasuredWidth, top + child.MeasuredHeight);
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            var stacked = Shown.Where(c => c.LayoutParameters is LayoutParams lp && lp.Rules[(int)LayoutRules.Below] != 0).Sum(c => c.MeasuredHeight);
            SetMeasuredDimension(MeasuredWidth, ResolveSize(MeasuredHeight + stacked, heightMeasureSpec));
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ScrollX { get; private set; }

        public int ScrollY { get; private set; }

        /// <summary>
        /// The offsets are stored unclamped, and the child is not moved. Android's ScrollView
        /// clamps the offsets so the view cannot scroll past its child.
        /// </summary>
        public void ScrollTo(int x, int y)
        {
            ScrollX = x;
            ScrollY = y;
        }

        /// <summary>
        /// This jumps at once with no animation, unlike Android.
        /// </summary>
        public void SmoothScrollTo(int x, int y) => ScrollTo(x, y);

        // The content may be as tall as it likes.
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            foreach (var child in Shown)
            {
                MeasureChildWithMargins(child, widthMeasureSpec, 0, MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), 0);
            }

            SetMeasuredDimension(ResolveSize(Shown.Select(c => c.MeasuredWidth).DefaultIfEmpty(0).Max(), widthMeasureSpec),
                ResolveSize(Shown.Select(c => c.MeasuredHeight).DefaultIfEmpty(0).Max(), heightMeasureSpec));
        }
    }

    public interface IListAdapter
    {
        int Count { get; }

        int ViewTypeCount { get; }

        long GetItemId(int position);

        int GetItemViewType(int position);

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        internal event Action Changed;

        public abstract int Count { get; }

        public virtual int ViewTypeCount => 1;

        public virtual bool HasStableIds => false;

        public virtual bool IsEmpty => Count == 0;

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public virtual int GetItemViewType(int position) => 0;

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged() => Platform.RunOnUi(() => Changed?.Invoke());
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    public abstract class AdapterView : ViewGroup
    {
        private IListAdapter adapter;

        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public IListAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter is BaseAdapter old)
                {
                    old.Changed -= Rebuild;
                }

                adapter = value;
                if (adapter is BaseAdapter current)
                {
                    current.Changed += Rebuild;
                }

                Rebuild();
            }
        }

        public int Count => adapter?.Count ?? 0;

        private readonly Dictionary<View, int> rowTypes = new Dictionary<View, int>();

        // One row per item; a row goes back to GetView for the same position when its view type is unchanged.
        private void Rebuild()
        {
            var old = Children.ToList();
            RemoveAllViews();
            var types = new Dictionary<View, int>(rowTypes);
            rowTypes.Clear();
            // A row is built for every item, not only for the visible ones as in Android's
            // ListView. An old row is offered back as convertView only at its own position,
            // whereas Android reuses scrapped rows of the same type at any position.
            for (var i = 0; i < Count; i++)
            {
                var type = adapter.GetItemViewType(i);
                var convert = i < old.Count && types.TryGetValue(old[i], out var t) && t == type ? old[i] : null;
                var row = adapter.GetView(i, convert, this);
                row.Parent?.RemoveView(row);
                rowTypes[row] = type;
                AddView(row, new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
            }
        }

        public bool PerformItemClick(View view, int position, long id)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return ItemClick != null;
        }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var used = 0;
            foreach (var row in Shown)
            {
                MeasureChildWithMargins(row, widthMeasureSpec, 0, MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), 0);
                used += row.MeasuredHeight;
            }

            SetMeasuredDimension(ResolveSize(MeasureSpec.GetSize(widthMeasureSpec), widthMeasureSpec), ResolveSize(used + PaddingTop + PaddingBottom, heightMeasureSpec));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var top = PaddingTop;
            foreach (var row in Shown)
            {
                row.Layout(PaddingLeft, top, PaddingLeft + row.MeasuredWidth, top + row.MeasuredHeight);
                top += row.MeasuredHeight;
            }
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context) : base(context)
        {
        }

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>
    /// Rows are stacked in a single column here, one per item, exactly as in ListView. Android's
    /// GridView arranges its items in columns.
    /// </summary>
    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context)
        {
        }

        public GridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public GridView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs)
        {
        }

        protected GridView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
