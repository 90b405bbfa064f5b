/*
 * Builds a vertical stack of views from ItemsSource and ItemTemplate, with no virtualisation or
 * reuse of views. Setting either property, or any change raised by an observable collection, calls
 * Populate. Populate discards every child and creates a view for each item again, so adding a
 * single item rebuilds the whole list. ColumnCount and GridHeightUnitType are only stored, and
 * Populate reads neither.
 */
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace RenmeTo.CustomControls
{
    /// <summary>
    /// StackLayout that shows one ItemTemplate view per item of ItemsSource, each bound to its
    /// item, and rebuilds them when the collection or the template changes.
    /// </summary>
    public class RepeaterView : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RepeaterView), null, propertyChanged: OnItemsSourceChanged);

        /// <summary>
        /// A template change goes straight to Populate, since only the views depend on it and not
        /// the collection subscription.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RepeaterView), null, propertyChanged: (bindable, oldvalue, newvalue) => ((RepeaterView)bindable).Populate());

        public static readonly BindableProperty ColumnCountProperty =
            BindableProperty.Create(nameof(ColumnCount), typeof(int), typeof(RepeaterView), 1);

        public static readonly BindableProperty GridHeightUnitTypeProperty =
            BindableProperty.Create(nameof(GridHeightUnitType), typeof(GridUnitType), typeof(RepeaterView), GridUnitType.Auto);

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        /// <summary>
        /// Items per row; the items are stacked one under another, as with the one column the
        /// app asks for.
        /// </summary>
        public int ColumnCount
        {
            get { return (int)GetValue(ColumnCountProperty); }
            set { SetValue(ColumnCountProperty, value); }
        }

        public GridUnitType GridHeightUnitType
        {
            get { return (GridUnitType)GetValue(GridHeightUnitTypeProperty); }
            set { SetValue(GridHeightUnitTypeProperty, value); }
        }

        static void OnItemsSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var repeater = (RepeaterView)bindable;
            // Unhooks the old collection before hooking the new one, so a collection that is no
            // longer bound cannot rebuild this view.
            if (oldvalue is INotifyCollectionChanged oldItems)
                oldItems.CollectionChanged -= repeater.OnCollectionChanged;
            if (newvalue is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += repeater.OnCollectionChanged;
            repeater.Populate();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Populate();
        }

        void Populate()
        {
            Children.Clear();
            // With either the items or the template missing, the view is left empty rather than
            // partly filled.
            if (ItemsSource == null || ItemTemplate == null)
                return;
            foreach (var item in ItemsSource)
            {
                // A DataTemplateSelector picks a template for each item, so one list can mix
                // layouts; a plain DataTemplate is used for every item.
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                var content = template.CreateContent();
                // Content may be a View or a ViewCell, in which case the cell's View is taken.
                // Anything else gives null, and that item is skipped without adding a child.
                var view = content as View ?? (content as ViewCell)?.View;
                if (view == null)
                    continue;
                // Setting BindingContext to the item lets the template's bindings read that item's
                // properties directly.
                view.BindingContext = item;
                Children.Add(view);
            }
        }
    }
}
