/*
 * AboutAgentToursScreen's layout comes from its XAML, which is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.AboutAgentTours
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutAgentToursScreen : AboutAgentToursScreenXaml
    {
        public AboutAgentToursScreen()
        {
            // Builds the controls declared in the XAML; without this call the page has none of
            // them.
            InitializeComponent();
        }
    }
}
