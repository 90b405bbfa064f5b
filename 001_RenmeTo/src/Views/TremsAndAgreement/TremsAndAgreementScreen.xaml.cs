/*
 * Code-behind for the terms and agreement page; its constructor only loads the compiled XAML, and
 * behavior comes from its base class.
 */
using RenmeTo.SubViews;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.TremsAndAgreement
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TremsAndAgreementScreen : TremsAndAgreementScreenXaml
	{
		#region Constructors

		public TremsAndAgreementScreen()
		{
			InitializeComponent();
		}

		#endregion
	}
}
