/*
 * Keeps a six-tab footer bar in step with two bindable string properties. When SelectedPage
 * changes, its callback runs SetTheme, which clears every tab's background and then colors the tab
 * whose title key matches. When TabOpacity changes, its text is parsed as a number and applied to
 * all six tab images at once. Both properties bind two-way by default, and the tab and image
 * elements come from the XAML, so InitializeComponent must have run before either callback fires.
 */
using RenmeTo.Helpers;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace RenmeTo.SubViews
{
    public partial class FooterNavigationbar : ContentView
    {
        #region Properties

        /// <summary>
        /// Stored as text, not a number; OnTabOpacityChanged parses it, so a bound value of "0.5"
        /// sets every tab image to half opacity.
        /// </summary>
        public static BindableProperty TabOpacityProperty =
            BindableProperty.Create(nameof(TabOpacity), typeof(string), typeof(FooterNavigationbar), default(string), BindingMode.TwoWay, null, OnTabOpacityChanged);


        /// <summary>
        /// Holds a page title that SetTheme compares against the Keys title constants; any other
        /// value leaves every tab unhighlighted.
        /// </summary>
        public static BindableProperty SelectedPageProperty =
            BindableProperty.Create(nameof(SelectedPage), typeof(string), typeof(FooterNavigationbar), default(string), BindingMode.TwoWay, null, OnSelectedPageChanged);


        #endregion
        #region Bindable

        public string TabOpacity
        {
            get
            {
                return (string)GetValue(TabOpacityProperty);
            }
            set
            {
                SetValue(TabOpacityProperty, value);
            }
        }

        static void OnTabOpacityChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            FooterNavigationbar changeColor = (FooterNavigationbar)((FooterNavigationbar)bindable);
            // Throws on null or non-numeric text, and the decimal separator is always a point.
            Single Opacity = Single.Parse((string)newvalue, CultureInfo.InvariantCulture);
            changeColor.imgTab1.Opacity = Opacity;
            changeColor.imgTab2.Opacity = Opacity;
            changeColor.imgTab3.Opacity = Opacity;
            changeColor.imgTab4.Opacity = Opacity;
            changeColor.imgTab5.Opacity = Opacity;
            changeColor.imgTab6.Opacity = Opacity;
        }

        public string SelectedPage
        {
            get
            {
                return (string)GetValue(SelectedPageProperty);
            }
            set
            {
                SetValue(SelectedPageProperty, value);
            }
        }

        /// <summary>
        /// Writes the received value back to SelectedPage, then redraws; SetTheme reads
        /// SelectedPage, which holds newvalue by then.
        /// </summary>
        static void OnSelectedPageChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((FooterNavigationbar)bindable).SelectedPage = (string)newvalue;
            ((FooterNavigationbar)bindable).SetTheme();
        }

        /// <summary>
        /// Clearing all six backgrounds first means at most one tab stays highlighted, because the
        /// else-if chain stops at the first matching title; for example, SelectedPage equal to
        /// Keys.titleMyFavorites colors only Tab4. SelectedPage must be non-null, since ToString is
        /// called on it.
        /// </summary>
        public void SetTheme()
        {
            Tab1.BackgroundColor = Color.Transparent;
            Tab2.BackgroundColor = Color.Transparent;
            Tab3.BackgroundColor = Color.Transparent;
            Tab4.BackgroundColor = Color.Transparent;
            Tab5.BackgroundColor = Color.Transparent;
            Tab6.BackgroundColor = Color.Transparent;
            if (SelectedPage.ToString() == Keys.titleRenmeTo)
            {
                Tab1.BackgroundColor = Color.FromHex(Keys.Color1);
            }
            else if (SelectedPage.ToString() == Keys.titleNotifications)
            {
                Tab2.BackgroundColor = Color.FromHex(Keys.Color1);
            }            
            else if (SelectedPage.ToString() == Keys.titleAgentsInYourArea)
            {
                Tab3.BackgroundColor = Color.FromHex(Keys.Color1);
            }
            else if (SelectedPage.ToString() == Keys.titleMyFavorites)
            {
                Tab4.BackgroundColor = Color.FromHex(Keys.Color1);
            }
            else if (SelectedPage.ToString() == Keys.titleAppointments)
            {
                Tab5.BackgroundColor = Color.FromHex(Keys.Color1);
            }
            else if (SelectedPage.ToString() == Keys.titleVirtualTours)
            {
                Tab6.BackgroundColor = Color.FromHex(Keys.Color1);
            }
        }

        #endregion

        /// <summary>
        /// Builds the XAML tree that defines Tab1–Tab6 and imgTab1–imgTab6, which both change
        /// callbacks use.
        /// </summary>
        public FooterNavigationbar()
        {
            InitializeComponent();
        }
    }
}
