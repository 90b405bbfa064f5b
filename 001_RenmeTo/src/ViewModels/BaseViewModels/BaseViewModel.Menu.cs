/*
 * Supplies the bindings shared by the header, side menu, footers and tutorial overlays, all built
 * on BaseViewModel's popup and navigation helpers. The menu list and the tutorial flags are
 * computed from Settings on each read rather than stored, so the only way a view sees a change is
 * a PropertyChanged raised for them. Footer taps carry a page title that is matched against Keys
 * titles to choose an Open_ method.
 */
using System.Collections.Generic;
using RenmeTo.Helpers;
using RenmeTo.Models.Common;
using RenmeTo.SubViews;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.BaseViewModels
{
    /// <summary>
    /// What the header, the side menu, the footers and the tutorial overlays bind to.
    /// </summary>
    public partial class BaseViewModel : BaseNotify
    {
        /// <summary>
        /// Pops without animation.
        /// </summary>
        public Command BackCommand => new Command(async () => await App.Current.MainPage.Navigation.PopAsync(false));

        /// <summary>
        /// The menu popup binds to this same view model, so its items and commands come from the
        /// screen that opened it.
        /// </summary>
        public Command MenuCommand => new Command(async () => await ShowPopup(new MenuView { BindingContext = this }, false));

        public Command ClosePopupCommand => new Command(async () => await ClosePopup());

        /// <summary>
        /// Each item's ItemCommandParameter from MenuItems is the string passed to Menu_Click.
        /// </summary>
        public Command<string> MenuNavigationCommand => new Command<string>(Menu_Click);

        /// <summary>
        /// The menu offers what the signed-in user type can do; a guest can sign up or sign in.
        /// </summary>
        public List<MenuItemModel> MenuItems
        {
            get
            {
                // A new list is built on every read, so it reflects the Settings values of the
                // moment it is read.
                var items = new List<MenuItemModel>();
                // With no UserId the user is a guest; for example, a guest gets these four entries
                // plus the three shared ones, seven in all.
                if (string.IsNullOrEmpty(Settings.UserId))
                {
                    items.Add(Item("Are you an agent?", "AreYouAgent"));
                    items.Add(Item("Are you a lender?", "AreYouLender"));
                    items.Add(Item("Sign up", "SignUp"));
                    items.Add(Item("Sign in", "Signin"));
                }
                else
                {
                    items.Add(Item("Edit profile", "EditProfile"));
                    if (Settings.UserTypeId == "1")
                        items.Add(Item("Lender connection", "LenderConnection"));
                    // Any signed-in type other than "1" gets Manage agents, so type "3" gets both
                    // this and Manage lenders: Edit profile, Manage agents, Manage lenders,
                    // Settings, the three shared entries and Sign out, eight in all.
                    if (Settings.UserTypeId != "1")
                        items.Add(Item("Manage agents", Keys.titleManageAgents));
                    if (Settings.UserTypeId == "3")
                        items.Add(Item("Manage lenders", Keys.titleManageLenders));
                    items.Add(Item("Settings", "Settings"));
                }
                // These three entries appear for guests and signed-in users alike.
                items.Add(Item("About agent tours", "AboutAgentTours"));
                items.Add(Item("Privacy policy", "Privacy"));
                items.Add(Item("Contact support", "Contact Support"));
                if (!string.IsNullOrEmpty(Settings.UserId))
                    items.Add(Item("Sign out", "SignOut"));
                return items;
            }
        }

        static MenuItemModel Item(string text, string key) => new MenuItemModel { ItemText = text, ItemCommandParameter = key };

        /// <summary>
        /// The footers' tabs send their page's title.
        /// </summary>
        public Command<string> NavigationCommand => new Command<string>(Footer_Click);

        /// <summary>
        /// Both footer commands use the same handler, so agent and lender footers route
        /// identically.
        /// </summary>
        public Command<string> LenderNavigationCommand => new Command<string>(Footer_Click);

        void Footer_Click(string title)
        {
            // A title that matches none of these Keys titles does nothing.
            if (title == Keys.titleRenmeTo)
                Open_HomeScreen();
            else if (title == Keys.titleNotifications)
                NotificationPageNav();
            else if (title == Keys.titleAgentsInYourArea)
                Open_AgentsInYourAreaScreen(1);
            else if (title == Keys.titleMyFavorites)
                Open_FavoritesPopup();
            else if (title == Keys.titleAppointments)
                Open_AppointmentsScreen();
            else if (title == Keys.titleVirtualTours)
                Open_VirtualToursScreen();
            else if (title == Keys.titleAgentDashboard)
                Open_AgentDashboardScreen();
            else if (title == Keys.titleMyTours)
                Open_MyToursScreen();
            else if (title == Keys.titlePublicTours)
                OpenFindToursPopup();
            else if (title == Keys.titleAddTours)
                Open_AddToursScreen();
            else if (title == Keys.titleEditProfile)
                Open_EditProfileScreen();
            else if (title == Keys.titleManageAgents)
                Open_ManageAgentsScreen();
        }

        public bool IsAgentsTutorialVisible => !Settings.IsAgentsTutorialSeen;
        /// <summary>
        /// The lender overlay also requires the signed-in type to be "2", whatever the seen flag
        /// says.
        /// </summary>
        public bool IsLendersTutorialVisible => !Settings.IsLendersTutorialSeen && Settings.UserTypeId == "2";
        public bool IsUserTutorialVisible => !Settings.IsUserTutorialSeen;

        /// <summary>
        /// A tap on a tutorial overlay closes it for good for that user type.
        /// </summary>
        public Command<string> Tutorial_ClickCommand => new Command<string>(userType =>
        {
            // Any userType other than the agent and lender keys marks the user tutorial as seen.
            if (userType == Keys.userTypeAgent)
                Settings.IsAgentsTutorialSeen = true;
            else if (userType == Keys.userTypeLender)
                Settings.IsLendersTutorialSeen = true;
            else
                Settings.IsUserTutorialSeen = true;
            // The visibility properties have no setters, so they are raised here to make bindings
            // read the new Settings value.
            SetPropertyChanged(nameof(IsAgentsTutorialVisible));
            SetPropertyChanged(nameof(IsLendersTutorialVisible));
            SetPropertyChanged(nameof(IsUserTutorialVisible));
        });
    }
}
