/*
 * Draws page dots for a carousel by keeping one Image child per item of ItemsSource. A change to
 * the collection, to ItemsSource itself or to the dot size goes through CreateDots, which throws
 * away every child and builds them anew. A change to Position or to either image name goes through
 * UpdateDots, which only resets the Source of the dots already there. CreateDots always ends by
 * calling UpdateDots, so fresh dots get their images at once.
 */
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace RenmeTo.CustomControls
{
    /// <summary>
    /// A row of dots, one per item of ItemsSource; the dot at Position shows SelectedIndicator and
    /// the others UnselectedIndicator (image names).
    /// </summary>
    public class CarouselIndicators : StackLayout
    {
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselIndicators), 0, propertyChanged: OnIndicatorChanged);

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselIndicators), null, propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty SelectedIndicatorProperty =
            BindableProperty.Create(nameof(SelectedIndicator), typeof(string), typeof(CarouselIndicators), null, propertyChanged: OnIndicatorChanged);

        public static readonly BindableProperty UnselectedIndicatorProperty =
            BindableProperty.Create(nameof(UnselectedIndicator), typeof(string), typeof(CarouselIndicators), null, propertyChanged: OnIndicatorChanged);

        public static readonly BindableProperty IndicatorWidthProperty =
            BindableProperty.Create(nameof(IndicatorWidth), typeof(double), typeof(CarouselIndicators), 10d, propertyChanged: OnSizeChanged);

        public static readonly BindableProperty IndicatorHeightProperty =
            BindableProperty.Create(nameof(IndicatorHeight), typeof(double), typeof(CarouselIndicators), 10d, propertyChanged: OnSizeChanged);

        public CarouselIndicators()
        {
            // Lays the dots out side by side and centres the row in the space its parent gives.
            Orientation = StackOrientation.Horizontal;
            HorizontalOptions = LayoutOptions.CenterAndExpand;
        }

        public int Position
        {
            get { return (int)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string SelectedIndicator
        {
            get { return (string)GetValue(SelectedIndicatorProperty); }
            set { SetValue(SelectedIndicatorProperty, value); }
        }

        public string UnselectedIndicator
        {
            get { return (string)GetValue(UnselectedIndicatorProperty); }
            set { SetValue(UnselectedIndicatorProperty, value); }
        }

        public double IndicatorWidth
        {
            get { return (double)GetValue(IndicatorWidthProperty); }
            set { SetValue(IndicatorWidthProperty, value); }
        }

        public double IndicatorHeight
        {
            get { return (double)GetValue(IndicatorHeightProperty); }
            set { SetValue(IndicatorHeightProperty, value); }
        }

        static void OnItemsSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var indicators = (CarouselIndicators)bindable;
            // Unhooks the old collection first, so that it can no longer rebuild this row once it
            // has been replaced. A plain IEnumerable without change notification is drawn once and
            // is only redrawn when ItemsSource is set again.
            if (oldvalue is INotifyCollectionChanged oldItems)
                oldItems.CollectionChanged -= indicators.OnCollectionChanged;
            if (newvalue is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += indicators.OnCollectionChanged;
            indicators.CreateDots();
        }

        /// <summary>
        /// A new width or height is applied by recreating the dots, not by resizing the ones
        /// present.
        /// </summary>
        static void OnSizeChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((CarouselIndicators)bindable).CreateDots();
        }

        static void OnIndicatorChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((CarouselIndicators)bindable).UpdateDots();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CreateDots();
        }

        void CreateDots()
        {
            // Clearing first keeps the count of dots equal to the count of items; a null
            // ItemsSource leaves no dots at all.
            Children.Clear();
            if (ItemsSource == null)
                return;
            foreach (var item in ItemsSource)
            {
                Children.Add(new Image
                {
                    WidthRequest = IndicatorWidth,
                    HeightRequest = IndicatorHeight,
                    VerticalOptions = LayoutOptions.Center
                });
            }
            UpdateDots();
        }

        void UpdateDots()
        {
            for (int i = 0; i < Children.Count; i++)
            {
                // A Position outside 0 to Count-1, such as -1, marks no dot. With three items and
                // Position 1 the dots read unselected, selected, unselected. An empty or null name
                // leaves the dot blank, but it still takes its width and height. The cast needs
                // every child to be an Image, as CreateDots makes them.
                var name = i == Position ? SelectedIndicator : UnselectedIndicator;
                ((Image)Children[i]).Source = string.IsNullOrEmpty(name) ? null : ImageSource.FromFile(name);
            }
        }
    }
}
