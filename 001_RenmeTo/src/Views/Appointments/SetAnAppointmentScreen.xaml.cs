/*
 * Code-behind for an appointment form that chains its inputs: the date picker leads to the time
 * picker and, only when Settings.UserId is empty, on to full name, email and mobile. Tapping the
 * date or time row opens that picker, and appearing sets a static App footer flag.
 */
using System;
using RenmeTo.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Appointments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetAnAppointmentScreen : SetAnAppointmentScreenXaml
    {

        #region Constructor -SetAnAppointmentScreen-------
        public SetAnAppointmentScreen()
		{
			InitializeComponent();
            ScheduleTappedPicker.NextView = ScheduleTappedTimePicker;
            // Device.OnPlatform takes iOS, Android and Windows values in that order, so the left
            // margin is 15 on iOS, 20 on Android and zero elsewhere.
            txtformateddate.Margin = Device.OnPlatform(new Thickness(15, 0, 0, 0), new Thickness(20, 0, 0, 0), default(Thickness));
            txttime.Margin = Device.OnPlatform(new Thickness(15, 0, 0, 0), new Thickness(20, 0, 0, 0), default(Thickness));
            ScheduleTappedTimePicker.TextColor = Color.FromHex("#5D5E60");
            // With a user id set, the chain stops at the time picker and its next/previous
            // controls are switched off.
            if (string.IsNullOrEmpty(Settings.UserId))
            {
                ScheduleTappedTimePicker.NextView = txtFullName;
            }
            else
            {
                ScheduleTappedTimePicker.IsAllowNextPrevious = false;
            }

            txtFullName.NextView = txtEmail ;
            txtEmail.NextView = txtMobile;
        }
       

        #endregion

        #region Tapped Events-----------
        private void SchedulesTapped(object sender, EventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Unfocus first so Focus is requested again even when the picker already holds
                    // focus.
                    ScheduleTappedPicker.Unfocus();
                    ScheduleTappedPicker.Focus();
                });
            }
            catch (Exception ex)
            {
            }
        }

        private void SchedulesTimeTapped(object sender, EventArgs e)
        {
            try
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    ScheduleTappedTimePicker.Unfocus();
                    ScheduleTappedTimePicker.Focus();
                });
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        protected override void OnAppearing()
        {
            base.OnAppearing();
            App.IsFooterNavigationbarActive = true;
        }
    }
}
