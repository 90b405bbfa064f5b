/*
 * Lets the signed-in user view, add and disconnect their connected agents or lenders, with the
 * list held in an observable collection that the view binds to. Adding runs in two stages:
 * btnAddAgent_Click validates the Name and Email fields and looks the person up.
 * ConnectAgentLenderCall then saves the connection and adds them to the list. Deleting asks for
 * confirmation and then asks the same service to disconnect. Refresh_ManageAgents reloads the
 * whole list from the server. Each server call shows a progress popup first, and every path that
 * ends closes it through BaseViewModel.ClosePopup, so the progress popup and the confirmation
 * popups share one popup stack.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Agent;
using RenmeTo.Models.Users;
using RenmeTo.Services.Users;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Views.ManageAgentLender;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.ManageAgentLender
{
    /// <summary>
    /// Serves both the agents screen and the lenders screen. A UserType of "1" or 1 means agent and
    /// any other value means lender, and after each change the matching screen is told through its
    /// static ListViewChanged event.
    /// </summary>
    public class ManageAgentLenderViewModel : BaseViewModel
    {

        public ManageAgentLenderViewModel()
        {
            // Starts with an empty list so the add and delete paths can loop over it and call Add
            // or Remove before any refresh has run.
            ManageAgentLenderList = new ObservableCollection<UserModel>();

        }

        /// <summary>
        /// Public backing value for Name; setting it directly skips the change notification, so the
        /// bound entry would not update.
        /// </summary>
        public string _Name { get; set; }
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                SetPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Public backing value for Email; as with _Name, writing it directly raises no change
        /// notification.
        /// </summary>
        public string _Email { get; set; }
        public string Email
        {
            get { return _Email; }
            set
            {
                _Email = value;
                SetPropertyChanged(nameof(Email));
            }
        }


        /// <summary>
        /// Holds the connected people shown on the screen; Refresh_ManageAgents replaces the whole
        /// collection, while connect and delete change it in place.
        /// </summary>
        private ObservableCollection<UserModel> _ManageAgentLenderList { get; set; }
        public ObservableCollection<UserModel> ManageAgentLenderList
        {
            get { return _ManageAgentLenderList; }
            set
            {
                _ManageAgentLenderList = value;
                SetPropertyChanged(nameof(ManageAgentLenderList));
            }
        }

        /// <summary>
        /// The getter builds a new Command on each read; the command parameter is the user type as
        /// a string, "1" for agent.
        /// </summary>
        public System.Windows.Input.ICommand btnAddAgent_ClickCommand => new Command<string>(btnAddAgent_Click);

        /// <summary>
        /// Validates input, looks up the person by name, email and type, and rejects a duplicate.
        /// Before replacing an existing agent it asks for confirmation twice, then hands the found
        /// user to ConnectAgentLenderCall, which closes the progress popup.
        /// </summary>
        async void btnAddAgent_Click(string UserType)
        {
            try
            {
                     // Whitespace-only input counts as empty, so a Name of "   " fails here and
                     // the alert text is shown in upper case.
                     if (Name == null || Name.Trim() == "")
                    {
                        AlertPopupViewModel.Alert(Keys.NameValidationMsg.ToUpper(), Keys.OkCapsText);
                        return;
                    }
                    if (Email == null || Email.Trim() == "")
                    {
                        AlertPopupViewModel.Alert(Keys.EmailValidationMsg.ToUpper(), Keys.OkCapsText);
                        return;
                    }
                    // Only runs once the email is known to be non-blank, so emailIsValid never
                    // receives null from this method.
                    if (!Utility.emailIsValid(Email))
                    {
                        AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText);
                        return;
                    }
                    // Checked after the field validation, so input errors are reported even when
                    // offline; nothing is sent and no progress popup is opened.
                    if (!App.IsNetworkRechable)
                    {
                        AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                        return;
                    }

                    // Show Please Wait
                    ProgressViewModel.ShowAlert("");

                    // The lookup request carries the signed-in user's id together with the typed
                    // name, email and requested type.
                    var check = new LenderConnectionInputModel();
                    check.FullName = Name;
                    check.Email = Email;
                    // Convert.ToInt32 turns "1" into 1 and "2" into 2; a non-numeric parameter
                    // throws FormatException, which the catch below handles by closing any open
                    // popup.
                    check.UserTypeID = Convert.ToInt32(UserType);
                    check.UserID = Settings.UserId;

                    // Holds the "not found" message for the requested type, for example
                    // NoAgentFoundMsg when UserType is "1", and is used when the lookup fails or
                    // returns no data.
                    string type = "";
                    if (UserType == "1")
                    {
                        string NoType =  Keys.AgentAlreadyConnectedMsg;
                        type = Keys.NoAgentFoundMsg;
                    }
                    else
                    {
                        string NoType = Keys.LenderAlreadyConnectedMsg;
                        type = Keys.NoLenderFoundMsg;
                    }
                    // The returned Data is the single matching user, whose UserID is compared with
                    // the current list and later saved as the connection.
                    var ManageAgentResult = await UserServices.GetAgentLendersByIdService(check);
                    if (ManageAgentResult != null)
                    {
                        // A successful result without Data is treated the same as a failed lookup
                        // and shows the "not found" message.
                        if (ManageAgentResult.Result && ManageAgentResult.Data != null)
                        {
                            //Check user already exisat 

                            var AlreadyAdded = false;
                            // Matches on UserID alone, so a different name or email for the same
                            // account still counts as already connected.
                            foreach (var item in ManageAgentLenderList)
                            {
                                if (item.UserID == ManageAgentResult.Data.UserID)
                                {
                                    AlreadyAdded = true;
                                }
                            }

                            // The progress popup is closed before the alert so the alert is not
                            // left underneath it.
                            if (AlreadyAdded)
                            {
                                await BaseViewModel.ClosePopup();
                                AlertPopupViewModel.Alert(Keys.AgentAlreadyConnectedMsg.ToUpper(), Keys.OkCapsText);
                            }
                            else
                            {
                                // Remove Lender if Add Agent
                                if (UserType == "1" && App.UserType != Keys.userTypeLender)
                                {
                                    // With no agent connected yet, no confirmation is needed and
                                    // the connection is saved straight away.
                                    if (ManageAgentLenderList != null && ManageAgentLenderList.Count > 0)
                                    {
                                        // Closes the progress popup before the confirmation dialog
                                        // is pushed.
                                        await BaseViewModel.ClosePopup();

                                        // Ask before replacing the existing Agent
                                        var QuestionAlertPopup = new Popups.ConfirmAlertPopupView(false);
                                        // Each dialog gets its own view model, which the popup
                                        // reads through BindingContext.
                                        var QuestionPopupViewModel = new ConfirmPopupViewModel();
                                      
                                            QuestionPopupViewModel.Title = Keys.DeleteExistingAgentMsg;


                                       
                                        QuestionPopupViewModel.LeftButtonName = Keys.CancelCapsText;
                                        QuestionPopupViewModel.RightButtonName = Keys.DeleteCapsText;
                                      
                                            QuestionPopupViewModel.Message = Keys.ConnectAgentWorningMsg;




                                        
                                        QuestionAlertPopup.BindingContext = QuestionPopupViewModel;

                                        // The result handler is attached only after ShowPopup has
                                        // completed.
                                        await BaseViewModel.ShowPopup(QuestionAlertPopup);

                                        // The popup reports its choice as a bool; true only closes
                                        // the dialog, and false goes on to a second confirmation.
                                        QuestionPopupViewModel.ConfirmResult = async (sender, e) =>
                                        {
                                            if (e)
                                            {
                                                await BaseViewModel.ClosePopup();
                                            }
                                            else
                                            {
                                                // Closes the first dialog before the second is
                                                // shown, so at most one confirmation is open at a
                                                // time.
                                                await BaseViewModel.ClosePopup();

                                                // Ask again before connecting
                                                var ConfirmAlertPopup = new Popups.ConfirmAlertPopupView(false);
                                                var ConfirmViewModel = new ConfirmPopupViewModel();
                                                ConfirmViewModel.Title = "Are You sure?";
                                                ConfirmViewModel.LeftButtonName = Keys.CancelCapsText;
                                                ConfirmViewModel.RightButtonName = Keys.DeleteCapsText;
                                                ConfirmViewModel.Message = Keys.ConnectAgentWorningMsg1;
                                                ConfirmAlertPopup.BindingContext = ConfirmViewModel;

                                                await BaseViewModel.ShowPopup(ConfirmAlertPopup);

                                                // Only a false result from this second dialog goes
                                                // on to connect the agent; ConnectAgentLenderCall
                                                // replaces the existing agent.
                                                ConfirmViewModel.ConfirmResult = async (sender1, e1) =>
                                                {
                                                    if (e1)
                                                    {
                                                        await BaseViewModel.ClosePopup();
                                                    }
                                                    else
                                                    {
                                                        // No progress popup is opened on this path, and
                                                        // ConnectAgentLenderCall still calls ClosePopup once
                                                        // the service replies.
                                                        ConnectAgentLenderCall(ManageAgentResult.Data, UserType);
                                                    }
                                                };
                                                // Clearing the local variable does not detach the
                                                // handler: the popup's BindingContext still refers
                                                // to the view model, so ConfirmResult can still run.
                                                ConfirmViewModel = null;
                                            }
                                        };
                                        QuestionPopupViewModel = null;
                                    }
                                    else
                                    {
                                        // Reached when the list is empty, so there is no existing
                                        // agent to replace.
                                        ConnectAgentLenderCall(ManageAgentResult.Data, UserType);
                                    }
                                }
                                else
                                {
                                    // Lenders, and agents added by a user whose type is lender,
                                    // are added alongside existing entries with no replacement
                                    // prompt.
                                    ConnectAgentLenderCall(ManageAgentResult.Data, UserType);
                                }
                            }

                        }
                        else
                        {
                            // The lookup answered but found no match, so the type-specific "not
                            // found" message is shown.
                            await BaseViewModel.ClosePopup();
                            AlertPopupViewModel.Alert(type.ToUpper(), Keys.OkCapsText);
                        }

                    }
                    else
                    {
                        // With no response at all, the same "not found" message is shown and the
                        // progress popup is closed.
                        AlertPopupViewModel.Alert(type.ToUpper(), Keys.OkCapsText);
                        await BaseViewModel.ClosePopup();
                    }
                

            }
            catch (Exception ex)
            {
                // Any exception, including a failed parse of UserType, ends here; it is only
                // logged and the top popup is closed.
                Debug.WriteLine("```````````` Exception in Login btnAddAgent_Click ```````````" + ex.Message);
                await BaseViewModel.ClosePopup();
            }
        }

        /// <summary>
        /// Bound in the agents list; each item passes its own UserModel as the command parameter.
        /// </summary>
        public System.Windows.Input.ICommand btnDeleteAgent_ClickCommand => new Command<UserModel>(btnDeleteAgent_Click);

        /// <summary>
        /// Passes 1 so the delete path uses agent wording and raises the agents screen event.
        /// </summary>
        private void btnDeleteAgent_Click(UserModel usermodel)
        {
            DeleteAgentLender_Click(usermodel, 1);


        }

        /// <summary>
        /// Bound in the lenders list; the delete path uses type 2.
        /// </summary>
        public System.Windows.Input.ICommand btnDeleteLender_ClickCommand => new Command<UserModel>(btnDeleteLender_Click);

        private void btnDeleteLender_Click(UserModel usermodel)
        {

            // Type 2 selects the lender warning text and the lenders screen event in
            // DeleteAgentLender_Click.
            DeleteAgentLender_Click(usermodel, 2);


        }

        /// <summary>
        /// Connects the agent lender call.
        /// </summary>
        /// <param name="Data">The data.</param>
        /// <param name="UserType">Type of the user.</param>
        async void ConnectAgentLenderCall(UserModel Data, string UserType)
        {

            try
            {
                // MsgType is shown when the server rejects the save, and NoType when no response
                // arrives; for UserType "1" these are the agent versions of the messages.
                string MsgType = "";
                string NoType = "";
                if (UserType == "1")
                {
                    MsgType = Keys.AgentAlreadyConnectedMsg;
                    NoType = Keys.NoAgentFoundMsg;
                }
                else
                {
                    MsgType = Keys.LenderAlreadyConnectedMsg;
                    NoType = Keys.NoLenderFoundMsg;
                }

                // The save request pairs the signed-in user with the looked-up person's UserID,
                // and Mode tells the service to create the connection.
                var obj = new ConnectLenderInputModel();
                obj.UserID = Settings.UserId;
                obj.AgentOrLenderID = Data.UserID;
                obj.Mode = (int)ConnectToEnum.Save;
                // Disconnecting goes through the same service with a different Mode, in
                // DeleteAgentLender_Click.
                var ManageAgentResult = await UserServices.ConnectToAgentLendersService(obj);
                if (ManageAgentResult != null)
                {
                    // Every response closes the progress popup first, whether the save worked or
                    // not.
                    await BaseViewModel.ClosePopup();
                    if (ManageAgentResult.Result)
                    {
                        // Clears the entry fields only after a successful save, so the input stays
                        // in place when the save is rejected.
                        this.Name = "";
                        this.Email = "";

                        // Remove Lender if Add Agent
                        if (ManageAgentLenderList != null)
                        {
                            // For a user whose type is not lender, adding an agent first empties
                            // the list, so it holds just the new agent; lender lists keep growing.
                            if (UserType == "1" && App.UserType != Keys.userTypeLender)
                            {
                                ManageAgentLenderList.Clear();
                            }
                        }


                        // Adds the looked-up UserModel, the same object whose UserID was checked
                        // for duplicates in btnAddAgent_Click.
                        ManageAgentLenderList.Add(Data);

                        // Tells the matching screen that its list changed, with this view model as
                        // the sender.
                        if (UserType == "1")
                        {
                            ManageAgentsScreen.ManageAgentsListViewChangedEvent(this, EventArgs.Empty);

                        }
                        else
                        {
                            ManageLendersScreen.ManageLendersListViewChangedEvent(this, EventArgs.Empty);
                        }
                    }
                    else
                    {
                        // The server refused the connection, so the "already connected" message
                        // for the type is shown.
                        AlertPopupViewModel.Alert(MsgType.ToUpper(), Keys.OkCapsText);
                    }
                }
                else
                {
                    // No response arrived, so the "not found" message for the type is shown
                    // instead.
                    await BaseViewModel.ClosePopup();
                    AlertPopupViewModel.Alert(NoType.ToUpper(), Keys.OkCapsText);
                }
            }
            catch (Exception e)
            {
                // Logs the exception message and closes the top popup so a progress popup is not
                // left open.
                Debug.WriteLine("```````` Exception in ManageAgentLenderViewModel ConnectAgentLenderCall ``````" + e.Message);
                await BaseViewModel.ClosePopup();

            }
        }

        /// <summary>
        /// Deletes the agent lender click.
        /// </summary>
        /// <param name="usermodel">The usermodel.</param>
        /// <param name="userType">Type of the user.</param>
        async void DeleteAgentLender_Click(UserModel usermodel, int userType)
        {
            try
            {
                // An item with an empty UserID is ignored and no dialog is shown; a null item
                // throws, and the catch handles it.
                if (!string.IsNullOrEmpty(usermodel.UserID))
                {
                    string msg = string.Empty;
                    // Agent removal has two warnings: one for a user whose type is lender and one
                    // for everyone else; lender removal has a single warning.
                    if (userType == 1)
                    {
                        if (App.UserType == Keys.userTypeLender)
                        {
                            msg = "You want to disconnect with this agent.";
                        }
                        else
                        {
                            msg = Keys.ConnectAgentWorningMsg1;
                        }
                    }
                    else
                    {
                        msg = "If you delete this, \n Existing Lender will be removed form all appointments and connected places.";
                    }

                    //Ask User
                    var QuestionAlertPopup = new Popups.ConfirmAlertPopupView(false);
                    // The confirmation is asked before any network check; the check happens only
                    // after the user confirms.
                    var QuestionPopupViewModel = new ConfirmPopupViewModel();

                    QuestionPopupViewModel.Title = "ARE YOU SURE?";
                    QuestionPopupViewModel.LeftButtonName = Keys.CancelCapsText;
                    QuestionPopupViewModel.RightButtonName = Keys.DeleteCapsText;
                    QuestionPopupViewModel.Message = msg.ToUpper();
                    QuestionAlertPopup.BindingContext = QuestionPopupViewModel;
                    // The handler below is attached after the popup is shown; true from the popup
                    // only closes it.
                    await BaseViewModel.ShowPopup(QuestionAlertPopup);
                    QuestionPopupViewModel.ConfirmResult = async (sender, e) =>
                     {
                         if (e)
                         {
                             await BaseViewModel.ClosePopup();
                         }
                         else
                         {
                            await BaseViewModel.ClosePopup();

                            // Checked after the dialog closes, so going offline while the dialog
                            // is open is still caught before sending.
                            if (!App.IsNetworkRechable)
                            {
                                AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                                return;
                            }

                            // Show Please Wait
                            ProgressViewModel.ShowAlert("");

                             var obj = new ConnectLenderInputModel();
                             obj.UserID = Settings.UserId;
                             obj.AgentOrLenderID = usermodel.UserID;
                             // Same request shape as the save, with Disconnect mode and the list
                             // item's UserID as the person to drop.
                             obj.Mode = (int)ConnectToEnum.Diconnect;


                             // The progress popup opened just above is closed on every outcome of
                             // this call.
                             var ManageAgentResult = await UserServices.ConnectToAgentLendersService(obj);
                             if (ManageAgentResult != null)
                             {
                                 await BaseViewModel.ClosePopup();

                                 if (ManageAgentResult.Result)
                                 {
                                     // Removes the exact bound instance passed in by the command,
                                     // so the row disappears without a reload.
                                     ManageAgentLenderList.Remove(usermodel);
                                     if (userType == 1)
                                     {
                                         ManageAgentsScreen.ManageAgentsListViewChangedEvent(this, EventArgs.Empty);
                                     }
                                     else
                                     {
                                         ManageLendersScreen.ManageLendersListViewChangedEvent(this, EventArgs.Empty);
                                     }
                                 }
                                 else
                                 {
                                     // Shows the server's own message, in upper case, when the
                                     // disconnect is refused.
                                     AlertPopupViewModel.Alert(ManageAgentResult.Message.ToUpper(), Keys.OkCapsText);
                                 }
                         
                             }
                             else
                             {
                                 // With no response, the progress popup is closed with no alert
                                 // and the list stays as it was.
                                 await BaseViewModel.ClosePopup();
                             }
                         }
                     };
                    // As in the add path, the popup's BindingContext keeps the view model and its
                    // handler alive after this local is cleared.
                    QuestionPopupViewModel = null;

                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("```````` Exception in ManageAgentLenderViewModel DeleteAgentLender_Click ``````" + e.Message);
                await BaseViewModel.ClosePopup();
            }

        }


        /// <summary>
        /// Reloads the list from the server for the screen whose ScreenTitle is set; it replaces
        /// the whole collection instead of merging.
        /// </summary>
        public async void Refresh_ManageAgents()
        {
            try
            {
                // An empty UserId means nobody is signed in, so the login prompt is shown and no
                // request is made.
                if (Settings.UserId != string.Empty)
                {
                    // Check Internet
                    if (!App.IsNetworkRechable)
                    {
                        AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                        return;
                    }

                    // Show Please Wait
                    ProgressViewModel.ShowAlert("");

                    // The request sends the signed-in user's id and the type to list.
                    var obj = new GetConnectedLendersInputModel();
                    obj.UserID = Settings.UserId;
                    // The type listed: lenders on the manage lenders screen, agents otherwise.
                    obj.UserTypeID = ScreenTitle == Keys.titleManageLenders ? 2 : 1;
                    // Data is an ObservableCollection, so a successful reply can be bound directly
                    // as the new list.
                    var AgentLendersResult = await UserServices.ListConnectedAgentLendersService(obj);

                    if (AgentLendersResult != null)
                    {
                        if (AgentLendersResult.Result)
                        {
                            // A null or empty Data yields a fresh empty collection, so the list
                            // never becomes null after a successful refresh.
                            if (AgentLendersResult.Data != null && AgentLendersResult.Data.Count > 0)
                            {
                                ManageAgentLenderList = AgentLendersResult.Data;
                            }
                            else
                            {
                                // Setting the property raises the change notification, so the view
                                // rebinds to the new collection.
                                ManageAgentLenderList = new ObservableCollection<UserModel>();
                            }

                            await BaseViewModel.ClosePopup();
                        }
                        else
                        {
                            await BaseViewModel.ClosePopup();
                            // A refused request leaves the current list in place and shows the
                            // server's message.
                            AlertPopupViewModel.Alert(AgentLendersResult.Message.ToUpper(), Keys.OkCapsText);
                        }
                    }
                    else
                    {
                        await BaseViewModel.ClosePopup();
                    }

                    // Clears the local reference to the response once it has been handled.
                    AgentLendersResult = null;
                }
                else
                {
                    // Closes any open popup before asking the user to log in.
                    await BaseViewModel.ClosePopup();
                    Open_RequiredLoginPopup();
                }

            }
            catch (Exception e)
            {
                Debug.WriteLine("`````````` Exception Catched in ManageAgentLenderViewModel Refresh_ManageAgents ``````````" + e.Message);
                await BaseViewModel.ClosePopup();
            }
        }

    }
}
