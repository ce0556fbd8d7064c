// Stand-in for Android.App.Dialog, AlertDialog, ProgressDialog and Android.Widget's Toast,
// PopupMenu and ShareActionProvider: shown windows are listed on the device's screen and answered
// by its commands; toasts and shared intents are printed.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public class Dialog : Java.Lang.Object, IShownWindow
    {
        private bool cancelable = true;
        private Activity owner;

        public Dialog(Context context)
        {
            Context = context;
            Content = new DecorView(context) { Window = this };
        }

        public event EventHandler DismissEvent;

        public event EventHandler CancelEvent;

        public Context Context { get; }

        public Window Window { get; } = new Window();

        public bool IsShowing { get; private set; }

        internal string TitleText { get; private set; }

        internal DecorView Content { get; }

        Activity IShownWindow.Owner => owner;

        public void SetTitle(string title) => TitleText = title;

        public void SetTitle(int titleId) => TitleText = Context.GetString(titleId);

        public void SetCancelable(bool flag) => cancelable = flag;

        public void SetContentView(View view)
        {
            Content.RemoveAllViews();
            Content.AddView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
        }

        public void SetContentView(int layoutResID)
        {
            Content.RemoveAllViews();
            LayoutInflater.FromContext(Context).Inflate(layoutResID, Content, true);
        }

        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);

        public virtual void Show()
        {
            Platform.RunOnUi(() =>
            {
                if (IsShowing)
                {
                    return;
                }

                owner = Context as Activity ?? Platform.Top;
                if (owner == null || owner.IsDestroyed)
                {
                    throw new Java.Lang.RuntimeException("android.view.WindowManager$BadTokenException: Unable to add window -- token null is not valid; is your activity running?");
                }

                IsShowing = true;
                Platform.Show(this);
                Platform.LayoutDirty = true;
            });
        }

        public void Dismiss()
        {
            Platform.RunOnUi(() =>
            {
                if (!IsShowing)
                {
                    return;
                }

                IsShowing = false;
                Platform.Hide(this);
                DismissEvent?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Cancel()
        {
            Platform.RunOnUi(() =>
            {
                CancelEvent?.Invoke(this, EventArgs.Empty);
                Dismiss();
            });
        }

        void IShownWindow.Cancel()
        {
            if (cancelable)
            {
                Cancel();
            }
        }
    }

    public class AlertDialog : Dialog
    {
        internal AlertDialog(Context context) : base(context)
        {
        }

        internal string Message { get; set; }

        internal List<(string Text, int Which, EventHandler<DialogClickEventArgs> Handler)> Buttons { get; } = new List<(string, int, EventHandler<DialogClickEventArgs>)>();

        public void SetMessage(string message) => Message = message;

        // A button calls its handler, then the dialog goes, as on a phone.
        internal void Press(string text)
        {
            var button = Buttons.FirstOrDefault(b => string.Equals(b.Text, text, StringComparison.OrdinalIgnoreCase));
            if (button.Text == null)
            {
                throw new ArgumentException("no button " + text);
            }

            button.Handler?.Invoke(this, new DialogClickEventArgs(button.Which));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog dialog;

            public Builder(Context context)
            {
                dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title)
            {
                dialog.SetTitle(title);
                return this;
            }

            public Builder SetTitle(int titleId)
            {
                dialog.SetTitle(titleId);
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialog.Message = message;
                return this;
            }

            public Builder SetMessage(int messageId)
            {
                dialog.Message = dialog.Context.GetString(messageId);
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                dialog.SetCancelable(cancelable);
                return this;
            }

            public Builder SetView(View view)
            {
                dialog.SetContentView(view);
                return this;
            }

            private Builder Button(string text, int which, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Buttons.RemoveAll(b => b.Which == which);
                dialog.Buttons.Add((text, which, handler));
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(text, -1, handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(text, -2, handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(text, -3, handler);

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(dialog.Context.GetString(textId), -1, handler);

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(dialog.Context.GetString(textId), -2, handler);

            /// <summary>
            /// Create and Show hand back this one dialog on every call, whereas Android's Builder
            /// makes a new AlertDialog each time.
            /// </summary>
            public AlertDialog Create() => dialog;

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }

        public bool Indeterminate { get; set; }

        public static ProgressDialog Show(Context context, string title, string message)
        {
            var dialog = new ProgressDialog(context) { Indeterminate = false };
            dialog.SetTitle(title);
            dialog.SetMessage(message);
            dialog.SetCancelable(false);
            dialog.Show();
            return dialog;
        }
    }
}

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        internal int Width { get; private set; } = ViewGroup.LayoutParams.WrapContent;

        internal int Height { get; private set; } = ViewGroup.LayoutParams.WrapContent;

        public void SetLayout(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}

namespace Android.Widget
{
    using Android.App;

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The duration is ignored in this stub; Android keeps the toast on screen for the short or
        /// long time chosen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));

        public void Show() => Platform.Print("toast: " + text);
    }

    public class PopupMenu : Java.Lang.Object, IShownWindow
    {
        private readonly Context context;
        private readonly View anchor;
        private Activity owner;

        public PopupMenu(Context context, View anchor)
        {
            this.context = context;
            this.anchor = anchor;
        }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public event EventHandler<DismissEventArgs> DismissEvent;

        public IMenu Menu { get; } = new Views.Menu();

        public MenuInflater MenuInflater => new MenuInflater(context);

        Activity IShownWindow.Owner => owner;

        public void Inflate(int menuRes) => MenuInflater.Inflate(menuRes, Menu);

        public void Show() => Platform.RunOnUi(() =>
        {
            owner = anchor.Context as Activity ?? Platform.Top;
            Platform.Show(this);
        });

        public void Dismiss() => Platform.RunOnUi(() =>
        {
            Platform.Hide(this);
            DismissEvent?.Invoke(this, new DismissEventArgs());
        });

        void IShownWindow.Cancel() => Dismiss();

        internal void Choose(IMenuItem item)
        {
            Dismiss();
            MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(true, item));
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }

            public IMenuItem Item { get; }
        }

        public class DismissEventArgs : EventArgs
        {
        }
    }

    // Its item hands the share intent to the app the user picks.
    public class ShareActionProvider : ActionProvider
    {
        private Intent shareIntent;

        public ShareActionProvider(Context context) : base(context)
        {
        }

        public void SetShareIntent(Intent shareIntent) => this.shareIntent = shareIntent;

        internal override bool PerformDefaultAction()
        {
            if (shareIntent != null)
            {
                Context.StartActivity(shareIntent);
            }

            return true;
        }
    }
}
