/*
 * Binds the forgot-password page to ForgotPasswordViewModel through BaseContentPage's generic type
 * argument, adding no members.
 */
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.ForgotPassword
{
	public class ForgotPasswordScreenXaml : BaseContentPage<RenmeTo.ViewModels.ForgotPassword.ForgotPasswordViewModel>
	{
		#region Properties
		#endregion
	}
}
