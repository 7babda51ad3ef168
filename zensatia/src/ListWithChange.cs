/*
 * Collection that raises ListChanged after every insert, removal, clear or item replacement, once
 * the base collection has applied the change. Subscribers therefore see the updated contents; the
 * event passes the list as sender and null as the argument.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace zensatia
{
    public class ListWithChange<T> : Collection<T>
    {
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            OnListChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnListChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnListChanged();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            OnListChanged();
        }

        private void OnListChanged()
        {
            if (ListChanged != null)
                ListChanged(this, null);
        }
        public delegate void ListChanged_EventHandler(object sender, object e);
        public event ListChanged_EventHandler ListChanged;

        public ListWithChange() : base() { }
        /// <summary>
        /// Collection&lt;T&gt; wraps the given list, so changes made through the original reference
        /// bypass ListChanged.
        /// </summary>
        public ListWithChange(IList<T> list) : base(list) { }
    }
}
