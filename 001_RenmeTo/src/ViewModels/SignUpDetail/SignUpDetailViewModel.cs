/*
 * Backs a sign-up detail screen that plays an intro video and offers back, sign-up, login and
 * learn-more actions. The user type held in App.UserType picks the plan-pricing request mode and
 * the login screen title. Sign-up fetches plan pricing from a service, copies it into a new
 * PlanPricingViewModel and pushes PlanPricingScreen. Navigation always goes through the navigation
 * stack of App.Current.MainPage.
 */
using RenmeTo.CustomControls;
using RenmeTo.Helpers;
using RenmeTo.Services.PlanPricing;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Login;
using RenmeTo.ViewModels.PlanPricing;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Views.Login;
using RenmeTo.Views.PlanPricing;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.SignUpDetail
{
    public class SignUpDetailViewModel : BaseViewModel
    {
        #region Properties
        /// <summary>
        /// Source address bound to the video player; setting VideoUrl raises a change notification
        /// so the view reloads the source.
        /// </summary>
        string _VideoUrl { get; set; } = "https://ia800201.us.archive.org/12/items/BigBuckBunny_328/BigBuckBunny_512kb.mp4";
        public string VideoUrl
        {
            get { return _VideoUrl; }
            set
            {
                _VideoUrl = value;
                SetPropertyChanged(nameof(VideoUrl));
            }
        }

        /// <summary>
        /// Holds a VideoState name as a string. It starts at PLAY, and PlayVideo_Click compares
        /// against these names.
        /// </summary>
        string _VideoPlayerAction { get; set; } = VideoState.PLAY.ToString();
        public string VideoPlayerAction
        {
            get { return _VideoPlayerAction; }
            set
            {
                _VideoPlayerAction = value;
                SetPropertyChanged(nameof(VideoPlayerAction));
            }
        }

        /// <summary>
        /// Icon name shown on the play control, switched by PlayVideo_Click.
        /// </summary>
        string _PlayPushIcon = "play";
        public string PlayPushIcon
        {
            get { return _PlayPushIcon; }
            set
            {
                _PlayPushIcon = value;
                SetPropertyChanged(nameof(PlayPushIcon));
            }
        }


        #endregion

        #region Constructor
        public SignUpDetailViewModel()
        {
            
        }
        #endregion

        #region Bindings
        /// <summary>
        /// Each read of this property builds a new Command around Back; the other command
        /// properties below work the same way.
        /// </summary>
        public System.Windows.Input.ICommand BackFromSignupCommand
        {
            get
            {
                return new Command(Back);
            }
        }

        /// <summary>
        /// Clears the user type and menu title, then pops the current page without animation.
        /// </summary>
        async void Back()
        {
            try
            {
  
                App.UserType = "";
                // Copies ScreenTitle from the page second from the top of the stack, which becomes
                // visible after the pop. With fewer than two pages, Count - 2 is negative, the
                // indexer throws, and the catch runs before PopAsync is reached.
                App.ScreenTitle = ((BaseViewModel)(
                  ((Page)App.Current.MainPage).Navigation.NavigationStack.ToList()[((Page)App.Current.MainPage).Navigation.NavigationStack.ToList().Count - 2]).BindingContext).ScreenTitle;
                App.CurrentMenuTitle = string.Empty;
                await ((Page)App.Current.MainPage).Navigation.PopAsync(false); 

            }
            catch (Exception ex)
            { }
        }

        public System.Windows.Input.ICommand btnSignUp_ClickCommand
        {
            get
            {
                return new Command(btnSignUp_Click);
            }
        }

        /// <summary>
        /// Requests plan pricing for the current user type and opens the pricing screen on success.
        /// The progress popup opened first is closed on every path: success, failed result, null
        /// result and exception.
        /// </summary>
        public async void btnSignUp_Click()
        {
            try
            {
                ProgressViewModel.ShowAlert("");
                RenmeTo.ViewModels.PlanPricing.PlanPricingViewModel nextModel = new RenmeTo.ViewModels.PlanPricing.PlanPricingViewModel();
                nextModel.ScreenTitle = Keys.titlePlanPricing;
                Settings.UserId = string.Empty;

                PlanPricingModel objSendRequest = new PlanPricingModel();

                // Mode 1 is agent and Mode 2 is lender; any other user type leaves Mode at its
                // default.
                if(App.UserType == Keys.userTypeAgent)
                {
                    objSendRequest.Mode = 1;    // Agent
                }
                else if (App.UserType == Keys.userTypeLender)
                {
                    objSendRequest.Mode = 2;    // Lender
                }

                // Call API to get Plan Pricing
                PlanPricingResultModel PlanPricingresult = await PlanPricingService.PlanpriceService(objSendRequest);

                if (PlanPricingresult != null)
                {
                    // A failed result shows the service message in upper case after the progress
                    // popup is closed.
                    if (PlanPricingresult.Result == true)
                    {
                        PlanPricingScreen nextPage = new PlanPricingScreen();
                        nextModel.Text1 = PlanPricingresult.Data.Text1;
                        nextModel.Text2 = PlanPricingresult.Data.Text2;
                        nextModel.Text3 = PlanPricingresult.Data.Text3;
                        nextModel.Text4 = PlanPricingresult.Data.Text4;
                        nextModel.Price = PlanPricingresult.Data.Price;

                        // Builds one row per non-empty pricing text.
                        nextModel.DataList = new ObservableCollection<PlanPricingTextModel>();
                        if (PlanPricingresult.Data.lstText != null)
                        {
                            // All is used as a loop; the lambda always returns true, so every
                            // element is visited.
                            PlanPricingresult.Data.lstText.All(text =>
                            {
                                if (!string.IsNullOrEmpty(text))
                                {
                                    // The separator shows on every text except the last. Example:
                                    // for ["a","b","c"], Count - 1 is 2, so indexes 0 and 1 give
                                    // true and index 2 gives false.
                                    nextModel.DataList.Add(new PlanPricingTextModel
                                    {
                                        Text = text,
                                        IsSaperatorVisible = PlanPricingresult.Data.lstText?.IndexOf(text) < PlanPricingresult.Data.lstText?.Count - 1 ? true : false
                                    }); ;
                                }
                                return true;
                            });
                        }
                        // The view model is attached before the push so bindings resolve when the
                        // page appears.
                        nextPage.BindingContext = nextModel;


                        // Push PlanpricingScreen.
                        await ((Page)App.Current.MainPage).Navigation.PushAsync(nextPage, false);


                        // The progress popup is closed only after the push completes.
                        await BaseViewModel.ClosePopup(false);
                    }
                    else
                    {
                        await BaseViewModel.ClosePopup(false);

                        AlertPopupViewModel.Alert(PlanPricingresult.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center); 
                    }
                }
                else
                {                  
                    await BaseViewModel.ClosePopup(false);
                }

            }
            catch(Exception ex)
            {
                await BaseViewModel.ClosePopup(false);
            }
        }

        public System.Windows.Input.ICommand btnLogin_ClickCommand
        {
            get
            {
                return new Command(btnLogin_Click);
            }
        }

        /// <summary>
        /// Opens the login screen with a title for the current user type; any other type leaves the
        /// title unset. UserId is cleared before navigating.
        /// </summary>
        public async void btnLogin_Click()
        {
            try
            {
                LoginScreen nextPage = new LoginScreen();
                LoginViewModel nextModel = new LoginViewModel();
                if (App.UserType == Keys.userTypeAgent)
                {
                    nextModel.ScreenTitle = Keys.titleAgentLogin;
                }
                else if (App.UserType == Keys.userTypeLender)
                {
                    nextModel.ScreenTitle = Keys.titleLenderLogin;
                }
                Settings.UserId = string.Empty;
                nextPage.BindingContext = nextModel;
                // Navigate to next screen
                await ((Page)App.Current.MainPage).Navigation.PushAsync(nextPage, false);
            }
            catch (Exception ex)
            {
            }
        }

        public System.Windows.Input.ICommand PlayVideo_ClickCommand
        {
            get
            {
                return new Command(PlayVideo_Click);
            }
        }

        /// <summary>
        /// Toggles VideoPlayerAction between PLAY and PAUSE and updates the icon to match each new
        /// state.
        /// </summary>
        public void PlayVideo_Click()
        {
            if (VideoPlayerAction == VideoState.PLAY.ToString())
            {
                PlayPushIcon = "play";
                VideoPlayerAction = VideoState.PAUSE.ToString();
            }
            else
            {
                PlayPushIcon = "push";
                VideoPlayerAction = VideoState.PLAY.ToString();
            }
        }

        public System.Windows.Input.ICommand btnWantToLearnMore_ClickCommand
        {
            get
            {
                return new Command(btnWantToLearnMore_Click);
            }
        }

        /// <summary>
        /// Opens the product site in the device's external handler.
        /// </summary>
        public void btnWantToLearnMore_Click()
        {
            Device.OpenUri(new Uri("https://renmeto.com/"));            
        }
        #endregion
    }
}
