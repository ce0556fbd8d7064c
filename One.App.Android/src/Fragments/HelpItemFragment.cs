/*
 * Builds one page of the help pager. Create packs a page number into the fragment arguments,
 * OnCreate reads it back, and OnCreateView picks the matching image and text. Page numbers run
 * from 0 to 4: pages 0 to 2 are overview pages and pages 3 and 4 explain details.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using One.App.Android.Activities;

namespace One.App.Android.Fragments
{
    class HelpItemFragment : Fragment
    {
        const string ItemNumberKey = "ItemNumber";

        int itemNumber;

        public static HelpItemFragment Create(HelpActivity.Type type, int itemNumber)
        {
            switch (type)
            {
                case HelpActivity.Type.DetailsOnly:
                    // Shifts pager positions so that a details-only pager's positions 0 and 1 show
                    // pages 3 and 4.
                    itemNumber = itemNumber + 3; // 3 is the index of the help page that explains details.
                    break;
            }

            // Arguments survive fragment recreation, so the number is kept there and not only in a
            // field.
            var bundle = new Bundle(2);
            bundle.PutInt(ItemNumberKey, itemNumber);

            return new HelpItemFragment { Arguments = bundle };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Arguments != null)
            {
                // A missing key gives 0, the first overview page.
                itemNumber = Arguments.GetInt(ItemNumberKey, 0);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The last two arguments ensure LayoutParams are inflated properly.
            var rootView = (ViewGroup)inflater.Inflate(Resource.Layout.fragment_help_item, container, false);

            var imageView = rootView.FindViewById<ImageView>(Resource.Id.image);
            var textView = rootView.FindViewById<TextView>(Resource.Id.text);

            // These defaults cover page 0 and any number outside 1 to 4.
            var resourceId = Resource.Drawable.help_overview1;
            var textResourceId = Resource.String.text_help_item_1;

            switch (itemNumber)
            {
                case 1:
                    resourceId = Resource.Drawable.help_overview2;
                    textResourceId = Resource.String.text_help_item_2;
                    break;
                case 2:
                    resourceId = Resource.Drawable.help_overview3;
                    textResourceId = Resource.String.text_help_item_3;
                    break;
                case 3:
                    resourceId = Resource.Drawable.help_detail1;
                    textResourceId = Resource.String.text_help_item_4;
                    break;
                case 4:
                    resourceId = Resource.Drawable.help_detail2;
                    textResourceId = Resource.String.text_help_item_5;
                    break;
            }

            imageView.SetImageResource(resourceId);
            textView.SetText(textResourceId);
            
            return rootView;
        }
    }
}
