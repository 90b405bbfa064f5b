/*
 * Each time the sign-up detail page appears, it shows either the agent tab or the lender tab, with
 * a matching tagline, based on the app-wide user type.
 */
using Xamarin.Forms.Xaml;
namespace RenmeTo.Views.SignUpDetail
{
	public partial class SignUpDetailScreen : global::RenmeTo.Views.SignUpDetail.SignUpDetailScreenXaml
	{
		public SignUpDetailScreen()
		{
			InitializeComponent();
		}
		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Any user type that is not equal to the agent key gets the lender layout.
			if (App.UserType == global::RenmeTo.Helpers.Keys.userTypeAgent)
			{
				AgentTab.IsVisible = true;
				LenderTab.IsVisible = false;
				lbltext.Text = "CREATE PROFESSIONAL QUALITY VIRTUAL TOURS WITH EASE.";
				// Returning here stops the lender settings below from overriding the agent layout.
				return;
			}
			AgentTab.IsVisible = false;
			LenderTab.IsVisible = true;
			lbltext.Text = "CONNECT WITH AGENTS AND BUYERS, INCREASE YOUR LEADS FROM ANYWHERE.";
		}
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
		}
	}
}
