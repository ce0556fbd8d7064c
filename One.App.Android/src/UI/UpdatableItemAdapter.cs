/*
 * Base for list adapters whose items are replaced all at once. It owns the Context and the backing
 * list, answers Count, indexing and ids from that list, and leaves GetView to subclasses.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace One.App.Android.UI
{
    internal abstract class UpdatableItemAdapter<T> : BaseAdapter<T>
    {
        protected readonly Context Context;
        protected readonly List<T> Items;

        protected UpdatableItemAdapter(Context context)
        {
            Context = context;
            Items = new List<T>();
        }

        public override int Count
        {
            get
            {
                return Items.Count;
            }
        }

        public override T this[int position]
        {
            get
            {
                return Items[position];
            }
        }

        public override long GetItemId(int position)
        {
            // The id is just the position, so an id does not stay with its item when the list
            // changes.
            return position;
        }

        public List<T> GetItems()
        {
            // Returns the live list; changes made through it reach the view only after
            // NotifyDataSetChanged.
            return Items;
        }

        /// <summary>
        /// The list is cleared before newItems is read, so passing the list from GetItems leaves
        /// the adapter empty.
        /// </summary>
        public void UpdateItemsAndNotify(IEnumerable<T> newItems)
        {
            Items.Clear();
            Items.AddRange(newItems);
            NotifyDataSetChanged();
        }

        public abstract override View GetView(int position, View convertView, ViewGroup parent);
    }
}
