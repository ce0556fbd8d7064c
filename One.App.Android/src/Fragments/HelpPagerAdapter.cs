/*
 * Supplies help pages to a ViewPager. Count depends on the help type, and GetItem builds each page
 * through HelpItemFragment.Create, caching one fragment per position. DetailsOnly gives positions
 * 0 and 1 (pages 3 and 4), OverviewOnly gives 0 to 2, and any other type gives all five.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Runtime;
using Android.Support.V13.App;
using One.App.Android.Activities;

namespace One.App.Android.Fragments
{
    class HelpPagerAdapter : FragmentStatePagerAdapter
    {
        readonly HelpActivity.Type type;
        readonly Dictionary<int, Fragment> fragmentCache = new Dictionary<int, Fragment>();

        /// <summary>
        /// The runtime uses this constructor when wrapping an existing Java object; type keeps its
        /// default value.
        /// </summary>
        public HelpPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public HelpPagerAdapter(FragmentManager fm, HelpActivity.Type type)
            : base(fm)
        {
            this.type = type;
        }

        public override int Count
        {
            get
            {
                switch (type)
                {
                    case HelpActivity.Type.DetailsOnly:
                        return 2;
                    case HelpActivity.Type.OverviewOnly:
                        return 3;
                    default:
                        return 5;
                }
            }
        }

        public override Fragment GetItem(int position)
        {
            // Because of the cache, a position always gets the same fragment instance back from
            // this adapter.
            if (!fragmentCache.ContainsKey(position))
            {
                fragmentCache.Add(position, HelpItemFragment.Create(type, position));
            }
            
            return fragmentCache[position];
        }
    }
}
