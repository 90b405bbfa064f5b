using RenmeTo.Helpers;
using Xamarin.Forms;

namespace RenmeTo.CustomControls
{
    /// <summary>
    /// Entry with a chosen return key and a NextView: pressing the return key (Completed) moves
    /// the focus on to NextView, so a form's fields can be chained.
    /// </summary>
    public class CustomEntry : Entry
    {
        public static readonly BindableProperty ReturnKeyTypeProperty =
            BindableProperty.Create(nameof(ReturnKeyType), typeof(KeyboardReturnType), typeof(CustomEntry), KeyboardReturnType.Default, propertyChanged: OnReturnKeyTypeChanged);

        public static readonly BindableProperty HasBorderProperty =
            BindableProperty.Create(nameof(HasBorder), typeof(bool), typeof(CustomEntry), true);

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(CustomEntry), 1d);

        public static readonly BindableProperty HasAutoCapitalizationProperty =
            BindableProperty.Create(nameof(HasAutoCapitalization), typeof(bool), typeof(CustomEntry), true);

        public CustomEntry()
        {
            Completed += (sender, e) => OnNext();
        }

        public KeyboardReturnType ReturnKeyType
        {
            get { return (KeyboardReturnType)GetValue(ReturnKeyTypeProperty); }
            set { SetValue(ReturnKeyTypeProperty, value); }
        }

        public bool HasBorder
        {
            get { return (bool)GetValue(HasBorderProperty); }
            set { SetValue(HasBorderProperty, value); }
        }

        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }

        public bool HasAutoCapitalization
        {
            get { return (bool)GetValue(HasAutoCapitalizationProperty); }
            set { SetValue(HasAutoCapitalizationProperty, value); }
        }

        /// <summary>
        /// The field that takes the focus after this one; null ends the chain.
        /// </summary>
        public View NextView { get; set; }

        /// <summary>
        /// Moves the focus on to NextView, as the return key does.
        /// </summary>
        public void OnNext()
        {
            NextView?.Focus();
        }

        static void OnReturnKeyTypeChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var entry = (CustomEntry)bindable;
            switch ((KeyboardReturnType)newvalue)
            {
                case KeyboardReturnType.Next:
                    entry.ReturnType = ReturnType.Next;
                    break;
                case KeyboardReturnType.Done:
                    entry.ReturnType = ReturnType.Done;
                    break;
                default:
                    entry.ReturnType = ReturnType.Default;
                    break;
            }
        }
    }
}
