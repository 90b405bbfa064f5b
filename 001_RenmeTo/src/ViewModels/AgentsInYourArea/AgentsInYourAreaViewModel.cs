/*
 * Drives a screen that shows nearby agents or nearby lenders on a map or in a list, and lets the
 * user call, text, share or connect with one of them. The mode is decided by ScreenTitle.
 * btnNeedLenderOrAgent_Click flips that title between the agents and lenders titles, resets the
 * labels and visibility flags, sets SelectedUserType and calls GetUserData. GetUserData reads the
 * device location and VisibleRegionPosition, asks UserServices for users of the selected type,
 * rebuilds CustomPinsList and fills the matching list and its count. Setting IsPinClicked to true
 * opens a popup for the user in SelectedPinId. ConnectAgentLender saves or removes a connection
 * after one or two confirmation popups.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.AgentsInYourArea;
using RenmeTo.Models.Agent;
using RenmeTo.ViewModels.BaseViewModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using RenmeTo.Services.Users;
using RenmeTo.Models.Common;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Popup;
using RenmeTo.Popups;
using RenmeTo.Models.Users;
using Plugin.Share;

namespace RenmeTo.ViewModels.AgentsInYourArea
{
    /// <summary>
    /// Bindable screen state. Each public property setter stores its value and then raises
    /// SetPropertyChanged with its own name, so the view refreshes for every assignment, even when
    /// the value is unchanged.
    /// </summary>
    public class AgentsInYourAreaViewModel : BaseViewModel
    {
        /// <summary>
        /// Starts in agent mode. GetUserData sends this value as UserTypeID, so it must match the
        /// current mode before a fetch starts.
        /// </summary>
        private int _SelectedUserType { get; set; } = (int)UserType.Agent;
        private bool _IsHeaderVisible { get; set; } = true;
        private int _SearchDistance { get; set; } = 50;
        /// <summary>
        /// The map button starts in the selected colours (Color4 background, Color5 text) and the
        /// list button in the reverse pair, the same as FindAgents("map") sets them.
        /// </summary>
        private Color _MapButtonBackground { get; set; } = Color.FromHex(Keys.Color4);
        private Color _MapButtonForeground { get; set; } = Color.FromHex(Keys.Color5);
        private Color _ListButtonBackground { get; set; } = Color.FromHex(Keys.Color5);
        private Color _ListButtonForeground { get; set; } = Color.FromHex(Keys.Color4);

        private bool _IsMapViewVisible { get; set; } = true;

        /// <summary>
        /// These starting labels match what the constructor and the agent branch of
        /// btnNeedLenderOrAgent_Click assign.
        /// </summary>
        private string _HaveAgentOrLender { get; set; } = "ALREADY HAVE AN AGENT ?";
        private string _NeedAgentOrLender { get; set; } = "NEED A LENDER ?";

        private bool _IsAgentsInAreaListVisible { get; set; } = true;

        /// <summary>
        /// Starts in agent mode with the map shown and the agents list visible. All collections are
        /// created empty here, so the lookups in ShowCallorTextPopup and the counts never meet a
        /// null list before the first fetch. The constructor does not load data; GetUserData has to
        /// be called separately.
        /// </summary>
        public AgentsInYourAreaViewModel()
        {
            this.CustomPinsList = new ObservableCollection<CustomPin>();
            this.AgentsInYourAreaList = new ObservableCollection<UserModel>();
            // Count of a freshly created collection, so FoundAgents and FoundLenders both start at
            // 0.
            this.FoundAgents = AgentsInYourAreaList.Count();
            this.LendersInYourAreaList = new ObservableCollection<UserModel>();
            this.FoundLenders = LendersInYourAreaList.Count();
            ScreenTitle = Keys.titleAgentsInYourArea;
            HaveAgentOrLender = "ALREADY HAVE AN AGENT ?";
            NeedAgentOrLender = "NEED A LENDER ?";
            // Sets the map and list button colours and makes the map view visible and the list
            // view hidden.
            FindAgents("map");
            IsAgentsInAreaListVisible = true;
            IsLendersInAreaListVisible = false;
        }

        /// <summary>
        /// When this is non-empty and agents are fetched, GetUserData sets IsStickerVisible on the
        /// user whose UserID matches it and switches the screen to the list view.
        /// </summary>
        private string _SelectedAgentID { get; set; }
        public string SelectedAgentID
        {
            get { return _SelectedAgentID; }
            set
            {
                _SelectedAgentID = value;
                SetPropertyChanged("SelectedAgentID");
            }
        }

        public int SelectedUserType
        {
            get { return _SelectedUserType; }
            set
            {
                _SelectedUserType = value;

                SetPropertyChanged("SelectedUserType");

            }
        }

        /// <summary>
        /// Corner coordinates of the visible map region. GetUserData reads all four corner values
        /// directly, so this must be set before a fetch runs.
        /// </summary>
        private ListNearByToursInputModel _VisibleRegionPosition { get; set; }
        public ListNearByToursInputModel VisibleRegionPosition
        {
            get { return _VisibleRegionPosition; }
            set
            {
                _VisibleRegionPosition = value;
                SetPropertyChanged("VisibleRegionPosition");
            }
        }

        /// <summary>
        /// SelectedPinId must be set before this is set to true, because the setter passes it
        /// straight to ShowCallorTextPopup.
        /// </summary>
        private bool _IsPinClicked { get; set; }
        public bool IsPinClicked
        {
            get { return _IsPinClicked; }
            set
            {
                _IsPinClicked = value;
                SetPropertyChanged("IsPinClicked");
                // There is no comparison with the old value, so every assignment of true opens the
                // popup again. The popup handler sets the flag back to false once an action is
                // chosen.
                if (value)
                {
                    ShowCallorTextPopup(SelectedPinId);
                }
            }
        }

        public bool IsHeaderVisible
        {
            get { return _IsHeaderVisible; }
            set
            {
                _IsHeaderVisible = value;
                SetPropertyChanged("IsHeaderVisible");
            }
        }

        private bool _IsHeaderWithBackVisible { get; set; }

        public bool IsHeaderWithBackVisible
        {
            get { return _IsHeaderWithBackVisible; }
            set
            {
                _IsHeaderWithBackVisible = value;
                SetPropertyChanged("IsHeaderWithBackVisible");
            }
        }

        /// <summary>
        /// GetUserData replaces this list wholesale with one pin per fetched user.
        /// ShowCallorTextPopup counts the pins at a user's coordinates to decide between a single
        /// popup and a list popup.
        /// </summary>
        private ObservableCollection<CustomPin> _CustomPinsList { get; set; }
        public ObservableCollection<CustomPin> CustomPinsList
        {
            get { return _CustomPinsList; }
            set
            {
                _CustomPinsList = value;
                SetPropertyChanged("CustomPinsList");

            }
        }

        private Position _Location { get; set; }
        public Position Location
        {
            get { return _Location; }
            set
            {
                _Location = value;

                SetPropertyChanged("Location");

            }
        }

        /// <summary>
        /// Guards GetUserData against overlapping fetches. It is true from the start of a fetch
        /// until the method finishes, and it is cleared on every path, including an exception.
        /// </summary>
        private bool _IsRefreshing { get; set; }
        public bool IsRefreshing
        {
            get { return _IsRefreshing; }
            set
            {
                _IsRefreshing = value;
                SetPropertyChanged("IsRefreshing");

            }
        }

        /// <summary>
        /// Holds a user id. GetUserData gives each pin both Id and UserId equal to the user's
        /// UserID, and ShowCallorTextPopup matches this value against UserID.
        /// </summary>
        private string _SelectedPinId { get; set; }
        public string SelectedPinId
        {
            get { return _SelectedPinId; }
            set
            {
                _SelectedPinId = value;
                SetPropertyChanged("SelectedPinId");

            }
        }

        public int SearchDistance
        {
            get { return _SearchDistance; }
            set
            {
                _SearchDistance = value;
                SetPropertyChanged("SearchDistance");

            }
        }

        public Color MapButtonBackground
        {
            get { return _MapButtonBackground; }
            set
            {
                _MapButtonBackground = value;
                SetPropertyChanged("MapButtonBackground");

            }
        }

        public Color MapButtonForeground
        {
            get { return _MapButtonForeground; }
            set
            {
                _MapButtonForeground = value;
                SetPropertyChanged("MapButtonForeground");

            }
        }
        public Color ListButtonBackground
        {
            get { return _ListButtonBackground; }
            set
            {
                _ListButtonBackground = value;
                SetPropertyChanged("ListButtonBackground");

            }
        }

        public Color ListButtonForeground
        {
            get { return _ListButtonForeground; }
            set
            {
                _ListButtonForeground = value;
                SetPropertyChanged("ListButtonForeground");

            }
        }

        /// <summary>
        /// Defaults to false, which agrees with the map view being shown first.
        /// </summary>
        private bool _IsListViewVisible { get; set; }
        public bool IsMapViewVisible
        {
            get { return _IsMapViewVisible; }
            set
            {
                _IsMapViewVisible = value;
                SetPropertyChanged("IsMapViewVisible");
            }
        }

        public bool IsListViewVisible
        {
            get { return _IsListViewVisible; }
            set
            {
                _IsListViewVisible = value;
                SetPropertyChanged("IsListViewVisible");
            }
        }

        /// <summary>
        /// Before storing, the setter recolours every item's button from its IsSelected flag.
        /// Selected items get Color5 text on a Color4 background; all other items get the reverse
        /// pair. A null value skips the loop and is still stored and announced.
        /// </summary>
        private ObservableCollection<UserModel> _AgentsInYourAreaList { get; set; }
        public ObservableCollection<UserModel> AgentsInYourAreaList
        {
            get { return _AgentsInYourAreaList; }
            set
            {
                if (value != null)
                {
                    foreach (var item in value)
                    {
                        if (item.IsSelected)
                        {
                            item.SelectedButtonTextColor = Keys.Color5;
                            item.SelectedButtonBackgroundColor = Keys.Color4;
                        }
                        else
                        {
                            item.SelectedButtonTextColor = Keys.Color4;
                            item.SelectedButtonBackgroundColor = Keys.Color5;
                        }
                    }
                }
                _AgentsInYourAreaList = value;
                SetPropertyChanged("AgentsInYourAreaList");

            }
        }

        private int _FoundAgents { get; set; }
        public int FoundAgents
        {
            get { return _FoundAgents; }
            set
            {
                _FoundAgents = value;
                SetPropertyChanged("FoundAgents");

            }
        }

        /// <summary>
        /// Unlike the agents list, this setter stores the value without recolouring the items.
        /// </summary>
        private ObservableCollection<UserModel> _LendersInYourAreaList { get; set; }
        public ObservableCollection<UserModel> LendersInYourAreaList
        {
            get { return _LendersInYourAreaList; }
            set
            {
                _LendersInYourAreaList = value;
                SetPropertyChanged("LendersInYourAreaList");

            }
        }

        private int _FoundLenders { get; set; }
        public int FoundLenders
        {
            get { return _FoundLenders; }
            set
            {
                _FoundLenders = value;
                SetPropertyChanged("FoundLenders");

            }
        }

        public string HaveAgentOrLender
        {
            get { return _HaveAgentOrLender; }
            set
            {
                _HaveAgentOrLender = value;
                SetPropertyChanged("HaveAgentOrLender");

            }
        }

        public string NeedAgentOrLender
        {
            get { return _NeedAgentOrLender; }
            set
            {
                _NeedAgentOrLender = value;
                SetPropertyChanged("NeedAgentOrLender");

            }
        }

        /// <summary>
        /// Defaults to false, so only the agents list is visible at start.
        /// </summary>
        private bool _IsLendersInAreaListVisible { get; set; }
        public bool IsAgentsInAreaListVisible
        {
            get { return _IsAgentsInAreaListVisible; }
            set
            {
                _IsAgentsInAreaListVisible = value;
                SetPropertyChanged("IsAgentsInAreaListVisible");
            }
        }

        public bool IsLendersInAreaListVisible
        {
            get { return _IsLendersInAreaListVisible; }
            set
            {
                _IsLendersInAreaListVisible = value;
                SetPropertyChanged("IsLendersInAreaListVisible");
            }
        }

        /// <summary>
        /// Shows either a call-or-text popup or a list popup for the user whose UserID equals
        /// UserId. The mode is taken from ScreenTitle. The method gathers every user in the active
        /// list at exactly the same coordinates. When more than one pin sits at that position, it
        /// shows those users in an AgentsListPopup and stops there. Otherwise it fills the single
        /// popup with the user's picture, name, address and phone, and attaches a handler that
        /// dials or texts. For example, two agents both at the same latitude and longitude produce
        /// two pins with equal positions, so the count is 2 and the list popup opens with both
        /// agents.
        /// </summary>
        private async void ShowCallorTextPopup(string UserId)
        {
            CallorTextAgentPopupView agentcallorTextPopup = new RenmeTo.Popups.CallorTextAgentPopupView();
            CallorTextAgentPopupViewModel callorTextVM = new CallorTextAgentPopupViewModel();
            // The comparison is case-insensitive. Any title other than the agents title, including
            // the lenders title, takes the lender branch below.
            if (ScreenTitle.ToLower() == Keys.titleAgentsInYourArea.ToLower())
            {
                callorTextVM.CallAgentorLender = "CALL AGENT";
                callorTextVM.TextAgentorLender = "TEXT AGENT";
                UserModel AgentData = AgentsInYourAreaList.Where(a => a.UserID == UserId).FirstOrDefault();
                // A pin left from the other mode names no one in this list.
                if (AgentData == null)
                {
                    return;
                }
                // Compares doubles for exact equality. This matches because the pins are built
                // from the same CurrentLatitude and CurrentLongitude values in GetUserData.
                var pins = CustomPinsList.Where(p => p.Pin.Position.Latitude == AgentData.CurrentLatitude && p.Pin.Position.Longitude == AgentData.CurrentLongitude);
                var AgentsList = new ObservableCollection<UserModel>();
                // All is used here as a loop. The lambda always returns true, so every user is
                // visited. Each user at the same spot gets the agent button labels and is added to
                // the group.
                AgentsInYourAreaList?.All(a =>
                {
                    if (AgentData.CurrentLatitude == a.CurrentLatitude && AgentData.CurrentLongitude == a.CurrentLongitude)
                    {
                        a.CallAgentorLender = "CALL AGENT";
                        a.TextAgentorLender = "TEXT AGENT";
                        AgentsList.Add(a);
                    }
                    return true;
                });
                // This path returns before the ConfirmResult handler further down is attached, so
                // IsPinClicked is left as it is.
                if (pins.Count() > 1)
                {
                    AgentsListPopup listPopup = new AgentsListPopup();
                    AgentsListPopupViewModel listVM = new AgentsListPopupViewModel();
                    listVM.AgentsList = AgentsList;
                    listPopup.BindingContext = listVM;
                    listVM.ScreenTitle = ScreenTitle;
                    await ShowPopup(listPopup);
                    return;
                }
                else
                {
                    // AgentData is known to be non-null here, because the null case returned
                    // earlier.
                    if (AgentData != null)
                    {
                        callorTextVM.AgentPic = AgentData.ImageFilePath;
                        callorTextVM.AgentName = AgentData.FullName;
                        callorTextVM.AgentAddress = AgentData.Address;
                        callorTextVM.AgentPhone = AgentData.Mobile;
                    }
                }
                AgentData = null;
            }
            else
            {
                // The lender branch mirrors the agent branch. It uses the lenders list and lender
                // button labels, and it returns early when no lender has this id.
                callorTextVM.CallAgentorLender = "CALL LENDER";
                callorTextVM.TextAgentorLender = "TEXT LENDER";
                UserModel LenderData = LendersInYourAreaList.Where(a => a.UserID == UserId).FirstOrDefault();
                if (LenderData == null)
                {
                    return;
                }
                // The same exact-coordinate match, here against the lender's position.
                var pins = CustomPinsList.Where(p => p.Pin.Position.Latitude == LenderData.CurrentLatitude && p.Pin.Position.Longitude == LenderData.CurrentLongitude);
                var LenderList = new ObservableCollection<UserModel>();
                LendersInYourAreaList?.All(a =>
                {
                    if (LenderData.CurrentLatitude == a.CurrentLatitude && LenderData.CurrentLongitude == a.CurrentLongitude)
                    {
                        a.CallAgentorLender = "CALL LENDER";
                        a.TextAgentorLender = "TEXT LENDER";
                        LenderList.Add(a);
                    }
                    return true;
                });
                // A shared position shows the grouped lenders in the same AgentsListPopup type
                // that is used for agents.
                if (pins.Count() > 1)
                {
                    AgentsListPopup listPopup = new AgentsListPopup();
                    AgentsListPopupViewModel listVM = new AgentsListPopupViewModel();
                    listVM.AgentsList = LenderList;
                    listPopup.BindingContext = listVM;
                    listVM.ScreenTitle = ScreenTitle;
                    await ShowPopup(listPopup);
                    return;
                }
                else
                {
                    if (LenderData != null)
                    {
                        callorTextVM.AgentPic = LenderData.ImageFilePath;
                        callorTextVM.AgentName = LenderData.FullName;
                        callorTextVM.AgentAddress = LenderData.Address;
                        callorTextVM.AgentPhone = LenderData.Mobile;
                    }
                }
                LenderData = null;
            }
            // The handler is assigned after the popup is shown. It receives "call" or "text" as e.
            agentcallorTextPopup.BindingContext = callorTextVM;
            await ShowPopup(agentcallorTextPopup);
            // Closes the popup before acting. Any other value of e does nothing, but IsPinClicked
            // is still reset to false in every case.
            callorTextVM.ConfirmResult = async (Sender, e) =>
            {
                await ClosePopup();
                switch (e)
                {
                    case "call":
                        // Dialing failures are swallowed, so a missing or invalid phone number
                        // leaves no message.
                        try
                        {
                            DependencyService.Get<IApp>().Dial(callorTextVM.AgentPhone);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    case "text":
                        // Both branches send a text with an empty body to AgentPhone.
                        if (callorTextVM.TextAgentorLender?.ToLower() == "text agent")
                        {
                            SendSMSToAgent(callorTextVM.AgentPhone, "");

                        }
                        else
                        {
                            SendSMSToAgent(callorTextVM.AgentPhone, "");
                        }
                        break;
                }
                IsPinClicked = false;
            };
        }
        /// <summary>
        /// The expression-bodied property builds a new Command each time it is read. The same
        /// applies to the other command properties in this class.
        /// </summary>
        public ICommand ConnectAgentLenderCommand => new Command<UserModel>(ConnectAgentLender);
        /// <summary>
        /// Connects or disconnects the current user with the given agent or lender. It requires a
        /// logged-in user, otherwise it opens the login popup, and it requires network access. A
        /// user who is already selected is disconnected; any other user is saved. Saving first asks
        /// for the existing connections. If there are any, two confirmations must both report false
        /// before connecting. If there are none, it connects at once. Disconnecting asks once.
        /// Exceptions raised in the method body close a popup. The ConfirmResult handlers run later
        /// and are outside this try.
        /// </summary>
        public async void ConnectAgentLender(UserModel user)
        {
            try
            {
                if (!string.IsNullOrEmpty(Settings.UserId))
                {
                    if (App.IsNetworkRechable)
                    {
                        // Opens a progress overlay that later ClosePopup calls dismiss.
                        ProgressViewModel.ShowAlert("");
                        ConnectLenderInputModel inputModel = new ConnectLenderInputModel();
                        inputModel.UserID = Settings.UserId;
                        inputModel.AgentOrLenderID = user.UserID;
                        // The mode is chosen only from user.IsSelected, the flag that GetUserData
                        // and the connect paths keep in step with the button colours.
                        int mode = 0;
                        if (user.IsSelected)
                        {
                            mode = (int)ConnectToEnum.Diconnect;
                        }
                        else
                        {
                            mode = (int)ConnectToEnum.Save;
                        }
                        inputModel.Mode = mode;
                        if (mode == (int)ConnectToEnum.Save)
                        {
                            // The network check is repeated, and a second progress overlay is
                            // opened before the lookup.
                            if (App.IsNetworkRechable)
                            {
                                ProgressViewModel.ShowAlert("");
                                // Asks for existing connections with UserTypeID fixed to Agent,
                                // whatever mode the screen is in.
                                var getAgentLenderList = await UserServices.ListConnectedAgentLendersService(new GetConnectedLendersInputModel { UserID = Settings.UserId, UserTypeID = (int)UserType.Agent });
                                if (getAgentLenderList != null)
                                {
                                    await ClosePopup();
                                    // A Result of false shows the service's Message in upper case.
                                    // A null Message would throw on ToUpper and reach the catch
                                    // block.
                                    if (getAgentLenderList.Result)
                                    {
                                        // A non-empty list means a connection already exists, so
                                        // the user is asked twice before it is replaced.
                                        if (getAgentLenderList.Data != null && getAgentLenderList.Data.Count > 0)
                                        {
                                            // The first progress overlay is closed too, as when there is no connection.
                                            await ClosePopup();
                                            ConfirmAlertPopupView confirmAgentConnection = new ConfirmAlertPopupView(false);
                                            ConfirmPopupViewModel confirmVMlist = new ConfirmPopupViewModel();
                                            confirmVMlist.Title = Keys.DeleteExistingAgentMsg;
                                            confirmVMlist.LeftButtonName = Keys.CancelCapsText;
                                            confirmVMlist.RightButtonName = Keys.DeleteCapsText;
                                            confirmVMlist.Message = Keys.ConnectAgentWorningMsg;

                                            confirmAgentConnection.BindingContext = confirmVMlist;
                                            await ShowPopup(confirmAgentConnection);
                                            // The first confirmation is closed before its result
                                            // is checked. Only a false result moves on to the
                                            // second question.
                                            confirmVMlist.ConfirmResult = async (Sender1, e1) =>
                                            {
                                                await ClosePopup();
                                                if (!e1)
                                                {
                                                    ConfirmAlertPopupView confirmAgentReplace = new ConfirmAlertPopupView(false);
                                                    ConfirmPopupViewModel confirmVMreplace = new ConfirmPopupViewModel();
                                                    confirmVMreplace.Title = "Are You sure?";
                                                    confirmVMreplace.LeftButtonName = Keys.CancelCapsText;
                                                    confirmVMreplace.RightButtonName = Keys.DeleteCapsText;
                                                    confirmVMreplace.Message = Keys.ConnectAgentWorningMsg1;

                                                    confirmAgentReplace.BindingContext = confirmVMreplace;
                                                    await ShowPopup(confirmAgentReplace);
                                                    // The second confirmation also proceeds only on
                                                    // false. It then rechecks the network, opens a
                                                    // progress overlay and calls the service.
                                                    confirmVMreplace.ConfirmResult = async (Sender2, e2) =>
                                                    {
                                                        await ClosePopup();
                                                        if (!e2)
                                                        {
                                                            if (App.IsNetworkRechable)
                                                            {
                                                                ProgressViewModel.ShowAlert("");
                                                                // inputModel is captured from the outer scope, so it
                                                                // still carries Mode Save and the chosen user's id.
                                                                var result = await UserServices.ConnectToAgentLendersService(inputModel);
                                                                if (result != null)
                                                                {
                                                                    await ClosePopup();
                                                                    if (result.Result)
                                                                    {
                                                                        // After a successful replace, only the chosen user
                                                                        // stays selected in the agents list. Every other
                                                                        // user is unselected and recoloured. The colours are
                                                                        // set on each item directly, because the list setter
                                                                        // is not called here.
                                                                        foreach (var item in AgentsInYourAreaList)
                                                                        {
                                                                            if (item.UserID == user.UserID)
                                                                            {
                                                                                item.IsSelected = true;
                                                                                item.SelectedButtonTextColor = Keys.Color5;
                                                                                item.SelectedButtonBackgroundColor = Keys.Color4;
                                                                            }
                                                                            else
                                                                            {
                                                                                item.IsSelected = false;
                                                                                item.SelectedButtonTextColor = Keys.Color4;
                                                                                item.SelectedButtonBackgroundColor = Keys.Color5;

                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // A false Result from the connect service is shown
                                                                        // with the already-connected message.
                                                                        AlertPopupViewModel.Alert(Keys.AgentAlreadyConnectedMsg.ToUpper(), Keys.OkCapsText);

                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    await ClosePopup();
                                                                    // A null service result is shown as the
                                                                    // no-agent-found message.
                                                                    AlertPopupViewModel.Alert(Keys.NoAgentFoundMsg.ToUpper(), Keys.OkCapsText);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                                                            }
                                                        }
                                                    };
                                                }
                                            };
                                        }
                                        else
                                        {
                                            // No existing connections, so the method closes
                                            // another overlay, checks the network again and
                                            // connects without asking.
                                            await ClosePopup();
                                            if (App.IsNetworkRechable)
                                            {
                                                ProgressViewModel.ShowAlert("");
                                                var result = await UserServices.ConnectToAgentLendersService(inputModel);
                                                if (result != null)
                                                {
                                                    await ClosePopup();
                                                    if (result.Result)
                                                    {
                                                        // Only the tapped user is marked and recoloured on
                                                        // this path. Other items keep their state.
                                                        user.IsSelected = true;
                                                        user.SelectedButtonTextColor = Keys.Color5;
                                                        user.SelectedButtonBackgroundColor = Keys.Color4;
                                                    }
                                                    else
                                                    {
                                                        AlertPopupViewModel.Alert(Keys.AgentAlreadyConnectedMsg.ToUpper(), Keys.OkCapsText);
                                                    }
                                                }
                                                else
                                                {
                                                    await ClosePopup();
                                                    AlertPopupViewModel.Alert(Keys.NoAgentFoundMsg.ToUpper(), Keys.OkCapsText);
                                                }
                                            }
                                            else
                                            {
                                                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        AlertPopupViewModel.Alert(getAgentLenderList.Message.ToUpper(), Keys.OkCapsText);
                                    }
                                }
                                else
                                {
                                    // A null lookup result closes both progress overlays, with no
                                    // message.
                                    await ClosePopup();
                                    await ClosePopup();
                                }
                            }

                            else
                            {
                                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                            }
                        }
                        else
                        {
                            // Disconnect path. It closes the progress overlay and asks once before
                            // removing the connection.
                            await ClosePopup();
                            ConfirmAlertPopupView confirmAgentDisconnection = new ConfirmAlertPopupView(false);
                            ConfirmPopupViewModel confirmVMlist = new ConfirmPopupViewModel();
                            confirmVMlist.Title = "Are You sure?";
                            confirmVMlist.LeftButtonName = Keys.CancelCapsText;
                            confirmVMlist.RightButtonName = Keys.DeleteCapsText;
                            confirmVMlist.Message = Keys.ConnectAgentWorningMsg1;

                            confirmAgentDisconnection.BindingContext = confirmVMlist;
                            await ShowPopup(confirmAgentDisconnection);
                            // A true result only closes the confirmation. A false result calls the
                            // service with Mode Diconnect, with no new network check or progress
                            // overlay. The confirmation stays open until the service answers and
                            // is closed afterwards.
                            confirmVMlist.ConfirmResult = async (Sender1, e1) =>
                            {
                                if (e1)
                                {
                                    await ClosePopup();
                                }
                                else
                                {
                                    var result = await UserServices.ConnectToAgentLendersService(inputModel);
                                    if (result != null)
                                    {
                                        await ClosePopup();
                                        if (result.Result)
                                        {
                                            // The user is unselected and recoloured with the
                                            // unselected pair, so the next tap on them chooses
                                            // Save.
                                            user.IsSelected = false;
                                            user.SelectedButtonTextColor = Keys.Color4;
                                            user.SelectedButtonBackgroundColor = Keys.Color5;
                                        }
                                        else
                                        {
                                            AlertPopupViewModel.Alert(Keys.AgentAlreadyConnectedMsg.ToUpper(), Keys.OkCapsText);

                                        }
                                    }
                                    else
                                    {
                                        await ClosePopup();
                                        AlertPopupViewModel.Alert(Keys.NoAgentFoundMsg.ToUpper(), Keys.OkCapsText);
                                    }
                                }
                            };
                        }
                    }
                    else
                    {
                        AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                    }
                }
                else
                {
                    // Opened when Settings.UserId is null or empty, before any network or service
                    // call.
                    Open_RequiredLoginPopup();
                }
            }
            catch (Exception)
            {
                // Closes one popup, which may be a progress overlay left open by a failure.
                await ClosePopup();
            }
        }
        /// <summary>
        /// Switches between the map and list views. "map" selects the map button colours and view,
        /// and "list" selects the reverse. Any other string changes nothing. A null command throws
        /// on Equals, and the empty catch swallows it.
        /// </summary>
        public ICommand FindAgentsCommand => new Command<string>(FindAgents);
        public void FindAgents(string command)
        {
            try
            {
                if (command.Equals("map"))
                {
                    MapButtonBackground = Color.FromHex(Keys.Color4);
                    MapButtonForeground = Color.FromHex(Keys.Color5);
                    ListButtonBackground = Color.FromHex(Keys.Color5);
                    ListButtonForeground = Color.FromHex(Keys.Color4);
                    IsMapViewVisible = true;
                    IsListViewVisible = false;
                }
                else if (command.Equals("list"))
                {
                    // The list mode uses the same two colours as the map mode, with background and
                    // text swapped on both buttons.
                    MapButtonBackground = Color.FromHex(Keys.Color5);
                    MapButtonForeground = Color.FromHex(Keys.Color4);
                    ListButtonBackground = Color.FromHex(Keys.Color4);
                    ListButtonForeground = Color.FromHex(Keys.Color5);
                    IsMapViewVisible = false;
                    IsListViewVisible = true;
                }
            }
            catch (Exception)
            {
            }
        }

        public ICommand btnNeedLenderOrAgent_ClickCommand => new Command(btnNeedLenderOrAgent_Click);

        /// <summary>
        /// Toggles between agent and lender mode by comparing ScreenTitle with the agents title,
        /// case-insensitively. Each switch returns to the map view, swaps which list is visible,
        /// sets SelectedUserType and starts a fetch. GetUserData is async void and is not awaited,
        /// so this method returns before the data arrives.
        /// </summary>
        private async void btnNeedLenderOrAgent_Click()
        {
            try
            {
                if (ScreenTitle.ToLower() == Keys.titleAgentsInYourArea.ToLower())
                {
                            ScreenTitle = Keys.titleLendersInYourArea;
                            HaveAgentOrLender = "ALREADY HAVE A LENDER ?";
                            NeedAgentOrLender = "NEED AN AGENT ?";
                            FindAgents("map");
                            IsAgentsInAreaListVisible = false;
                            IsLendersInAreaListVisible = true;
                            // SelectedUserType is set before GetUserData, because GetUserData
                            // copies it into the request as UserTypeID.
                            SelectedUserType = (int)UserType.Lender;
                            GetUserData();
                 }
                else
                {
                            ScreenTitle = Keys.titleAgentsInYourArea;
                            HaveAgentOrLender = "ALREADY HAVE AN AGENT ?";
                            NeedAgentOrLender = "NEED A LENDER ?";
                            FindAgents("map");
                            IsAgentsInAreaListVisible = true;
                            IsLendersInAreaListVisible = false;
                            SelectedUserType = (int)UserType.Agent;
                            GetUserData();
                }
            }
            catch (Exception)
            {
                await ClosePopup();
            }
        }
        /// <summary>
        /// Fetches nearby users of the selected type and rebuilds the pins and the matching list.
        /// It returns at once without fetching while IsRefreshing is true. A location of exactly
        /// (0, 0) is treated as no location and shows an alert. Otherwise the request carries the
        /// optional user id, the type, the current coordinates, the four visible-region corners and
        /// a local timestamp. A null service result changes nothing. A false Result shows the
        /// service message. Exceptions are swallowed, and IsRefreshing is cleared after the try in
        /// every case.
        /// </summary>
        public async void GetUserData()
        {
            if (IsRefreshing)
            {
                return;
            }
            IsRefreshing = true;
            try
            {
                if (App.IsNetworkRechable)
                {
                    var currentLocation = await App.GetCurrentLocation();

                    // Both coordinates must be exactly zero to trigger the alert. A location with
                    // only one zero coordinate is still sent.
                    if (currentLocation.Latitude == 0 && currentLocation.Longitude == 0)
                    {
                        AlertPopupViewModel.Alert(Keys.CheckLocationMsg, Keys.OkCapsText);
                    }
                    else
                    {
                        var inputModel = new AgentsInYourAreaInputModel();
                        // A logged-out user sends the request without a UserId.
                        if (!string.IsNullOrEmpty(Settings.UserId))
                        {
                            inputModel.UserId = Settings.UserId;
                        }
                        inputModel.UserTypeID = SelectedUserType;
                        inputModel.Latitude = currentLocation.Latitude;
                        inputModel.Longitude = currentLocation.Longitude;
                        // VisibleRegionPosition is read with no null check, so it must already be
                        // set. A null value throws here, and the empty catch ends the fetch with
                        // no alert.
                        inputModel.FirstLatitude = VisibleRegionPosition.FirstLatitude;
                        inputModel.FirstLongitude = VisibleRegionPosition.FirstLongitude;
                        inputModel.SecondLatitude = VisibleRegionPosition.SecondLatitude;
                        inputModel.SecondLongitude = VisibleRegionPosition.SecondLongitude;
                        // The timestamp uses local time in the form year-month-day, then 24-hour
                        // hours, minutes and seconds.
                        inputModel.DateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        var getUsersResult = await UserServices.GetNearbyAgentsorLendersService(inputModel);
                        if (getUsersResult != null)
                        {
                            if (getUsersResult.Result && getUsersResult.Data != null)
                            {
                                ObservableCollection<CustomPin> pins = new ObservableCollection<CustomPin>();
                                // All is used as a loop whose lambda always returns true. It
                                // builds one pin per user, and PinImage falls back to "add_user"
                                // when ImageFilePath is null or empty.
                                getUsersResult.Data.All(m =>
                                {
                                    pins.Add(new CustomPin
                                    {
                                        Pin = new Pin()
                                        {
                                            Type = PinType.Place,
                                            Position = new Position(m.CurrentLatitude, m.CurrentLongitude),
                                            Label = m.FullName,
                                            Address = m.Address
                                        },
                                        UserId = m.UserID,
                                        Url = "http://xamarin.com/about/",
                                        Id = m.UserID,
                                        PinImage = !string.IsNullOrEmpty(m.ImageFilePath) ? m.ImageFilePath : "add_user"
                                    });
                                    return true;
                                });
                                // The pins are replaced before either list is updated. They
                                // include every returned user, whatever the mode.
                                CustomPinsList = pins;

                                // This branches on the type that was sent, not on the current
                                // SelectedUserType. The results therefore go to the list they were
                                // fetched for, even if the mode changed while the call was
                                // awaited.
                                if (inputModel.UserTypeID == (int)UserType.Agent)
                                {
                                    // A preselected agent id marks that agent's sticker and
                                    // switches the screen to the list view.
                                    if (!string.IsNullOrEmpty(SelectedAgentID) && getUsersResult.Data != null)
                                    {
                                        foreach (var item in getUsersResult.Data)
                                        {
                                            if (item.UserID == SelectedAgentID)
                                            {
                                                item.IsStickerVisible = true;
                                            }
                                        }
                                        FindAgents("list");
                                    }
                                    // Without a logged-in user, every item is forced to
                                    // unselected, so no connect button shows as connected.
                                    foreach (var item in getUsersResult.Data)
                                    {
                                        if (string.IsNullOrEmpty(Settings.UserId))
                                        {
                                            item.IsSelected = false;
                                            item.SelectedButtonTextColor = Keys.Color4;
                                            item.SelectedButtonBackgroundColor = Keys.Color5;
                                        }
                                    }
                                    // Assigning through the setter recolours every item from its
                                    // IsSelected flag before the list is stored.
                                    AgentsInYourAreaList = getUsersResult.Data;
                                    // LINQ Count over the new list. The visible count therefore
                                    // matches the number of returned users.
                                    FoundAgents = AgentsInYourAreaList.Count();
                                }
                                else
                                {
                                    // The lenders list is stored as returned, because its setter
                                    // does not recolour the items.
                                    LendersInYourAreaList = getUsersResult.Data;
                                    FoundLenders = LendersInYourAreaList.Count();
                                }
                            }
                            else
                            {
                                // The service message is shown in upper case. A null Message
                                // throws here and is swallowed.
                                AlertPopupViewModel.Alert(getUsersResult.Message.ToUpper(), Keys.OkCapsText);
                            }
                        }
                    }
                }
                else
                {
                    AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                }
            }
            catch (Exception)
            {
            }
            // Cleared after the try and its empty catch, so a failed fetch does not block later
            // calls.
            IsRefreshing = false;
        }

        public ICommand btnManageLenderOrAgent_ClickCommand => new Command(btnManageLenderOrAgent_Click);
        /// <summary>
        /// Opens the manage screen for the current mode, but only for a logged-in user. Otherwise
        /// it opens the login popup and returns. The mode is taken from ScreenTitle, the same way
        /// as elsewhere in this class.
        /// </summary>
        private void btnManageLenderOrAgent_Click()
        {
            try
            {
                    if (string.IsNullOrEmpty(Settings.UserId))
                    {
                        Open_RequiredLoginPopup();
                        return;
                    }
                    if (ScreenTitle.ToLower() == Keys.titleAgentsInYourArea.ToLower())
                    {
                        Open_ManageAgentsScreen();
                    }
                    else
                    {
                        Open_ManageLendersScreen();
                    }
            }
            catch (Exception)
            {
            }

        }

        public ICommand btnTextAgent_ClickCommand => new Command<UserModel>(btnTextAgent_Click);

        /// <summary>
        /// Texts the agent's Mobile with an empty message body.
        /// </summary>
        private void btnTextAgent_Click(UserModel userModel)
        {
            SendSMSToAgent(userModel.Mobile, "");
        }

        public ICommand btnCallAgent_ClickCommand => new Command<UserModel>(btnCallAgent_Click);

        /// <summary>
        /// Dials the agent's Mobile. Any failure is swallowed, including a null result from
        /// DependencyService.Get when no IApp implementation is registered.
        /// </summary>
        private void btnCallAgent_Click(UserModel userModel)
        {
            try
            {
                DependencyService.Get<IApp>().Dial(userModel.Mobile);
            }
            catch (Exception)
            {
            }

        }

        public ICommand ShareAgentDetail_ClickCommand => new Command<UserModel>(ShareAgentDetail_Click);

        /// <summary>
        /// Shares the agent's name, phone and email through the phone's share sheet.
        /// </summary>
        private async void ShareAgentDetail_Click(UserModel userModel)
        {
            try
            {
                // Joins the name, phone and email with newlines and leaves out any that are null
                // or whitespace. For example, a name "A", a blank mobile and an email "b" give
                // "A\nb". When all three are blank, the message is empty and nothing is shared.
                string message = string.Join("\n", new[] { userModel.FullName, userModel.Mobile, userModel.Email }.Where(text => !string.IsNullOrWhiteSpace(text)));
                if (string.IsNullOrEmpty(message))
                    return;

                // The share title is FullName even when the name was left out of the message for
                // being blank.
                await CrossShare.Current.Share(new Plugin.Share.Abstractions.ShareMessage
                {
                    Text = message,
                    Title = userModel.FullName
                });
            }
            catch (Exception)
            {
            }
        }

        public ICommand btnTextLender_ClickCommand => new Command<UserModel>(btnTextLender_Click);

        /// <summary>
        /// Texts the lender's Mobile with an empty message body, the same call that is used for
        /// agents.
        /// </summary>
        private void btnTextLender_Click(UserModel userModel)
        {
            SendSMSToAgent(userModel.Mobile, "");
        }

        public ICommand btnCallLender_ClickCommand => new Command<UserModel>(btnCallLender_Click);

        /// <summary>
        /// Dials the lender's Mobile the same way as btnCallAgent_Click, swallowing any failure.
        /// </summary>
        private void btnCallLender_Click(UserModel userModel)
        {
            try
            {
                DependencyService.Get<IApp>().Dial(userModel.Mobile);
            }
            catch (Exception)
            {
            }
        }
    }
}
