using RenmeTo.ViewModels.Listing;
using RenmeTo.Helpers.EnumUtils;
using RenmeTo.ViewModels.Appointments;
using RenmeTo.Views.Listing.Appointment;
using RenmeTo.ViewModels.Inspection;
using Xamarin.Forms;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.Appointments
{
    /// <summary>
    /// Page type for booking a viewing; all behaviour comes from BaseContentPage bound to
    /// SetAnAppointmentViewModel.
    /// </summary>
    public class SetAnAppointmentScreenXaml : BaseContentPage<SetAnAppointmentViewModel>
    {
		#region Contructor
		/// <summary>
		/// Constructor adds nothing beyond the base page setup.
		/// </summary>
		public SetAnAppointmentScreenXaml ()
        {
        }
		#endregion
    }
}
