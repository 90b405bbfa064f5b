/*
 * Declares an appointments page typed on AppointmentsViewModel, adding nothing to its generic base
 * page.
 */
using RenmeTo.ViewModels.Appointments;
using Xamarin.Forms;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Appointments
{
    public class AppointmentsScreenXaml : BaseContentPage<AppointmentsViewModel>
    {
        /// <summary>
        /// Empty body; the base constructor still runs first, implicitly.
        /// </summary>
        public AppointmentsScreenXaml()
        {
        }
    }
}
