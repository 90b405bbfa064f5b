/*
 * Shows the plan pricing page and, on each appearance, picks the agent or lender tab, a label's
 * visibility and the free-offer text from the current user type.
 */
using RenmeTo.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.PlanPricing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlanPricingScreen : PlanPricingScreenXaml
    {
        public PlanPricingScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Any other user type changes nothing, so the elements keep their XAML values or those
            // set on an earlier appearance.
            if (App.UserType == Keys.userTypeAgent)
            {
                AgentTab.IsVisible = true;
                LenderTab.IsVisible = false;
                Stkfriendlbl.IsVisible = true;
                GetFreetxt.Text = "GET ONE YEAR FREE";
            }
            else if (App.UserType == Keys.userTypeLender)
            {
                AgentTab.IsVisible = false;
                LenderTab.IsVisible = true;
                Stkfriendlbl.IsVisible = false;
                GetFreetxt.Text = "TRY ONE WEEK FREE";
            }
        }
    }
}
