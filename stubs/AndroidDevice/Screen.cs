// The device's display: the top activity with its title, action bar and visible views (those with
// an id or text, indented as nested), list rows one a line, open dialogs, popups and notifications.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace AndroidDevice
{
    /// <summary>
    /// Turns the device state held by Platform into text. Render writes the top activity's class
    /// name, its action-bar title and visible menu items, and an indented tree of its visible
    /// views, with list rows and up to twelve lines of web page text. It then adds any open popups
    /// and dialogs with their buttons, and numbered notifications. Roots picks where input goes:
    /// the topmost dialog over the top activity that is not a popup menu, or else the activity's
    /// decor. Visible walks views depth-first, showing a drawer layout's open drawers in place of
    /// its content.
    /// </summary>
    internal static class Screen
    {
        internal static bool IsOnTop(IShownWindow window) => window.Owner != null && window.Owner == Platform.Top;

        // Where input goes: the top dialog's views, or the activity's when no dialog covers it.
        internal static IEnumerable<View> Roots()
        {
            var top = Platform.Top;
            var window = Platform.Windows.LastOrDefault(w => IsOnTop(w) && !(w is PopupMenu));
            if (window is Dialog dialog)
            {
                return dialog.Content.ChildCount > 0 ? new View[] { dialog.Content } : Enumerable.Empty<View>();
            }

            return top == null ? Enumerable.Empty<View>() : new View[] { top.Decor };
        }

        // Visible views in order; a drawer layout shows its open drawer instead of its content.
        internal static IEnumerable<View> Visible(IEnumerable<View> roots)
        {
            foreach (var root in roots)
            {
                if (root.Visibility != ViewStates.Visible)
                {
                    continue;
                }

                yield return root;
                IEnumerable<View> children = root is DrawerLayout drawer
                    ? (drawer.OpenDrawers.Any() ? drawer.OpenDrawers : drawer.Children.Except(drawer.Drawers))
                    : (root as ViewGroup)?.Children ?? Enumerable.Empty<View>();
                foreach (var view in Visible(children.ToList()))
                {
                    yield return view;
                }
            }
        }

        internal static string Render()
        {
            var sb = new StringBuilder();
            var top = Platform.Top;
            if (Platform.Crashed || top == null)
            {
                return Platform.Crashed ? "== (the app has stopped)\n" : "== (no activity: the home screen)\n";
            }

            sb.Append("== ").Append(top.GetType().Name);
            if (top.ActionBar.Shown)
            {
                sb.Append(" \"").Append(top.Title).Append('"').Append(top.ActionBar.HomeAsUp ? " [up]" : string.Empty);
                var items = top.OptionsMenu?.Items.Where(i => i.IsVisible).Select(i => Res.Name(i.ItemId) ?? i.TitleFormatted.ToString()).ToList();
                if (items?.Count > 0)
                {
                    sb.Append(" menu: ").Append(string.Join(", ", items));
                }
            }

            sb.Append('\n');
            Tree(top.Decor.Children, 1, sb);
            foreach (var window in Platform.Windows.Where(IsOnTop))
            {
                if (window is PopupMenu popup)
                {
                    var items = ((Android.Views.Menu)popup.Menu).Items.Where(i => i.IsVisible).Select(i => i.TitleFormatted + (i.IsChecked ? " [x]" : string.Empty));
                    sb.Append("-- popup: ").Append(string.Join(" | ", items)).Append('\n');
                }
                else if (window is Dialog dialog)
                {
                    var alert = dialog as AlertDialog;
                    sb.Append(dialog is ProgressDialog ? "-- progress" : "-- dialog");
                    sb.Append(string.IsNullOrEmpty(dialog.TitleText) ? string.Empty : " \"" + dialog.TitleText + "\"");
                    sb.Append(string.IsNullOrEmpty(alert?.Message) ? string.Empty : ": " + alert.Message.Replace("\n", "\\n"));
                    foreach (var button in alert?.Buttons.OrderBy(b => -b.Which) ?? Enumerable.Empty<(string Text, int Which, EventHandler<DialogClickEventArgs> Handler)>())
                    {
                        sb.Append(" [").Append(button.Text).Append(']');
                    }

                    sb.Append('\n');
                    Tree(dialog.Content.Children, 1, sb);
                }
            }

            var manager = Platform.App?.GetSystemService(Context.NotificationService) as NotificationManager;
            var posted = manager?.Notifications ?? new List<Notification>();
            for (var i = 0; i < posted.Count; i++)
            {
                sb.Append("notification ").Append(i + 1).Append(": ").Append(posted[i]).Append('\n');
            }

            return sb.ToString();
        }

        private static void Tree(IEnumerable<View> views, int depth, StringBuilder sb)
        {
            foreach (var view in views.ToList())
            {
                if (view.Visibility != ViewStates.Visible)
                {
                    continue;
                }

                var id = Res.Name(view.Id);
                var line = Line(view, id);
                if (line != null)
                {
                    sb.Append(new string(' ', depth * 2)).Append(line).Append('\n');
                }

                var next = line == null ? depth : depth + 1;
                if (view is AdapterView list)
                {
                    for (var i = 0; i < list.ChildCount; i++)
                    {
                        sb.Append(new string(' ', next * 2)).Append('[').Append(i).Append("] ").Append(Row(list.GetChildAt(i))).Append('\n');
                    }
                }
                else if (view is WebView web)
                {
                    var text = (web.PageText ?? string.Empty).Split('\n').Where(l => l.Trim().Length > 0).ToList();
                    foreach (var l in text.Take(12))
                    {
                        sb.Append(new string(' ', next * 2)).Append("| ").Append(l.Length > 100 ? l.Substring(0, 100) + "…" : l).Append('\n');
                    }

                    if (text.Count > 12)
                    {
                        sb.Append(new string(' ', next * 2)).Append("| … ").Append(text.Count - 12).Append(" more lines\n");
                    }
                }
                else if (view is ViewGroup group)
                {
                    var children = view is DrawerLayout drawer
                        ? (drawer.OpenDrawers.Any() ? drawer.OpenDrawers : group.Children.Except(drawer.Drawers))
                        : group.Children;
                    Tree(children, next, sb);
                }
            }
        }

        // "id Kind state" for a view with an id or text; null for the others.
        private static string Line(View view, string id)
        {
            var state = view is WebView web ? "url=" + web.Url + (web.Title == null ? string.Empty : " \"" + web.Title + "\"") : view.Describe();
            if (view is TextView text && text.Text.Length == 0 && string.IsNullOrEmpty(text.Hint) && id == null)
            {
                state = null;
            }

            if (id == null && state == null)
            {
                return null;
            }

            var parts = new List<string> { id, view.GetType().Name, state };
            if (view is AdapterView list)
            {
                parts.Add("(" + list.ChildCount + " rows)");
            }

            if (!(view is ImageView) && view.Background != null && id != null && !(view.Background is Android.Graphics.Drawables.ColorDrawable))
            {
                parts.Add("bg=" + view.Background.Describe());
            }

            if (view.Selected)
            {
                parts.Add("[selected]");
            }

            if (view.TranslationY != 0 && id != null)
            {
                parts.Add("[moved " + (int)view.TranslationY + " px]");
            }

            if (!view.Enabled)
            {
                parts.Add("[disabled]");
            }

            return string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p)));
        }

        // A list row on one line: its texts and the states of its views with an id.
        private static string Row(View row)
        {
            var parts = new List<string>();
            foreach (var view in Visible(new[] { row }))
            {
                var id = Res.Name(view.Id);
                if (view is TextView text && text.Text.Length > 0)
                {
                    parts.Add(view is CompoundButton ? text.Describe() : text.ShownText());
                }
                else if (view is CompoundButton box)
                {
                    parts.Add(box.Checked ? "[x]" : "[ ]");
                }

                if (view.Selected && id != null)
                {
                    parts.Add(id + " [selected]");
                }
            }

            return string.Join(" | ", parts);
        }
    }
}
