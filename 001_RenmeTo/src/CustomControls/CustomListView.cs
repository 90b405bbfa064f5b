/*
 * ListView that maps two bool switches onto its own SeparatorVisibility and SelectionMode and
 * stores a third.
 */
using Xamarin.Forms;

namespace RenmeTo.CustomControls
{
    /// <summary>
    /// ListView with on/off switches for row separators, row selection and scrolling.
    /// HasSeparator sets SeparatorVisibility; IsSelectable false sets SelectionMode None, so a
    /// tapped row still raises ItemTapped but is not selected.
    /// </summary>
    public class CustomListView : ListView
    {
        /// <summary>
        /// Both callbacks fire only when the value changes. Their defaults of true already match
        /// ListView's own Default separators and Single selection, so nothing is applied until a
        /// switch turns false.
        /// </summary>
        public static readonly BindableProperty HasSeparatorProperty =
            BindableProperty.Create(nameof(HasSeparator), typeof(bool), typeof(CustomListView), true, propertyChanged: OnHasSeparatorChanged);

        public static readonly BindableProperty IsSelectableProperty =
            BindableProperty.Create(nameof(IsSelectable), typeof(bool), typeof(CustomListView), true, propertyChanged: OnIsSelectableChanged);

        /// <summary>
        /// IsScrollable has no callback, so setting it only stores the value and raises
        /// PropertyChanged.
        /// </summary>
        public static readonly BindableProperty IsScrollableProperty =
            BindableProperty.Create(nameof(IsScrollable), typeof(bool), typeof(CustomListView), true);

        public bool HasSeparator
        {
            get { return (bool)GetValue(HasSeparatorProperty); }
            set { SetValue(HasSeparatorProperty, value); }
        }

        public bool IsSelectable
        {
            get { return (bool)GetValue(IsSelectableProperty); }
            set { SetValue(IsSelectableProperty, value); }
        }

        public bool IsScrollable
        {
            get { return (bool)GetValue(IsScrollableProperty); }
            set { SetValue(IsScrollableProperty, value); }
        }

        /// <summary>
        /// Turning HasSeparator back to true gives Default visibility, not whatever visibility the
        /// list had before.
        /// </summary>
        static void OnHasSeparatorChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((CustomListView)bindable).SeparatorVisibility = (bool)newvalue ? SeparatorVisibility.Default : SeparatorVisibility.None;
        }

        /// <summary>
        /// Turning IsSelectable back to true restores Single selection, not whatever mode the list
        /// had before it was turned off.
        /// </summary>
        static void OnIsSelectableChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((CustomListView)bindable).SelectionMode = (bool)newvalue ? ListViewSelectionMode.Single : ListViewSelectionMode.None;
        }
    }
}
