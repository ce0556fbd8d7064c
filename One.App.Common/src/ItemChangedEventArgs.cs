/*
 * Event data that carries one item of any type, set at construction.
 */
using System;

namespace One.App.Common
{
    public class ItemChangedEventArgs<T> : EventArgs
    {
        public ItemChangedEventArgs(T item)
        {
            Item = item;
        }

        public T Item { get; private set; }
    }
}
