/*
 * Declares a page typed to SetAnAppointmentViewModel through BaseContentPage, adding no members or
 * behaviour of its own.
 */
using RenmeTo.ViewModels.Appointments;
using Xamarin.Forms;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.Appointments
{
    public class SetAnAppointmentScreenXaml : BaseContentPage<SetAnAppointmentViewModel>
    {
		#region Contructor
		/// <summary>
		/// The body is empty, so construction does only what the implicitly called parameterless
		/// BaseContentPage constructor does.
		/// </summary>
		public SetAnAppointmentScreenXaml ()
        {
        }
		#endregion
    }
}
