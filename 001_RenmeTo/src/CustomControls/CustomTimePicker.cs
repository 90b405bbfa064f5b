using Xamarin.Forms;

namespace RenmeTo.CustomControls
{
    /// <summary>
    /// TimePicker whose dialog may offer next/previous buttons; NextView is the field that the
    /// next button moves the focus to.
    /// </summary>
    public class CustomTimePicker : TimePicker
    {
        public static readonly BindableProperty IsAllowNextPreviousProperty =
            BindableProperty.Create(nameof(IsAllowNextPrevious), typeof(bool), typeof(CustomTimePicker), true);

        public bool IsAllowNextPrevious
        {
            get { return (bool)GetValue(IsAllowNextPreviousProperty); }
            set { SetValue(IsAllowNextPreviousProperty, value); }
        }

        public View NextView { get; set; }
    }
}
