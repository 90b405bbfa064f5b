using System;
using System.Globalization;

using Xamarin.Forms;
using RenmeTo.Helpers;

namespace RenmeTo.SubViews
{
    public partial class AgentFooterNavigationbar : ContentView
    {
        /// <summary>
        /// The agent's five-tab footer: dashboard, my tours, notifications (with the badge), public
        /// tours and add tours. Each tab's tap sends its Keys title to the bound NavigationCommand,
        /// and SelectedPage takes those same titles to pick the highlighted tab.
        /// </summary>
        public AgentFooterNavigationbar()
        {
            InitializeComponent();
        }


        public static BindableProperty TabOpacityProperty =
           BindableProperty.Create(propertyName: "TabOpacity",
                                   returnType: typeof(string),
                                   declaringType: typeof(AgentFooterNavigationbar),
                                   defaultValue: default(string),
                                   defaultBindingMode: BindingMode.TwoWay,
                                   propertyChanged: OnTabOpacityChanged
                                   );

        public string TabOpacity
        {
            get { return (string)GetValue(TabOpacityProperty); }
            set { SetValue(TabOpacityProperty, value); }
        }

        private static void OnTabOpacityChanged(BindableObject bindable, Object oldvalue, Object newvalue)
        {
            var control = bindable as AgentFooterNavigationbar;
            // "0.5" dims all five icons to half, whatever the phone's decimal separator.
            var valueFloat = float.Parse((string)newvalue, CultureInfo.InvariantCulture);
            control.imgTab1.Opacity = valueFloat;
            control.imgTab2.Opacity = valueFloat;
            control.imgTab3.Opacity = valueFloat;
            control.imgTab4.Opacity = valueFloat;
            control.imgTab5.Opacity = valueFloat;
        }


        public static BindableProperty SelectedPageProperty =
           BindableProperty.Create(propertyName: "SelectedPage",
                                   returnType: typeof(string),
                                   declaringType: typeof(AgentFooterNavigationbar),
                                   defaultValue: default(string),
                                   defaultBindingMode: BindingMode.TwoWay,
                                   propertyChanged: OnSelectedPageChanged
                                   );

        public string SelectedPage
        {
            get { return (string)GetValue(SelectedPageProperty); }
            set { SetValue(SelectedPageProperty, value); }
        }

        private static void OnSelectedPageChanged(BindableObject bindable, Object oldvalue, Object newvalue)
        {
            var control = bindable as AgentFooterNavigationbar;
            control.SetTheme();
        }

        public void SetTheme()
        {
            // Clear every tab first so only one stays highlighted; a title matching no tab (or
            // an empty one) leaves all five clear.
            Tab1.BackgroundColor = Color.Transparent; Tab2.BackgroundColor = Color.Transparent; Tab3.BackgroundColor = Color.Transparent;
            Tab4.BackgroundColor = Color.Transparent; Tab5.BackgroundColor = Color.Transparent;

            // Compared with the same Keys titles the tabs pass as CommandParameter.
            if (SelectedPage == Keys.titleAgentDashboard)
            {
                Tab1.BackgroundColor = Color.FromHex(Keys.Color1);
            }
            else if (SelectedPage == Keys.titleMyTours)
            {
                Tab2.BackgroundColor = Color.FromHex(Keys.Color1);
            }
            else if (SelectedPage == Keys.titleNotifications)
            {
                Tab3.BackgroundColor = Color.FromHex(Keys.Color1);
            }
            else if (SelectedPage == Keys.titlePublicTours)
            {
                Tab4.BackgroundColor = Color.FromHex(Keys.Color1);
            }
            else if (SelectedPage == Keys.titleAddTours)
            {
                Tab5.BackgroundColor = Color.FromHex(Keys.Color1);
            }
        }
    }
}
