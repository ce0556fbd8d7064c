/*
 * Shows the first-run terms in a dialog that cannot be cancelled. The text carries links to the
 * terms of use and the privacy policy. The accept button raises TermsAccepted with the Dialog as
 * sender, and the dialog never closes itself, so subscribers decide when to dismiss it.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using One.App.Common;
using System;

namespace One.App.Android.Views
{
    internal class FirstRunDialog : DialogFragment
    {
        public event EventHandler<EventArgs> TermsAccepted;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Cancelable = false;
            Dialog.SetTitle(InterfaceText.Titles.FirstRun);
            var view = inflater.Inflate(Resource.Layout.first_run, container, false);
            var messageView = view.FindViewById<TextView>(Resource.Id.message);
            messageView.SetText(Html.FromHtml(GetFirstRunText()), TextView.BufferType.Normal);
            // LinkMovementMethod makes the anchors produced by Html.FromHtml respond to taps.
            messageView.MovementMethod = LinkMovementMethod.Instance;
            var acceptTermsButton = view.FindViewById<Button>(Resource.Id.acceptTerms);
            acceptTermsButton.Click += (sender, args) =>
                {
                    if (TermsAccepted != null)
                    {
                        TermsAccepted(Dialog, new EventArgs());
                    }
                };
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Set in OnStart, after base.OnStart, when the dialog window exists; the window spans
            // the screen width and wraps its height.
            Dialog.Window.SetLayout(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
        }

        private static string GetFirstRunText()
        {
            // Newlines become <br> because Html.FromHtml treats them as plain whitespace. The
            // FirstRun text must contain placeholders {0} and {1}, which receive the two links,
            // and any literal brace must be doubled for string.Format.
            var text = InterfaceText.Texts.FirstRun.Replace("\n", "<br>");
            var termsOfUse = string.Format("<a href=\"{0}\">{1}</a>", Config.TermsOfUseUrl, InterfaceText.Labels.TermsOfUse);
            var privacyPolicy = string.Format("<a href=\"{0}\">{1}</a>", Config.PrivacyPolicyUrl, InterfaceText.Labels.PrivacyPolicy);
            return string.Format(text, termsOfUse, privacyPolicy);
        }
    }
}
