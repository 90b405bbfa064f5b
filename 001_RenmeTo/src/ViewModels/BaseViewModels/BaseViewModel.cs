/*
 * Part of the shared base view model: it routes side-menu selections to screens and loads server
 * data before opening the My Leads and lender connection screens. Menu_Click closes any open popup
 * and matches the selected key to a screen. It builds that screen with a fresh view model as its
 * BindingContext, pushes it without animation, and then stores the key in App.CurrentMenuTitle.
 * The two Open_ methods share one flow: check App.IsNetworkRechable, show the progress popup, call
 * a UserServices method for Settings.UserId, then either push the screen or close the popup and
 * show the server message.
 */
using System;
using System.Linq;
using RenmeTo.Helpers;
using Xamarin.Forms;
using RenmeTo.Services.Users;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Models.Agent;
using RenmeTo.Views.Agent.LenderConnection;
using RenmeTo.ViewModels.Agent;
using RenmeTo.Views.Agent.MyLeads;
using RenmeTo.Models.Users;
using RenmeTo.ViewModels.SignUpDetail;
using RenmeTo.Views.SignUpDetail;
using RenmeTo.ViewModels.PublicSignUp;
using RenmeTo.Views.PublicSignUp;
using RenmeTo.ViewModels.Privacy;
using System.Diagnostics;
using RenmeTo.Views.Contactsupport;

namespace RenmeTo.ViewModels.BaseViewModels
{
    public partial class BaseViewModel : BaseNotify
    {
        #region--COMMANDS--

        /// <summary>
        /// Runs as async void, so callers cannot await it. Exceptions from the main path end in the
        /// empty catch and the user sees nothing. A key that matches no case falls to default and
        /// is still stored as the current menu title.
        /// </summary>
        public async void Menu_Click(string index)
        {
            try
            {
                // Closes whatever popup is open before any navigation starts; cases that show a
                // progress popup close it again after their push.
                await BaseViewModel.ClosePopup();
                switch (index)
                {
                    case "EditProfile":
                        Open_EditProfileScreen();
                        break;
                    case "LenderConnection": //To connect lender
                        Open_AgentLenderConnectionScreen();
                        break;
                    case "AboutAgentTours":
                        Open_AboutAgentToursScreen();
                        break;
                    case "Privacy":
                        Open_PrivacyScreen();
                        break;
                    case "SignOut":
                        SignOut_Click();
                        break;
                    // A when guard lets these cases match Keys values, which plain case labels
                    // could only do if those values were compile-time constants.
                    case string title when title == Keys.titleManageAgents:
                        Open_ManageAgentsScreen();
                        break;
                    case string title when title == Keys.titleManageLenders:
                        Open_ManageLendersScreen();
                        break;
                    case "AreYouAgent":
                        // The progress popup stays up while the screen is built and pushed, and
                        // the second ClosePopup after the push removes it.
                        ProgressViewModel.ShowAlert("");
                        {
                            SignUpDetailViewModel agentViewModel = new SignUpDetailViewModel();
                            SignUpDetailScreen agentScreen = new SignUpDetailScreen();
                            agentViewModel.ScreenTitle = Keys.titleAgentSignup;
                            // The agent and lender cases use the same SignUpDetailScreen and view
                            // model types; only ScreenTitle and App.UserType differ.
                            App.UserType = Keys.userTypeAgent;
                            agentScreen.BindingContext = agentViewModel;
                            await App.Current.MainPage.Navigation.PushAsync(agentScreen, false);
                        }
                        await BaseViewModel.ClosePopup();
                        break;
                    case "AreYouLender":
                        ProgressViewModel.ShowAlert("");
                        {
                            SignUpDetailViewModel lenderViewModel = new SignUpDetailViewModel();
                            SignUpDetailScreen lenderScreen = new SignUpDetailScreen();
                            lenderViewModel.ScreenTitle = Keys.titleLenderSignup;
                            App.UserType = Keys.userTypeLender;
                            lenderScreen.BindingContext = lenderViewModel;
                            await App.Current.MainPage.Navigation.PushAsync(lenderScreen, false);
                        }
                        await BaseViewModel.ClosePopup();
                        break;
                    case "SignUp":
                        ProgressViewModel.ShowAlert("");
                        {
                            await App.Current.MainPage.Navigation.PushAsync(new PublicSignUpScreen()
                            {
                                BindingContext = new PublicSignUpViewModel()
                                {
                                    ScreenTitle = Keys.titlePublicSignUp,
                                }
                            }, false);
                        }
                        await BaseViewModel.ClosePopup();
                        break;
                    case "Signin":
                        // Clears App.UserType before login, so a value set by an earlier
                        // AreYouAgent or AreYouLender choice is not kept.
                        App.UserType = string.Empty;
                        Open_LoginScreen();
                        break;
                    case "Settings":
                        Open_UserSettingdScreen();
                        break;
                    case "Contact Support":
                        ProgressViewModel.ShowAlert("");
                        {
                            // The contact support screen is bound to a PrivacyViewModel that
                            // differs only by its ScreenTitle.
                            await App.Current.MainPage.Navigation.PushAsync(new ContactSupportScreen()
                            {
                                BindingContext = new PrivacyViewModel()
                                {
                                    ScreenTitle = Keys.titleContactSupport,
                                }
                            }, false);
                        }
                        await BaseViewModel.ClosePopup();
                        break;
                    default:
                        break;
                }
                // Set only when the switch finishes without throwing, so a failed navigation
                // leaves the previous menu title in place.
                App.CurrentMenuTitle = index;
            }
            catch (Exception) { }
        }

        #endregion
        #region--Methods--

        /// <summary>
        /// Loads the leads for the signed-in user, passing Settings.UserId as AgentID, and opens
        /// the My Leads screen only if the service reports success.
        /// </summary>
        public async void Open_MyLeadsScreen()
        {
            try
            {
                // When offline it alerts and returns before any progress popup is shown, so there
                // is nothing to close.
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                ProgressViewModel.ShowAlert("");
                MyLeadsResultModel objResultModel = await UserServices.GetListOfUsersOfAgentLenderService(new MyLeadsInputModel()
                {
                    AgentID = Settings.UserId
                });
                // A null response only closes the progress popup; no alert is shown.
                if (objResultModel != null)
                {
                    if (objResultModel.Result)
                    {
                        MyLeadsViewModel viewModel = new MyLeadsViewModel();
                        MyLeadsScreen screen = new MyLeadsScreen();
                        viewModel.ScreenTitle = Keys.titleMyLeads;
                        // With null or empty Data the screen is still pushed, showing an empty
                        // list and without raising the list-changed event.
                        if (objResultModel.Data != null && objResultModel.Data.Count > 0)
                        {
                            // Leads are sorted newest first by CreatedDate, as the "Recent" tab
                            // the screen opens on shows them. For example, items dated the 3rd, 1st
                            // and 2nd are shown in the order 3rd, 2nd, 1st.
                            var list = objResultModel.Data.OrderByDescending(item => item.CreatedDate);
                            viewModel.MyLeadsList.Clear();
                            foreach (var item in list)
                            {
                                viewModel.MyLeadsList.Add(item);
                            }
                            // Raised with this view model as sender after the list is filled but
                            // before the screen is bound and pushed.
                            MyLeadsScreen.ManageLeadsListViewChangedEvent(this, EventArgs.Empty);
                        }

                        screen.BindingContext = viewModel;
                        await App.Current.MainPage.Navigation.PushAsync(screen, false);
                        // The popup is closed after the push, so the progress indicator covers the
                        // navigation.
                        await BaseViewModel.ClosePopup();
                    }
                    else
                    {
                        await BaseViewModel.ClosePopup();
                        // The popup is closed before the alert is shown, so the server message is
                        // not left behind the progress indicator.
                        AlertPopupViewModel.Alert(objResultModel.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                }
                else
                {
                    await BaseViewModel.ClosePopup();
                }
                objResultModel = null;
            }
            catch (Exception ex)
            {
                // Any exception closes the progress popup and is only written to debug output.
                await BaseViewModel.ClosePopup();
                Debug.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Requests the current user's connections with UserTypeID set to the integer value of
        /// UserType.Lender; on success it opens the lender connection screen.
        /// </summary>
        public async void Open_AgentLenderConnectionScreen()
        {
            try
            {
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                ProgressViewModel.ShowAlert("");
                var isSignedIsSuccess = await UserServices.ListConnectedAgentLendersService(new GetConnectedLendersInputModel()
                {
                    UserID = Settings.UserId,
                    UserTypeID = (int)UserType.Lender
                });
                if (isSignedIsSuccess != null)
                {
                    if (isSignedIsSuccess.Result)
                    {
                        LenderConnectionViewModel viewModel = new LenderConnectionViewModel();
                        LenderConnectionScreen screen = new LenderConnectionScreen();
                        viewModel.ScreenTitle = Keys.titleConnectLender;
                        if (isSignedIsSuccess.Data != null && isSignedIsSuccess.Data.Count > 0)
                        {
                            // Assigns the returned list itself, unlike the My Leads path, which
                            // adds items one by one to the view model's existing collection. With
                            // no data the view model keeps its own list.
                            viewModel.ConnectedLendersList = isSignedIsSuccess.Data;
                        }
                        screen.BindingContext = viewModel;
                        await App.Current.MainPage.Navigation.PushAsync(screen, false);
                        await BaseViewModel.ClosePopup();
                    }
                    else
                    {
                        await BaseViewModel.ClosePopup();
                        // On a false Result the server's message is shown in upper case after the
                        // progress popup is closed.
                        AlertPopupViewModel.Alert(isSignedIsSuccess.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                }
                else
                {
                    await BaseViewModel.ClosePopup();
                }
                isSignedIsSuccess = null;
            }
            catch (Exception ex)
            {
                // Closes the progress popup so a failed request does not leave it on screen.
                await BaseViewModel.ClosePopup();
                Debug.WriteLine(ex.ToString());
            }
        }

        #endregion
    }
}
