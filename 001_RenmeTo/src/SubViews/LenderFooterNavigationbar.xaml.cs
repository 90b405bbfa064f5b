/*
 * A footer bar with four tabs, whose look is driven by two bindable string properties. Setting
 * TabOpacity parses the string into a number and applies it to all four tab images. Setting
 * SelectedPage calls SetTheme, which clears every tab background and then fills the tab whose page
 * title matches with Keys.Color1.
 */
using System;
using System.Globalization;

using Xamarin.Forms;
using RenmeTo.Helpers;

namespace RenmeTo.SubViews
{
    public partial class LenderFooterNavigationbar : ContentView
    {
        public LenderFooterNavigationbar()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The opacity is held as a string rather than a number, so the change handler converts it
        /// before use. The two-way mode lets a binding read back the value that was set.
        /// </summary>
        public static BindableProperty TabOpacityProperty =
           BindableProperty.Create(propertyName: "TabOpacity",
                                   returnType: typeof(string),
                                   declaringType: typeof(LenderFooterNavigationbar),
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

            var control = bindable as LenderFooterNavigationbar;
            var valueRaw = (string)newvalue;
            // Invariant culture makes "0.5" parse as one half even on devices whose locale writes
            // decimals with a comma.
            var valueFloat = float.Parse(valueRaw, CultureInfo.InvariantCulture);
            control.imgTab1.Opacity = valueFloat;
            control.imgTab2.Opacity = valueFloat;
            control.imgTab3.Opacity = valueFloat;
            control.imgTab4.Opacity = valueFloat;

        }


        /// <summary>
        /// Carries the current page title, which SetTheme compares against the Keys title strings
        /// to choose the highlighted tab.
        /// </summary>
        public static BindableProperty SelectedPageProperty =
BindableProperty.Create(propertyName: "SelectedPage",
                        returnType: typeof(string),
                        declaringType: typeof(LenderFooterNavigationbar),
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

            var control = bindable as LenderFooterNavigationbar;
            control.SelectedPage = (string)newvalue;
            // Repaints the tabs from the value just stored.
            control.SetTheme();
        }
        public void SetTheme()
        {
            // Resetting all four tabs first keeps at most one tab colored after a page switch. A
            // title that matches none of the branches leaves every tab transparent.
            Tab1.BackgroundColor = Color.Transparent; Tab2.BackgroundColor = Color.Transparent; Tab3.BackgroundColor = Color.Transparent; Tab4.BackgroundColor = Color.Transparent;

            // A null page leaves the bar with no highlighted tab.
            if (SelectedPage == null) return;

            // For example, a SelectedPage equal to Keys.titleNotifications fails this test and
            // colors only Tab2.
            if (SelectedPage.ToString() == Keys.titleEditProfile)
            {
                Tab1.BackgroundColor = Color.FromHex(Keys.Color1);
            }
            else if (SelectedPage.ToString() == Keys.titleNotifications)
            {
                Tab2.BackgroundColor = Color.FromHex(Keys.Color1);
            }
            else if (SelectedPage.ToString() == Keys.titleManageAgents)
            {
                Tab3.BackgroundColor = Color.FromHex(Keys.Color1);
            }
            else if (SelectedPage.ToString() == Keys.titleVirtualTours)
            {
                Tab4.BackgroundColor = Color.FromHex(Keys.Color1);
            }
        }
    }
}
