using System.Windows.Input;
using Xamarin.Forms;

namespace RenmeTo.CustomControls
{
    /// <summary>
    /// Picker bound through Picker's own ItemsSource and SelectedItem, with a DoneCommand that
    /// runs once an item is picked, after SelectedItem has been set.
    /// </summary>
    public class BindablePicker : Picker
    {
        public static readonly BindableProperty IsAllowNextPreviousProperty =
            BindableProperty.Create(nameof(IsAllowNextPrevious), typeof(bool), typeof(BindablePicker), true);

        /// <summary>
        /// Whether opening the picker with nothing chosen picks the first item.
        /// </summary>
        public static readonly BindableProperty IsAutoSelectProperty =
            BindableProperty.Create(nameof(IsAutoSelect), typeof(bool), typeof(BindablePicker), false);

        public static readonly BindableProperty DoneCommandProperty =
            BindableProperty.Create(nameof(DoneCommand), typeof(ICommand), typeof(BindablePicker), null);

        public BindablePicker()
        {
            // Picker sets SelectedItem before it raises SelectedIndexChanged, so the command
            // sees the new choice through the SelectedItem binding.
            SelectedIndexChanged += (sender, e) =>
            {
                if (SelectedIndex >= 0 && DoneCommand != null && DoneCommand.CanExecute(SelectedItem))
                    DoneCommand.Execute(SelectedItem);
            };
        }

        public bool IsAllowNextPrevious
        {
            get { return (bool)GetValue(IsAllowNextPreviousProperty); }
            set { SetValue(IsAllowNextPreviousProperty, value); }
        }

        public bool IsAutoSelect
        {
            get { return (bool)GetValue(IsAutoSelectProperty); }
            set { SetValue(IsAutoSelectProperty, value); }
        }

        public ICommand DoneCommand
        {
            get { return (ICommand)GetValue(DoneCommandProperty); }
            set { SetValue(DoneCommandProperty, value); }
        }

        public View NextView { get; set; }
    }
}
