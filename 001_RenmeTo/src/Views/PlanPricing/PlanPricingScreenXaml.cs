using RenmeTo.ViewModels.PlanPricing;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.PlanPricing
{
	/// <summary>
	/// Non-generic subclass that fixes the view model type to PlanPricingViewModel, presumably for
	/// XAML use.
	/// </summary>
	public class PlanPricingScreenXaml : BaseContentPage<PlanPricingViewModel>
	{
		public PlanPricingScreenXaml()
		{
		}
	}
}
