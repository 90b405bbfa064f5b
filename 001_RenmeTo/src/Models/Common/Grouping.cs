using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RenmeTo.Models.Common
{
    /// <summary>
    /// One group of a grouped list view: the items plus the Key shown in the group header.
    /// </summary>
    public class Grouping<TKey, TItem> : ObservableCollection<TItem>
    {
        public TKey Key { get; private set; }

        public Grouping(TKey key, IEnumerable<TItem> items)
        {
            Key = key;
            foreach (var item in items)
            {
                Items.Add(item);
            }
        }
    }
}
