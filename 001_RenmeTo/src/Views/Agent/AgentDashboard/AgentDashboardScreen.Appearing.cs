/*
 * Restyles the agent dashboard's check-in button each time the page appears. It reads two stored
 * settings and writes the button's text, colours and check-in/check-out flags into the bound view
 * model. On every appearance it also marks the agent footer navigation bar as active in app-wide
 * state.
 */
namespace RenmeTo.Views.Agent.AgentDashboard {
    using RenmeTo.Helpers;
    using RenmeTo.ViewModels.Agent;
    using RenmeTo.SubViews;
    using FFImageLoading.Forms;
    using Plugin.Messaging;
    using RenmeTo.Popups;
    using Rg.Plugins.Popup.Services;
    using Xamarin.Forms;

    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views/Agent/AgentDashboard/AgentDashboardScreen.xaml")]
    public partial class AgentDashboardScreen : AgentDashboardScreenXaml {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout DetailView;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.Label Referfriend;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::RenmeTo.SubViews.AgentFooterNavigationbar AgentTab;
        
        /// <summary>
        /// BindingContext must be an AgentDashboardViewModel: any other type fails the cast, and a
        /// null context throws as soon as a property is written.
        /// </summary>
        protected override void OnAppearing() {
            base.OnAppearing();
            App.IsAgentFooterNavigationbarActive = true;
            // When neither setting is true, no property is written, so the view model keeps
            // whatever styling it already had.
            if (Settings.IsCheckIn)
            {
                ((AgentDashboardViewModel)BindingContext).CheckIntxt = "CHECK\nIN";
                ((AgentDashboardViewModel)BindingContext).Checkinbordercolor = Color.Red;
                ((AgentDashboardViewModel)BindingContext).Checkinbackgroundcolor = Color.White;
                ((AgentDashboardViewModel)BindingContext).Checkintxtcolor = Color.Black;
                ((AgentDashboardViewModel)BindingContext).IsCheckIn = true;
                ((AgentDashboardViewModel)BindingContext).IsCheckOut = false;
            }
            // This is checked after the check-in block, not instead of it, so when both settings
            // are true the check-out styling overwrites the check-in styling.
            if (Settings.IsCompanyAddressEnabled)
            {
                ((AgentDashboardViewModel)BindingContext).CheckIntxt = "CHECK\nOUT";
                ((AgentDashboardViewModel)BindingContext).Checkinbordercolor = Color.Transparent;
                ((AgentDashboardViewModel)BindingContext).Checkinbackgroundcolor = Color.Red;
                ((AgentDashboardViewModel)BindingContext).Checkintxtcolor = Color.White;
                ((AgentDashboardViewModel)BindingContext).IsCheckIn = false;
                ((AgentDashboardViewModel)BindingContext).IsCheckOut = true;
            }
        }
    }
}
