/*
 * Backs the agent's leads screen: it holds the lead list the view binds to, loads leads from the
 * user service, keeps them sorted newest first or by name, switches the tab colours, opens the
 * device contacts screen and disconnects a lead after confirmation. MyLeadsList is the bound
 * collection; switching tabs copies it, sorted, into RecentLeadsList or OrderbyNameList and then
 * points MyLeadsList at that copy, so later refreshes and deletions act on whichever list is
 * current. CurrentTab decides the sort order both on a tab switch and on a refresh. Server and
 * device calls show a progress popup while they wait and close it once the call returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenmeTo.Models.Users;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.Views.Agent.MyLeads;
using RenmeTo.Popups;
using Xamarin.Forms;
using RenmeTo.Helpers;
using System.Collections.ObjectModel;
using System.Windows.Input;
using RenmeTo.Services.Users;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Models.Agent;
using RenmeTo.Models.Common;
using RenmeTo.ViewModels.ContactsList;
using RenmeTo.Views.ContactsList;

namespace RenmeTo.ViewModels.Agent
{
   public class MyLeadsViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// The initial colours mark the Recent tab as selected, matching _CurrentTab; FindProperty
        /// swaps these two colours between the tabs.
        /// </summary>
        private Color _RecentButtonBackground { get; set; } = Color.FromHex(Keys.Color4);
        private Color _RecentButtonForeground { get; set; } = Color.FromHex(Keys.Color5);

        private Color _AToZButtonBackground { get; set; } = Color.FromHex(Keys.Color5);
        private Color _AToZButtonForeground { get; set; } = Color.FromHex(Keys.Color4);

        /// <summary>
        /// Target lists for the two tab sorts; FindProperty refills one of them and makes it the
        /// MyLeadsList instance.
        /// </summary>
        private ObservableCollection<UserModel> _OrderbyNameList { get; set; } = new ObservableCollection<UserModel>();
        private ObservableCollection<UserModel> _RecentLeadsList { get; set; } = new ObservableCollection<UserModel>();

        /// <summary>
        /// Defaults to a local image name, converted implicitly to an ImageSource.
        /// </summary>
        private ImageSource _UserProfileImageUrl { get; set; } = "profile_bg";
        /// <summary>
        /// FindProperty acts only on "Recent" and "AToZ"; RefreshLeads sorts by name only for
        /// "AToZ", and any other value gives newest first.
        /// </summary>
        private string _CurrentTab { get; set; } = "Recent";

        #endregion

        #region Constructors

        public MyLeadsViewModel()
        {
            // Starts empty so the view has a collection to bind to and RefreshLeads can clear and
            // fill it in place.
            MyLeadsList = new ObservableCollection<UserModel>();
        }

        #endregion

        #region Public properties

        public Color RecentButtonBackground
        {
            get { return _RecentButtonBackground; }
            set
            {
                _RecentButtonBackground = value;
                SetPropertyChanged(nameof(RecentButtonBackground));
            }
        }

        public Color RecentButtonForeground
        {
            get { return _RecentButtonForeground; }
            set
            {
                _RecentButtonForeground = value;
                SetPropertyChanged(nameof(RecentButtonForeground));
            }
        }

        public Color AToZButtonBackground
        {
            get { return _AToZButtonBackground; }
            set
            {
                _AToZButtonBackground = value;
                SetPropertyChanged(nameof(AToZButtonBackground));
            }
        }

        public Color AToZButtonForeground
        {
            get { return _AToZButtonForeground; }
            set
            {
                _AToZButtonForeground = value;
                SetPropertyChanged(nameof(AToZButtonForeground));
            }
        }

        private ObservableCollection<UserModel> _MyLeadsList { get; set; }

        /// <summary>
        /// The collection the list view shows. Its instance changes: a tab switch replaces it with
        /// a tab list, and a refresh with no leads replaces it with a fresh empty collection; the
        /// setter raises the change so the view rebinds.
        /// </summary>
        public ObservableCollection<UserModel> MyLeadsList
        {
            get { return _MyLeadsList; }
            set
            {
                _MyLeadsList = value;
                SetPropertyChanged(nameof(MyLeadsList));
            }
        }

        public ObservableCollection<UserModel> OrderbyNameList
        {
            get { return _OrderbyNameList; }
            set
            {
                _OrderbyNameList = value;
                SetPropertyChanged(nameof(OrderbyNameList));
            }
        }

        public ObservableCollection<UserModel> RecentLeadsList
        {
            get { return _RecentLeadsList; }
            set
            {
                _RecentLeadsList = value;
                SetPropertyChanged(nameof(RecentLeadsList));
            }
        }

        
        public ImageSource UserProfileImageUrl
        {
            get { return _UserProfileImageUrl; }
            set
            {
                _UserProfileImageUrl = value;
                SetPropertyChanged(nameof(UserProfileImageUrl));
            }
        }
        public string CurrentTab
        {
            get { return _CurrentTab; }
            set
            {
                _CurrentTab = value;
                SetPropertyChanged(nameof(CurrentTab));
            }
        }

        #endregion

        #region Find Property commnad

        /// <summary>
        /// Each read builds a new Command; the bound parameter is the tab name, "Recent" or "AToZ".
        /// </summary>
        public ICommand FindPropertyCommand
        {
            get
            {
                return new Command<string>(FindProperty);
            }
        }

        /// <summary>
        /// Selecting the tab already shown does nothing, and a name other than the two tabs also
        /// does nothing.
        /// </summary>
        private void FindProperty(String command)
        {
            if (!CurrentTab.Equals(command))
            {
                if (command.Equals("Recent"))
                {
                    CurrentTab = "Recent";

                    RecentButtonBackground = Color.FromHex(Keys.Color4);
                    RecentButtonForeground = Color.FromHex(Keys.Color5);

                    AToZButtonBackground = Color.FromHex(Keys.Color5);
                    AToZButtonForeground = Color.FromHex(Keys.Color4);

                    //Order by descending on date
                    var sorted = MyLeadsList.OrderByDescending(item => item.CreatedDate);
                    // OrderByDescending is deferred and reads MyLeadsList during the foreach
                    // below, after this Clear; that works because MyLeadsList is then the other
                    // tab's list or the initial one, not RecentLeadsList. Example: leads created
                    // first, second and third come out third, second, first.
                    RecentLeadsList.Clear();
                    foreach (var item in sorted)
                    {
                        RecentLeadsList.Add(item);
                    }
                    // MyLeadsList now shares the RecentLeadsList instance, so a later delete or
                    // refresh changes both.
                    MyLeadsList = RecentLeadsList;
                    SetPropertyChanged(nameof(RecentLeadsList));
                }
                else if (command.Equals("AToZ"))
                {
                    CurrentTab = "AToZ";
                    RecentButtonBackground = Color.FromHex(Keys.Color5);
                    RecentButtonForeground = Color.FromHex(Keys.Color4);

                    AToZButtonBackground = Color.FromHex(Keys.Color4);
                    AToZButtonForeground = Color.FromHex(Keys.Color5);
                    // Same deferred pattern as the Recent branch, reading MyLeadsList after
                    // OrderbyNameList is cleared. Names C, A, B come out A, B, C with the default
                    // string comparer.
                    var sorted = MyLeadsList.OrderBy(item => item.FullName);
                    OrderbyNameList.Clear();
                    foreach (var item in sorted)
                    {
                        OrderbyNameList.Add(item);
                    }
                    MyLeadsList = OrderbyNameList;
                    SetPropertyChanged(nameof(OrderbyNameList));
                }

            }
        }

        #endregion

        #region Member Add Command

        /// <summary>
        /// Each read builds a new parameterless Command.
        /// </summary>
        public ICommand btnAddConnections_ClickCommand
        {
            get
            {
                return new Command(btnAddConnections_Click);
            }
        }

        /// <summary>
        /// async void, so the caller does not wait. Any exception only closes the progress popup.
        /// </summary>
        private async void btnAddConnections_Click()
        {
            try
            {
                Popup.ProgressViewModel.ShowAlert("");
                var newContactsListWithDevice = DependencyService.Get<IApp>();
                // If no IApp implementation is registered, the popup is simply closed.
                if (newContactsListWithDevice != null)
                {
                    var viewModel = new ContactsListViewModel();
                    var interestScreen = new ContactsListScreen();
                    // The device contacts are read before the screen is shown, so the progress
                    // popup stays up during the read.
                    viewModel.GetDeviceContactsList = await newContactsListWithDevice.GetContacts();

                    if (viewModel.GetDeviceContactsList != null && viewModel.GetDeviceContactsList.Count() > 0)
                    {
                        // All with a predicate that always returns true serves here as a loop over
                        // every contact, replacing a null first name with an empty string.
                        viewModel.GetDeviceContactsList.All(c =>
                        {
                            if (c.FirstName == null)
                               c.FirstName = string.Empty;
                          return true;
                        });

                        // Keeps contacts that have a first name and at least one phone number or
                        // email, sorts them by first name and groups them by NameSort. Contacts
                        // that share a key stay together in first-name order, and the groups
                        // appear in the order their first member had in the sort.
                        var sorted = from contact in viewModel.GetDeviceContactsList
                                      where !String.IsNullOrEmpty(contact.FirstName) && (contact.ContactNos.Count() > 0 || contact.Emails.Count() > 0)
                                      orderby contact.FirstName
                                      group contact by contact.NameSort into contactGroup
                                      select new Grouping<string, ContactsListModel>(contactGroup.Key, contactGroup);
                        // Filtering can leave no groups; the screen is still opened, with an empty
                        // grouped list.
                        viewModel.GetDeviceContactsListGrouped = new ObservableCollection<Grouping<string, ContactsListModel>>(sorted);
                        viewModel.ScreenTitle = Keys.titleContactsList;
                        interestScreen.BindingContext = viewModel;
                        // The progress popup is closed only after the push completes.
                        await App.Current.MainPage.Navigation.PushAsync(interestScreen, false);
                        await BaseViewModel.ClosePopup();
                    }
                    else
                    {
                        await BaseViewModel.ClosePopup();
                        // Shown when the device returns null or no contacts.
                        AlertPopupViewModel.Alert("CONTACTS DO NOT EXIST.", Keys.OkCapsText, TextAlignment.Center);
                    }
                }
                else
                {
                    await BaseViewModel.ClosePopup();
                }

            }
            catch (Exception ex)
            {
                await BaseViewModel.ClosePopup();
            }
        }
        #endregion

        #region "Get the list of my leads from server"
        /// <summary>
        ///  refresh leads from server.
        /// </summary>
        public async void RefreshLeads()
        {
            try
            {
                // When offline the method returns before the progress popup is shown, so nothing
                // needs closing.
                if (!App.IsNetworkRechable)
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    return;
                }
                Popup.ProgressViewModel.ShowAlert("");
                MyLeadsInputModel MyLeadsInputModel = new MyLeadsInputModel();
                // Settings.UserId is sent as the AgentID whose leads are requested.
                MyLeadsInputModel.AgentID = Settings.UserId;
                MyLeadsResultModel getLeadsResult = await Services.Users.UserServices.GetListOfUsersOfAgentLenderService(MyLeadsInputModel);
               

               if(getLeadsResult !=null)
                {
                    // The popup closes before the results are applied, on success and failure
                    // alike.
                    await BaseViewModel.ClosePopup();
                    if (getLeadsResult.Result)
                    {
                       if(getLeadsResult.Data !=null && getLeadsResult.Data.Count>0)
                        {
                            // Server data is stored in the order of the current tab: newest first
                            // for "Recent" and by name for "AToZ".
                            var sortedLeads = CurrentTab.Equals("AToZ") ? getLeadsResult.Data.OrderBy(item => item.FullName).ToList() : getLeadsResult.Data.OrderByDescending(item => item.CreatedDate).ToList();

                            // Cleared and filled in place rather than replaced, so whichever tab
                            // list MyLeadsList currently shares is updated too and the view keeps
                            // its binding.
                            MyLeadsList.Clear();
                            foreach (var item in sortedLeads)
                            {
                                MyLeadsList.Add(item);
                            }
                            // Raised after filling so the screen can react to the new contents;
                            // this view model is passed as the sender.
                            MyLeadsScreen.ManageLeadsListViewChangedEvent(this, EventArgs.Empty);

                        }
                       else
                        {
                            // An empty result swaps in a new empty collection, detaching
                            // MyLeadsList from either tab list.
                            MyLeadsList = new ObservableCollection<UserModel>();
                        }
                    }
                    else
                    {
                        // A false Result shows the server's message in upper case.
                        AlertPopupViewModel.Alert(getLeadsResult.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                    }
                }
                else
                {
                    await BaseViewModel.ClosePopup();
                }
                
            }
            catch (Exception ex)
            {
               // Any exception, including one from the service, only closes the progress popup.
               await BaseViewModel.ClosePopup();
            }
        }
        #endregion

        #region Delete Command

        public ICommand btnDelete_ClickCommand
        {
            get
            {
                // The command parameter is the lead row's UserModel.
                return new Command<UserModel>(btnDelete_Click);
            }
        }

        /// <summary>
        /// Shows a Cancel/Delete confirmation, then disconnects the lead on the server and removes
        /// it from the shown list.
        /// </summary>
        private async void btnDelete_Click(UserModel usermodel)
        {
            try
            {
                ConfirmPopupViewModel vm = null;
                try
                {
                    var confirmAlertPopupView = new ConfirmAlertPopupView(false);
                    vm = new ConfirmPopupViewModel();
                    vm.Title = "Are You sure?";
                    vm.LeftButtonName = Keys.CancelCapsText;
                    vm.RightButtonName = Keys.DeleteCapsText;
                    vm.Message = Keys.ConnectUserWorningMsg1;
                    confirmAlertPopupView.BindingContext = vm;
                    // The popup is shown first and the ConfirmResult handler is attached
                    // afterwards; the handler runs later, when the user answers, so the
                    // surrounding try blocks do not cover it.
                    await BaseViewModel.ShowPopup(confirmAlertPopupView);

                    vm.ConfirmResult = async (sender, e) =>
                    {
                        await BaseViewModel.ClosePopup();
                        // The disconnect runs only when the result flag is false; otherwise the
                        // popup just closes.
                        if (!e)
                        {
                            if (!App.IsNetworkRechable)
                            {
                                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                return;
                            }
                            Popup.ProgressViewModel.ShowAlert("");

                            // Mode is the ConnectToEnum disconnect value cast to int, asking the
                            // service to end the link between Settings.UserId and this lead's
                            // UserID.
                            LenderConnectionResultModel getLenderConnectionResult = await Services.Users.UserServices.ConnectToAgentLendersService(new ConnectLenderInputModel()
                            {
                                UserID = Settings.UserId,
                                AgentOrLenderID = usermodel.UserID,
                                Mode = (int)ConnectToEnum.Diconnect
                            });

                            if (getLenderConnectionResult != null)
                            {
                                await BaseViewModel.ClosePopup();
                                if (getLenderConnectionResult.Result)
                                {
                                    // Only MyLeadsList loses the lead; the other tab list is
                                    // rebuilt from MyLeadsList on the next tab switch, so the lead
                                    // does not come back there.
                                    MyLeadsList.Remove(usermodel);
                                }
                                else
                                {
                                    AlertPopupViewModel.Alert(getLenderConnectionResult.Message.ToUpper(), Keys.OkCapsText, TextAlignment.Center);
                                }
                            }
                            else
                            {
                                // A null result closes the progress popup with no message.
                                await BaseViewModel.ClosePopup();
                            }
                        }
                    };
                }
                catch (Exception ex)
                {

                }
            }
            catch (Exception ex)
            {

            }
        }

        #endregion
    }
}
