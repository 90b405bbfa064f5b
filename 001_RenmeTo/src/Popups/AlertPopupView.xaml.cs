/*
 * Popup page whose constructor builds its layout from the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace RenmeTo.Popups
{
	public partial class AlertPopupView : PopupPage
	{
		public AlertPopupView()
		{
			InitializeComponent ();
		}
	}
}
