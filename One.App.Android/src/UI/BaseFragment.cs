/*
 * Gives fragments a RunOnUiThread that silently drops the action when the fragment is not attached
 * to an activity.
 */
using System;
using Android.App;

namespace One.App.Android.UI
{
    abstract class BaseFragment : Fragment
    {
        protected void RunOnUiThread(Action action)
        {
            var parentActivity = Activity;
            if (parentActivity == null)
                return;

            parentActivity.RunOnUiThread(action);
        }
    }
}
