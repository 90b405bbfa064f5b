/*
 * Page typed to the sign-up view model, adding no behavior beyond its base page.
 */
using RenmeTo.ViewModels.SignUp;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.PlanPricing
{
	public class PlanPricingScreenXaml : BaseContentPage<SignUpViewModel>
	{
		public PlanPricingScreenXaml()
		{
		}
	}
}
