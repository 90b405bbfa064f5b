/*
 * Binds the terms and agreement page to PrivacyViewModel through BaseContentPage's type argument.
 */
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.TremsAndAgreement
{
	public class TremsAndAgreementScreenXaml : BaseContentPage<ViewModels.Privacy.PrivacyViewModel>
	{
		#region Properties



		#endregion
	}
}
