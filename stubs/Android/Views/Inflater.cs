// Stand-in for Android.Views.LayoutInflater, ViewStub and the options menus (IMenu, IMenuItem,
// MenuInflater, ActionProvider): layouts and menus are read from the app's resource files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Java.Lang;

namespace Android.Views
{
    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message)
        {
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private static Dictionary<string, Type> viewTypes;
        private static System.Reflection.Assembly viewTypesOf;

        protected LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater FromContext(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => Inflate(Res.Xml(resource, "layout"), root, attachToRoot);

        internal View Inflate(XElement element, ViewGroup root, bool attachToRoot)
        {
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                {
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                }

                AddChildren(element, root);
                return root;
            }

            var attrs = new XmlAttributes(element);
            var view = Create(element, attrs);
            var lp = root?.GenerateLayoutParams(attrs);
            AddChildren(element, view);
            if (root != null && attachToRoot)
            {
                root.AddView(view, lp);
                return root;
            }

            if (lp != null)
            {
                view.LayoutParameters = lp;
            }

            return view;
        }

        private void AddChildren(XElement element, View parent)
        {
            foreach (var child in element.Elements())
            {
                var group = parent as ViewGroup ?? throw new InflateException(Where(child) + "a " + parent.GetType().Name + " holds no children");
                // The element is skipped, where Android's LayoutInflater gives focus to the
                // enclosing view.
                if (child.Name.LocalName == "requestFocus")
                {
                    continue;
                }

                if (child.Name.LocalName != "include")
                {
                    var attrs = new XmlAttributes(child);
                    var view = Create(child, attrs);
                    AddChildren(child, view);
                    group.AddView(view, group.GenerateLayoutParams(attrs));
                    continue;
                }

                var include = new XmlAttributes(child);
                var layout = include["layout"] ?? throw new InflateException(Where(child) + "<include> needs a layout");
                var included = Res.Xml(Res.Id("layout", layout.Substring(layout.IndexOf('/') + 1)), "layout");
                if (included.Name.LocalName == "merge")
                {
                    AddChildren(included, group);
                    continue;
                }

                var own = new XmlAttributes(included);
                var v = Create(included, own);
                AddChildren(included, v);
                var lp = group.GenerateLayoutParams(include["layout_width"] != null && include["layout_height"] != null ? include : own);
                if (include["id"] != null)
                {
                    v.Id = Res.Id("id", include["id"].Substring(include["id"].IndexOf('/') + 1), true);
                }

                if (include["visibility"] != null)
                {
                    v.Visibility = include["visibility"] == "gone" ? ViewStates.Gone : include["visibility"] == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                }

                group.AddView(v, lp);
            }
        }

        private static string Where(XElement element) => "Binary XML file line #" + ((System.Xml.IXmlLineInfo)element).LineNumber + ": ";

        private View Create(XElement element, XmlAttributes attrs)
        {
            var tag = element.Name.LocalName == "view" ? attrs["class"] : element.Name.LocalName;
            var type = FindViewType(tag) ?? throw new InflateException(Where(element) + "Error inflating class " + tag);
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Context), typeof(IAttributeSet) }, null)
                ?? throw new InflateException(Where(element) + "Error inflating class " + tag + ": no constructor (Context, IAttributeSet)");
            try
            {
                return (View)ctor.Invoke(new object[] { Context, attrs });
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException(Where(element) + "Error inflating class " + tag + ": " + e.InnerException.Message);
            }
        }

        // Bare names are platform widgets; full names are Java or C# class names, matched without case.
        private static Type FindViewType(string tag)
        {
            if (viewTypes == null || viewTypesOf != Platform.AppAssembly)
            {
                viewTypesOf = Platform.AppAssembly;
                viewTypes = new Dictionary<string, Type>();
                foreach (var t in typeof(View).Assembly.GetTypes().Concat(Platform.AppAssembly?.GetTypes() ?? Type.EmptyTypes).Where(t => typeof(View).IsAssignableFrom(t)))
                {
                    viewTypes[t.FullName.Replace('+', '.').ToLowerInvariant()] = t;
                }
            }

            // Class names match ignoring case here, unlike Android, where a tag must match the
            // class name exactly.
            var name = tag.ToLowerInvariant();
            var candidates = name.Contains('.')
                ? new[] { name, "xamarin." + name.Replace("com.facebook.", "facebook."), name.Replace("android.view.", "android.views.") }
                : new[] { "android.widget." + name, "android.views." + name, "android.webkit." + name };
            return candidates.Select(c => viewTypes.TryGetValue(c, out var t) ? t : null).FirstOrDefault(t => t != null);
        }
    }

    public sealed class ViewStub : View
    {
        public ViewStub(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var a = (XmlAttributes)attrs;
            var layout = a["layout"];
            LayoutResource = layout == null ? 0 : Res.Id("layout", layout.Substring(layout.IndexOf('/') + 1));
            var inflated = a["inflatedId"];
            InflatedId = inflated == null ? 0 : Res.Id("id", inflated.Substring(inflated.IndexOf('/') + 1), true);
            Visibility = ViewStates.Gone;
        }

        public int LayoutResource { get; set; }

        public int InflatedId { get; set; }

        // Replaces the stub in its parent with the inflated layout, which takes its layout params.
        public View Inflate()
        {
            var parent = Parent ?? throw new Java.Lang.IllegalStateException("ViewStub must have a non-null ViewGroup viewParent");
            var view = LayoutInflater.FromContext(Context).Inflate(LayoutResource, parent, false);
            if (InflatedId != 0)
            {
                view.Id = InflatedId;
            }

            var index = parent.IndexOfChild(this);
            parent.RemoveView(this);
            parent.AddView(view, index, LayoutParameters);
            return view;
        }
    }

    [Flags]
    public enum ShowAsAction
    {
        Never = 0,
        IfRoom = 1,
        Always = 2,
        WithText = 4,
        CollapseActionView = 8,
    }

    public interface IMenuItem
    {
        int ItemId { get; }

        int GroupId { get; }

        ICharSequence TitleFormatted { get; }

        bool IsVisible { get; }

        bool IsChecked { get; }

        bool IsEnabled { get; }

        ActionProvider ActionProvider { get; }

        IMenuItem SetTitle(string title);

        IMenuItem SetVisible(bool visible);

        IMenuItem SetChecked(bool isChecked);

        IMenuItem SetCheckable(bool checkable);

        IMenuItem SetEnabled(bool enabled);

        IMenuItem SetIcon(int iconRes);

        IMenuItem SetActionProvider(ActionProvider actionProvider);

        void SetShowAsAction(ShowAsAction actionEnum);
    }

    public interface IMenu
    {
        IMenuItem Add(string title);

        IMenuItem Add(int groupId, int itemId, int order, string title);

        IMenuItem FindItem(int id);

        IMenuItem GetItem(int index);

        int Size();

        void Clear();

        void RemoveItem(int id);
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal MenuItem(int id, string title)
        {
            ItemId = id;
            Title = title;
        }

        internal string Title { get; private set; }

        internal string Icon { get; private set; }

        internal ShowAsAction Show { get; private set; }

        public int ItemId { get; }

        public int GroupId { get; internal set; }

        public ICharSequence TitleFormatted => new Java.Lang.String(Title);

        public bool IsVisible { get; private set; } = true;

        public bool IsChecked { get; private set; }

        public bool IsCheckable { get; private set; }

        public bool IsEnabled { get; private set; } = true;

        public ActionProvider ActionProvider { get; private set; }

        public IMenuItem SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }

        public IMenuItem SetChecked(bool isChecked)
        {
            IsChecked = isChecked;
            return this;
        }

        public IMenuItem SetCheckable(bool checkable)
        {
            IsCheckable = checkable;
            return this;
        }

        public IMenuItem SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
            return this;
        }

        public IMenuItem SetIcon(int iconRes)
        {
            Icon = Res.Drawable(iconRes);
            return this;
        }

        internal void SetIcon(string name) => Icon = name;

        public IMenuItem SetActionProvider(ActionProvider actionProvider)
        {
            ActionProvider = actionProvider;
            return this;
        }

        public void SetShowAsAction(ShowAsAction actionEnum) => Show = actionEnum;

        internal string Describe() =>
            (Res.Name(ItemId) ?? ItemId.ToString()) + " \"" + Title + "\"" + (IsChecked ? " [x]" : string.Empty) + (IsEnabled ? string.Empty : " (disabled)");
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal List<MenuItem> Items { get; } = new List<MenuItem>();

        public IMenuItem Add(string title) => Add(0, 0, 0, title);

        /// <summary>
        /// The order is ignored, so items stay in the order they were added, unlike Android, which
        /// sorts them by order.
        /// </summary>
        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(itemId, title) { GroupId = groupId };
            Items.Add(item);
            return item;
        }

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);

        public IMenuItem GetItem(int index) => Items[index];

        public int Size() => Items.Count;

        public void Clear() => Items.Clear();

        public void RemoveItem(int id) => Items.RemoveAll(i => i.ItemId == id);
    }

    public class MenuInflater : Java.Lang.Object
    {
        private readonly Context context;

        public MenuInflater(Context context)
        {
            this.context = context;
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            foreach (var e in Res.Xml(menuRes, "menu").Descendants().Where(d => d.Name.LocalName == "item"))
            {
                var a = new XmlAttributes(e);
                var id = a["id"];
                // Every item gets group 0, and its checkable, orderInCategory and other attributes
                // are not read, unlike Android's MenuInflater, which also reads the enclosing
                // group element.
                var item = (MenuItem)menu.Add(0, id == null ? 0 : Res.Id("id", id.Substring(id.IndexOf('/') + 1), true), 0, Res.Text(a["title"]));
                item.SetVisible(a["visible"] != "false");
                item.SetEnabled(a["enabled"] != "false");
                item.SetChecked(a["checked"] == "true");
                var icon = a["icon"];
                if (icon != null)
                {
                    item.SetIcon(View.ReadDrawable(icon)?.Name);
                }

                var show = a["showAsAction"] ?? string.Empty;
                // Only always and ifRoom are kept, with always winning when both are given;
                // withText and collapseActionView are dropped, unlike Android, which keeps every
                // flag.
                item.SetShowAsAction(show.Contains("always") ? ShowAsAction.Always : show.Contains("ifRoom") ? ShowAsAction.IfRoom : ShowAsAction.Never);
                var provider = a["actionProviderClass"];
                if (provider != null)
                {
                    var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.FullName.Equals(provider.Replace("android.widget.", "Android.Widget."), StringComparison.OrdinalIgnoreCase))
                        ?? throw new InflateException("ClassNotFoundException: " + provider);
                    item.SetActionProvider((ActionProvider)Activator.CreateInstance(type, context));
                }
            }
        }
    }

    public abstract class ActionProvider : Java.Lang.Object
    {
        protected ActionProvider(Context context)
        {
            Context = context;
        }

        internal Context Context { get; }

        // What selecting its item does; true when the provider handled it.
        internal virtual bool PerformDefaultAction() => false;
    }
}
