/*
 * View model for the plan selection screen. It tracks whether the user has accepted the terms and
 * swaps the checkbox image name to match. The paid or free button opens the sign-up form,
 * configured for the current user type. The paid path requires the terms to be accepted and shows
 * an alert otherwise, while the free path does not check them. A separate command opens the terms
 * page in its own screen.
 */
using System;
using System.Windows.Input;
using RenmeTo.Helpers;
using RenmeTo.SubViews;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using RenmeTo.ViewModels.Privacy;
using RenmeTo.ViewModels.SignUp;
using RenmeTo.Views.PlanPricing;
using RenmeTo.Views.SignUp;
using RenmeTo.Views.TremsAndAgreement;
using Xamarin.Forms;
using System.Collections.ObjectModel;

namespace RenmeTo.ViewModels.PlanPricing
{
    public class PlanPricingViewModel : BaseViewModel
    {
        #region Private Members

        /// <summary>
        /// Starts as the unchecked image, matching AgreeTerms' default of false.
        /// </summary>
        private string _AgreeTermsImage { get; set; } = "agree_checkbox";

        #endregion

        public PlanPricingViewModel()
        {
            // Created up front so bindings see an empty collection instead of null.
            DataList = new ObservableCollection<PlanPricingTextModel>();
        }

        #region Public Properties

        private bool _AgreeTerms { get; set; }
        public bool AgreeTerms
        {
            get { return _AgreeTerms; }
            set
            {
                // The image name is updated before AgreeTerms is announced, so AgreeTermsImage's
                // change notification fires first. True selects agree_check and false selects
                // agree_checkbox.
                _AgreeTerms = value;
                if (value == true) { AgreeTermsImage = "agree_check"; }
                else { AgreeTermsImage = "agree_checkbox"; }

                SetPropertyChanged(nameof(AgreeTerms));
            }
        }

        public string AgreeTermsImage
        {
            get { return _AgreeTermsImage; }
            set
            {
                _AgreeTermsImage = value;

                SetPropertyChanged(nameof(AgreeTermsImage));
            }
        }


        private string _Text1 { get; set; }
        public string Text1
        {
            get { return _Text1; }
            set
            {
                _Text1 = value;
                SetPropertyChanged(nameof(Text1));
            }
        }
        private string _Text2 { get; set; }
        public string Text2
        {
            get { return _Text2; }
            set
            {
                _Text2 = value;
                SetPropertyChanged(nameof(Text2));
            }
        }
        private string _Text3 { get; set; }
        public string Text3
        {
            get { return _Text3; }
            set
            {
                _Text3 = value;
                SetPropertyChanged(nameof(Text3));
            }
        }
        private string _Text4 { get; set; }
        public string Text4
        {
            get { return _Text4; }
            set
            {
                _Text4 = value;
                SetPropertyChanged(nameof(Text4));
            }
        }
        private string _Price { get; set; }
        public string Price
        {
            get { return _Price; }
            set
            {
                _Price = value;
                SetPropertyChanged(nameof(Price));

            }
        }

        private ObservableCollection<PlanPricingTextModel> _DataList { get; set; }
        public ObservableCollection<PlanPricingTextModel> DataList
        {
            get { return _DataList; }
            set
            {
                _DataList = value;
                SetPropertyChanged(nameof(DataList));
            }
        }

        #endregion

        #region Commands

        public ICommand btnPlan_ClickCommand
        {
            // Each read of this and the other command properties builds a new Command wrapping the
            // handler.
            get { return new Command(btnPlan_ClickAsync); }
        }

        public void btnPlan_ClickAsync()
        {
            // Without accepted terms the paid path stops here. An upper-cased validation alert is
            // shown and IsButtonClicked is reset to false.
            if(AgreeTerms == false)
            {
                AlertPopupViewModel.Alert(Keys.AgreeTermsValidationMsg.ToUpper(), Keys.OkCapsText,TextAlignment.Center);
                IsButtonClicked = false;
                return;
            }
                // With the terms accepted, the form opens with IsGetStartedWithPayment set to
                // true.
                Open_SignUpFormScreen(true);
        }

        public ICommand btnGetFree_ClickCommand
        {
            get { return new Command(btnGetFree_ClickAsync); }
        }

        public void btnGetFree_ClickAsync()
        {
            // Free plan: the terms are not checked, and the sign-up form opens with
            // IsGetStartedWithPayment false.
            Open_SignUpFormScreen(false);
        }

        public async void Open_SignUpFormScreen(bool IsGetStarted)
		{
                        // A progress alert with an empty message is shown before the form is
                        // built.
                        ProgressViewModel.ShowAlert("");

                        var signUpViewModel = new SignUpViewModel();
                        signUpViewModel.IsGetStartedWithPayment = IsGetStarted;
                        var signUpScreen = new SignUpFormScreen();
                        // Agent and lender users get their own title and active-user text. Any
                        // other user type keeps SignUpViewModel's defaults for both.
                        if (App.UserType == Keys.userTypeAgent)
                        {
                            signUpViewModel.ScreenTitle = Keys.titleAgentSignup;
                signUpViewModel.ActiveUserDefaultText = "I AM AN ACTIVE AGENT";
            }
                        else if (App.UserType == Keys.userTypeLender)
                        {
                            signUpViewModel.ScreenTitle = Keys.titleLenderSignup;
                signUpViewModel.ActiveUserDefaultText = "I AM AN ACTIVE LENDER";

            }

                        signUpScreen.BindingContext = signUpViewModel;
                        // The screen is pushed without animation, and ClosePopup(false) is awaited
                        // only after the push has completed.
                        await App.Current.MainPage.Navigation.PushAsync(signUpScreen, false);

                        await ClosePopup(false);
        }

        public ICommand btnAgreeTerms_ClickCommand
        {
            get { return new Command(btnAgreeTerms_Click); }
        }
        /// <summary>
        /// Flips AgreeTerms, whose setter also swaps the checkbox image and raises both change
        /// notifications.
        /// </summary>
        public void btnAgreeTerms_Click()
        {
            try
            {
                if (AgreeTerms)
                {
                    AgreeTerms = false;
                }
                else
                {
                    AgreeTerms = true;
                }
            }
            catch (Exception exc)
            {
            }
        }

        public ICommand Open_TremsAndAgreementCommand
        {
            get { return new Command(Open_TremsAndAgreementScreen); }
        }

        /// <summary>
        /// Shows the terms and agreements web page.
        /// </summary>
        public async void Open_TremsAndAgreementScreen()
        {
            // The terms page reuses PrivacyViewModel, pointed at Keys.TermsURL with a fixed title,
            // as the binding context of TremsAndAgreementScreen. The screen is pushed without
            // animation.
            var privacyViewModel = new PrivacyViewModel();
            privacyViewModel.ScreenTitle = "TERMS & AGREEMENTS";
            privacyViewModel.SourceUrl = Keys.TermsURL;

            var tremsAndAgreementScreen = new TremsAndAgreementScreen();
            tremsAndAgreementScreen.BindingContext = privacyViewModel;
            await App.Current.MainPage.Navigation.PushAsync(tremsAndAgreementScreen, false);
        }
        #endregion
    }
}
