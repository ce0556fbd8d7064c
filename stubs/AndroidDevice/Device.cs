// The phone itself, for the Android stand-in: starts the app's Application and launcher activity,
// takes the device commands (tap, type, menu, back, ...), waits until the app is idle and prints
// the screen. Tests drive it through this class; Program wraps it for the keyboard or piped lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace AndroidDevice
{
    public sealed class Device : IDisposable
    {
        private static Device active;
        private readonly string dataDir;
        private readonly Dictionary<string, string> savedEnvironment = new Dictionary<string, string>();
        private TextWriter savedOut;

        public Device(string dataDir)
        {
            this.dataDir = Path.GetFullPath(dataDir);
        }

        // How long the app must be idle before the screen is printed, and the longest wait.
        public TimeSpan Quiet { get; set; } = TimeSpan.FromMilliseconds(300);

        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

        // Creates the Application, starts the launcher activity and returns the first screen.
        public string Start()
        {
            if (active != null)
            {
                throw new InvalidOperationException("another device is running in this process; dispose it first");
            }

            active = this;
            var home = Path.Combine(dataDir, "home");
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            SetEnvironment("HOME", home);
            SetEnvironment("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
            SetEnvironment("XDG_DOCUMENTS_DIR", null);
            savedOut = Console.Out;
            Console.SetOut(TextWriter.Synchronized(new LineWriter()));
            Platform.Init(Assembly.Load("OneAppAndroid"), dataDir);
            return Act(Platform.StartApp);
        }

        // Runs one command as typed at the device and returns what the device then shows.
        public string Run(string command)
        {
            if (active != this)
            {
                throw new InvalidOperationException("the device is not started");
            }

            var line = (command ?? string.Empty).Trim();
            var verb = line.Split(' ')[0].ToLowerInvariant();
            var rest = line.Substring(verb.Length).Trim();
            if (verb == "screen" || verb.Length == 0)
            {
                return Act(() => { });
            }

            if (verb == "quit")
            {
                Dispose();
                return "device off\n";
            }

            var action = Command(verb, rest);
            return action == null ? "? unknown command: " + line + "\n" + Help : Act(action);
        }

        private const string Help = "commands: screen · tap ID [N] · type ID TEXT · check ID · item LIST_ID POSITION · menu [ITEM_ID] · home · back · refresh · page N · popup TITLE · dialog BUTTON · link TEXT · drag ROW_TEXT LIST_ID INDEX · swipe ID DY · push ALERT [TWEET_ID] · notification N · quit\n";

        public void Dispose()
        {
            if (active != this)
            {
                return;
            }

            Platform.Shutdown();
            foreach (var pair in savedEnvironment)
            {
                Environment.SetEnvironmentVariable(pair.Key, pair.Value);
            }

            savedEnvironment.Clear();
            Console.SetOut(savedOut);
            active = null;
        }

        private void SetEnvironment(string name, string value)
        {
            savedEnvironment[name] = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
        }

        // Runs the action on the UI thread, waits until the app is idle and prints the screen.
        private string Act(Action action)
        {
            string problem = null;
            var answered = Platform.Loop.Send(() =>
            {
                try
                {
                    if (Platform.Crashed)
                    {
                        problem = "the app has stopped";
                    }
                    else
                    {
                        action();
                    }
                }
                catch (DeviceException e)
                {
                    problem = e.Message;
                }
                catch (Exception e)
                {
                    Platform.Crash(e);
                }
            }, Timeout);
            var idle = answered && Platform.Loop.WaitIdle(Quiet, Timeout);
            string screen = null;
            if (!answered || !Platform.Loop.Send(() => screen = Screen.Render(), Timeout))
            {
                return "== (the app is not responding: its UI thread is blocked)\n";
            }

            var sb = new StringBuilder();
            if (problem != null)
            {
                sb.Append("? ").Append(problem).Append('\n');
            }

            sb.Append(screen);
            foreach (var line in Platform.TakeOutput())
            {
                sb.Append(line).Append('\n');
            }

            if (!idle)
            {
                sb.Append("(the app is still busy after ").Append(Timeout.TotalSeconds).Append(" s)\n");
            }

            return sb.ToString();
        }

        private static Action Command(string verb, string rest)
        {
            var args = Args(rest);
            switch (verb)
            {
                case "tap":
                    var numbered = args.Count > 1 && int.TryParse(args.Last(), out _);
                    return () => Tap(Find(Screen.Roots(), numbered ? Unquote(string.Join(" ", args.Take(args.Count - 1))) : Unquote(rest), numbered ? Number(args.Last()) : 0, true));
                case "type":
                    return () => Find<EditText>(Screen.Roots(), args.ElementAtOrDefault(0)).Text = Unquote(rest.Substring(Math.Min(rest.Length, (args.ElementAtOrDefault(0) ?? string.Empty).Length)).Trim());
                case "check":
                    return () => Find<CompoundButton>(Screen.Roots(), args.ElementAtOrDefault(0)).PerformClick();
                case "item":
                    return () =>
                    {
                        var list = Find<AdapterView>(Screen.Roots(), args.ElementAtOrDefault(0));
                        var position = Number(args.ElementAtOrDefault(1));
                        if (position < 0 || position >= list.ChildCount)
                        {
                            throw new DeviceException("the list has no row " + position);
                        }

                        list.PerformItemClick(list.GetChildAt(position), position, list.Adapter.GetItemId(position));
                    };
                case "menu":
                    return () => Menu(args.ElementAtOrDefault(0));
                case "home":
                    return () => TopActivity().SelectMenuItem(new Android.Views.MenuItem(Activity.HomeId, "home"));
                case "back":
                    return Back;
                case "refresh":
                    return () => Screen.Visible(Screen.Roots()).OfType<SwipeRefreshLayout>().FirstOrDefault()?.Pull();
                case "page":
                    return () => (Screen.Visible(Screen.Roots()).OfType<ViewPager>().FirstOrDefault() ?? throw new DeviceException("no pager on the screen")).CurrentItem = Number(args.ElementAtOrDefault(0));
                case "popup":
                    return () => Popup(Unquote(rest));
                case "dialog":
                    return () => (Platform.Windows.OfType<AlertDialog>().LastOrDefault(d => Screen.IsOnTop(d)) ?? throw new DeviceException("no dialog with buttons is open")).Press(Unquote(rest));
                case "link":
                    return () => Link(Unquote(rest));
                case "drag":
                    return () => Drag(Unquote(string.Join(" ", args.Take(args.Count - 2))), args.ElementAtOrDefault(args.Count - 2), Number(args.LastOrDefault()));
                case "swipe":
                    return () => Swipe(Find(Screen.Roots(), args.ElementAtOrDefault(0), 0, false), Number(args.ElementAtOrDefault(1)));
                case "push":
                    return () => Push(args.ElementAtOrDefault(0), args.ElementAtOrDefault(1));
                case "notification":
                case "notifications":
                    return () => Notification(args.Count == 0 ? 0 : Number(args[0]));
                default:
                    return null;
            }
        }

        private static List<string> Args(string rest) =>
            Regex.Matches(rest, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();

        private static string Unquote(string text) => text.Length > 1 && text.StartsWith("\"") && text.EndsWith("\"") ? text.Substring(1, text.Length - 2) : text;

        private static int Number(string text) =>
            int.TryParse(text, out var n) ? n : throw new DeviceException("a number is wanted, not \"" + text + "\"");

        private static Activity TopActivity() => Platform.Top ?? throw new DeviceException("no activity is on the screen");

        // The views named ID (resource name) on the screen, else those showing that text.
        private static View Find(IEnumerable<View> roots, string id, int index, bool byText)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new DeviceException("which view?");
            }

            var shown = Screen.Visible(roots).ToList();
            if (shown.Count == 0 && Platform.Windows.Any(Screen.IsOnTop))
            {
                throw new DeviceException("a dialog covers the screen: answer it (dialog BUTTON) or close it (back)");
            }

            var found = shown.Where(v => Res.Name(v.Id) == id).ToList();
            if (found.Count == 0 && byText)
            {
                found = shown.OfType<TextView>().Where(t => string.Equals(t.Text, id, StringComparison.OrdinalIgnoreCase)).Cast<View>().ToList();
            }

            if (index >= found.Count)
            {
                throw new DeviceException(found.Count == 0 ? "no view " + id + " on the screen" : "only " + found.Count + " views " + id + " on the screen");
            }

            return found[index];
        }

        private static T Find<T>(IEnumerable<View> roots, string id) where T : View =>
            Find(roots, id, 0, false) as T ?? throw new DeviceException(id + " is no " + typeof(T).Name);

        // A tap goes to the nearest view that takes clicks, or to the list row it is in.
        private static void Tap(View view)
        {
            for (var target = view; target != null; target = target.Parent)
            {
                if (target.Parent is AdapterView list)
                {
                    var position = list.IndexOfChild(target);
                    list.PerformItemClick(target, position, list.Adapter.GetItemId(position));
                    return;
                }

                if (target is CompoundButton || target.HasClickHandler || target.Clickable)
                {
                    target.PerformClick();
                    return;
                }
            }

            Platform.Print("(nothing responds to the tap)");
        }

        private static void Menu(string id)
        {
            var activity = TopActivity();
            var menu = activity.OptionsMenu ?? throw new DeviceException("this screen has no options menu");
            if (id == null)
            {
                var items = menu.Items.Where(i => i.IsVisible).Select(i => i.Describe()).ToList();
                Platform.Print("menu: " + (items.Count == 0 ? "(no items)" : string.Join(" · ", items)));
                return;
            }

            var item = menu.Items.FirstOrDefault(i => i.IsVisible && (Res.Name(i.ItemId) == id || string.Equals(i.TitleFormatted.ToString(), id, StringComparison.OrdinalIgnoreCase)))
                ?? throw new DeviceException("no visible menu item " + id);
            if (item.IsEnabled)
            {
                activity.SelectMenuItem(item);
            }
        }

        private static void Back()
        {
            var window = Platform.Windows.LastOrDefault(Screen.IsOnTop);
            if (window != null)
            {
                window.Cancel();
                return;
            }

            var drawer = Screen.Visible(Screen.Roots()).OfType<DrawerLayout>().FirstOrDefault(d => d.OpenDrawers.Any());
            if (drawer != null)
            {
                drawer.CloseDrawers();
                return;
            }

            TopActivity().OnBackPressed();
        }

        private static void Popup(string title)
        {
            var popup = Platform.Windows.OfType<PopupMenu>().LastOrDefault(Screen.IsOnTop) ?? throw new DeviceException("no popup is open");
            var item = ((Android.Views.Menu)popup.Menu).Items.FirstOrDefault(i => i.IsVisible && string.Equals(i.TitleFormatted.ToString(), title, StringComparison.OrdinalIgnoreCase))
                ?? throw new DeviceException("the popup has no item " + title);
            popup.Choose(item);
        }

        // Follows a link of the web page on the screen, or a link in a text with link movement.
        private static void Link(string text)
        {
            var shown = Screen.Visible(Screen.Roots()).ToList();
            foreach (var web in shown.OfType<WebView>())
            {
                if (web.FollowLink(text))
                {
                    return;
                }
            }

            foreach (var view in shown.OfType<TextView>().Where(t => t.TextFormatted is SpannableString))
            {
                var spanned = (SpannableString)view.TextFormatted;
                var link = spanned.Spans.FirstOrDefault(s => s.Span is URLSpan && string.Equals(view.Text.Substring(s.Start, s.End - s.Start), text, StringComparison.OrdinalIgnoreCase));
                if (link.Span != null)
                {
                    if (view.MovementMethod is LinkMovementMethod)
                    {
                        ((URLSpan)link.Span).OnClick(view);
                    }
                    else
                    {
                        Platform.Print("(the link is not clickable)");
                    }

                    return;
                }
            }

            throw new DeviceException("no link " + text + " on the screen");
        }

        // Presses the drag handle of the row showing ROW_TEXT and drops the row at INDEX of the list.
        private static void Drag(string rowText, string listId, int index)
        {
            var roots = Screen.Roots();
            var list = Find<ViewGroup>(roots, listId);
            var label = Screen.Visible(roots).OfType<TextView>().FirstOrDefault(t => string.Equals(t.Text, rowText, StringComparison.OrdinalIgnoreCase))
                ?? throw new DeviceException("no row " + rowText + " on the screen");
            var handles = Screen.Visible(roots).Where(v => v.HasTouchHandler).ToList();
            View row = null;
            for (View a = label; a != null && row == null; a = a.Parent)
            {
                var inRow = handles.Where(h => Within(h, a)).ToList();
                if (inRow.Count > 1)
                {
                    break;
                }

                row = inRow.FirstOrDefault();
            }

            if (row == null)
            {
                throw new DeviceException("the row " + rowText + " has no drag handle");
            }

            DragState.Current = null;
            row.DispatchTouch(MotionEvent.Obtain(0, 0, MotionEventActions.Down, row.Width / 2f, row.Height / 2f, 0));
            var drag = DragState.Current ?? throw new DeviceException("the row did not start a drag");
            var listeners = Screen.Visible(roots).Where(v => v.HasDragHandler).ToList();
            var y = index < list.ChildCount ? list.GetChildAt(index).Top + 1 : Math.Max(0, list.Height - 1);
            // Only Started, one Drop and Ended are sent here. On Android a drag also delivers
            // Entered, Location and Exited events before the drop.
            listeners.ForEach(v => v.DispatchDrag(new DragEvent(DragAction.Started, 0, 0, drag.LocalState)));
            list.DispatchDrag(new DragEvent(DragAction.Drop, 1, y, drag.LocalState));
            listeners.ForEach(v => v.DispatchDrag(new DragEvent(DragAction.Ended, 0, 0, drag.LocalState)));
            DragState.Current = null;

            bool Within(View v, View ancestor) => v != null && (v == ancestor || Within(v.Parent, ancestor));
        }

        // A finger down in the view's middle, moved DY on the screen in two steps: each event is in
        // the view's coordinates as laid out after the one before, so a view that moves under the
        // finger sees it move less.
        private static void Swipe(View view, int dy)
        {
            float x = view.Width / 2f, y = ScreenY(view) + view.Height / 2f;
            // A real touch sends many Move events with rising times. Here there are only two
            // moves, and every event carries down time and event time 0.
            var steps = new[] { (MotionEventActions.Down, 0f), (MotionEventActions.Move, dy / 2f), (MotionEventActions.Move, dy), (MotionEventActions.Up, dy) };
            foreach (var (action, moved) in steps)
            {
                view.DispatchTouch(MotionEvent.Obtain(0, 0, action, x, y + moved - ScreenY(view), 0));
                Platform.AfterMessage();
            }
        }

        private static float ScreenY(View view) => view == null ? 0 : view.Top + view.TranslationY + ScreenY(view.Parent);

        // A GCM message as Google delivers it: the RECEIVE broadcast to the app's receivers.
        private static void Push(string alert, string tweetId)
        {
            var intent = new Intent("com.google.android.c2dm.intent.RECEIVE");
            intent.PutExtra("Alert", alert ?? string.Empty);
            if (tweetId != null)
            {
                intent.PutExtra("TweetId", tweetId);
            }

            Platform.Broadcast(intent);
        }

        private static void Notification(int number)
        {
            var manager = (NotificationManager)Platform.App.GetSystemService(Context.NotificationService);
            if (number > 0 && !manager.Open(number))
            {
                throw new DeviceException("there is no notification " + number);
            }
        }

        // Console output of the app and the stand-ins goes with the next screen.
        private sealed class LineWriter : TextWriter
        {
            private readonly StringBuilder line = new StringBuilder();

            public override Encoding Encoding => Encoding.UTF8;

            public override void Write(char value)
            {
                if (value == '\n')
                {
                    Platform.Print(line.ToString().TrimEnd('\r'));
                    line.Clear();
                }
                else
                {
                    line.Append(value);
                }
            }
        }
    }

    internal sealed class DeviceException : Exception
    {
        public DeviceException(string message) : base(message)
        {
        }
    }
}
