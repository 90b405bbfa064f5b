/*
 * Drives the agent's lender-connection screen. It keeps the list of lenders connected to the
 * signed-in agent, along with the name and email typed for a new connection.
 * Refresh_AgentLenderConnection loads that list from the user service. The connect command first
 * looks a lender up by name and email, then saves the connection using that lender's ID. The
 * delete command asks for confirmation and then disconnects. Each service call is preceded by a
 * progress popup, which is closed through BaseViewModel on success, failure or exception, and
 * problems are reported as upper-cased alerts.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Agent;
using RenmeTo.Models.Users;
using RenmeTo.Popups;
using RenmeTo.Services.Users;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using RenmeTo.Views.Agent.LenderConnection;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Input;
using Xamarin.Forms;


namespace RenmeTo.ViewModels.Agent
{
   public class LenderConnectionViewModel : BaseViewModel
    {
        #region  Constructors

        /// <summary>
        /// Starts with an empty list so bindings and the Add and Remove calls in the commands have
        /// a collection before the first refresh.
        /// </summary>
        public LenderConnectionViewModel()
        {
            //Intialization 
            ConnectedLendersList = new ObservableCollection<UserModel>();
        }

        #endregion

        #region Properties

           ObservableCollection<UserModel> _ConnectedLendersList { get; set; }
              public ObservableCollection<UserModel> ConnectedLendersList
              {
                  get
                  {
                      return _ConnectedLendersList;
                  }
                  set
                  {
                      _ConnectedLendersList = value;
                      // Raised only when the whole collection is replaced; single adds and removes
                      // are reported by ObservableCollection's own CollectionChanged.
                      SetPropertyChanged(nameof(ConnectedLendersList));
                  }
              }


              public string _Name { get; set; }
              public string Name
              {
                  get
                  {
                      return _Name;
                  }
                  set
                  {
                      _Name = value;
                      // Name and Email are the inputs read by the connect command, which resets
                      // both to empty after a successful connection.
                      SetPropertyChanged(nameof(Name));
                  }
              }


              public string _Email { get; set; }
              public string Email
              {
                  get
                  {
                      return _Email;
                  }
                  set
                  {
                      _Email = value;
                      SetPropertyChanged(nameof(Email));
                  }
              }

              #endregion

        #region Methods

        /// <summary>
        /// async void, so callers cannot await it or see its errors; any exception is caught at the
        /// end, written to debug output, and popups are closed.
        /// </summary>
        public async void Refresh_AgentLenderConnection()
              {
                  try
                  {
                      await BaseViewModel.ClosePopup();

                      //Validation
                      if (!App.IsNetworkRechable)
                      {
                          AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                          return;
                      }

                    // The progress popup stays up until one of the ClosePopup calls below,
                    // including the one in the catch.
                    ProgressViewModel.ShowAlert("");

                          //Calling Webservice
                    GetConnectedLendersResultModel _responseModel = await UserServices.ListConnectedAgentLendersService(new GetConnectedLendersInputModel()
                    {
                        UserID = Settings.UserId,
                        UserTypeID = Convert.ToInt32(UserTypeEnum.Agent)
                    });

                    // A null response is reported with ListLenderFoundMsg, while a response with
                    // Result false shows the server's own Message instead.
                    if (_responseModel != null)
                    {
                        await BaseViewModel.ClosePopup();

                        if (_responseModel.Result)
                        {
                            // A successful response with null or zero items still replaces the
                            // list with a new empty collection, so lenders from an earlier refresh
                            // disappear and the property stays non-null.
                            if (_responseModel.Data != null && _responseModel.Data.Count > 0)
                            {
                                ConnectedLendersList = _responseModel.Data;
                            }
                            else
                            {
                                ConnectedLendersList = new ObservableCollection<UserModel>();
                            }
                        }
                        else
                        {
                            await BaseViewModel.ClosePopup();
                            // If Message is null, ToUpper throws and the catch below only logs and
                            // closes popups, so no alert appears.
                            AlertPopupViewModel.Alert(_responseModel.Message.ToUpper(), Keys.OkCapsText);
                        }
                    }
                    else
                    {
                        await BaseViewModel.ClosePopup();
                        AlertPopupViewModel.Alert(Keys.ListLenderFoundMsg.ToUpper(), Keys.OkCapsText);
                          }
                      }
                      catch (Exception ex)
                      {
                          Debug.WriteLine(ex);
                          await BaseViewModel.ClosePopup();
                      }
                  }

        #endregion

        #region Commands

        /// <summary>
        /// Each read of this property builds a new Command bound to this view model's handler.
        /// </summary>
        public ICommand btnConnectLender_ClickCommand { get { return new Command(btnConnectLender_Click); } }
      /// <summary>
      /// Checks run in order: name present, email present, email format, network. The first failing
      /// check shows its alert and stops before any progress popup or service call. Values that are
      /// only whitespace count as empty.
      /// </summary>
      private async void btnConnectLender_Click()
          {
              try
              {
                  await BaseViewModel.ClosePopup();

                  //Validation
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

                  if (!Utility.emailIsValid(Email))
                  {
                      AlertPopupViewModel.Alert(Keys.InvalidEmailMsg.ToUpper(), Keys.OkCapsText);
                      return;
                  }

                  if (!App.IsNetworkRechable)
                  {
                      AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                      return;
                  }

                  ProgressViewModel.ShowAlert("");

                      //Calling Webservice
                      LenderConnectionResultModel _responseModel = await UserServices.GetAgentLendersByIdService(new LenderConnectionInputModel()
                      {
                          FullName = Name,
                          Email = Email,
                          UserTypeID = Convert.ToInt32(UserTypeEnum.Lender)
                      });

                      // Two service calls run in sequence: a lookup by name, email and lender
                      // type, then a save. The progress popup stays open across both and is closed
                      // only after the second returns or in a failure branch.
                      if (_responseModel != null)
                      {
                         

                      // The lookup must both succeed and return a lender; either condition failing
                      // shows NoLenderFoundMsg, the same alert as a null response.
                      if (_responseModel.Result && _responseModel.Data != null)
                      {
                          // Example: a lookup returning UserID "42" sends AgentOrLenderID 42 with
                          // Mode Save. A non-numeric ID makes Convert.ToInt32 throw, which lands
                          // in the catch with no alert.
                          LenderConnectionResultModel _responseModelConnected = await UserServices.ConnectToAgentLendersService(new ConnectLenderInputModel()
                          {
                              UserID = Settings.UserId,
                              AgentOrLenderID =Convert.ToInt32(_responseModel.Data.UserID),
                              Mode = Convert.ToInt32(ConnectToEnum.Save)
                          });

                          if (_responseModelConnected != null)
                          {
                              await BaseViewModel.ClosePopup();

                              // A Result of false from the save is always reported as
                              // LenderAlreadyConnectedMsg, whatever the server's message says.
                              if (_responseModelConnected.Result)
                              {
                                Name = "";
                                Email = "";

                                // The looked-up lender is added locally instead of reloading the
                                // list, and the screen is then notified through its static event
                                // with this view model as sender.
                                ConnectedLendersList.Add(_responseModel.Data);
                                SetPropertyChanged(nameof(ConnectedLendersList));
                                LenderConnectionScreen.ManageConnectedLendersListViewChangedEvent(this, EventArgs.Empty);
                                  
                              }
                              else
                              {
                                  AlertPopupViewModel.Alert(Keys.LenderAlreadyConnectedMsg.ToUpper(), Keys.OkCapsText);
                              }
                          }
                          else
                          {
                              await BaseViewModel.ClosePopup();
                              AlertPopupViewModel.Alert(Keys.NoLenderFoundMsg.ToUpper(), Keys.OkCapsText);
                          }
                      }
                      else
                      {
                          await BaseViewModel.ClosePopup();
                          AlertPopupViewModel.Alert(Keys.NoLenderFoundMsg.ToUpper(), Keys.OkCapsText);
                      }
                        
                  }
                      else
                      {
                          await BaseViewModel.ClosePopup();
                          AlertPopupViewModel.Alert(Keys.NoLenderFoundMsg.ToUpper(), Keys.OkCapsText);
                      }
                  }
                  catch (Exception ex)
                  {
                      Debug.WriteLine(ex);
                      await BaseViewModel.ClosePopup();
                  }
              }

          /// <summary>
          /// Command&lt;UserModel&gt; passes the lender whose delete button was pressed as the
          /// parameter.
          /// </summary>
          public ICommand btnDeleteLender_ClickCommand { get { return new Command<UserModel>(btnDeleteLender_Click); } }
           /// <summary>
           /// A null or empty UserID does nothing, and a null usermodel throws and is caught below.
           /// Otherwise a confirm popup is shown, and the disconnect happens later in the handler.
           /// </summary>
           async void btnDeleteLender_Click(UserModel usermodel)
          {
              try
              {
                  //Open Confirm popup
                  if (!string.IsNullOrEmpty(usermodel.UserID))
                  {
                      ConfirmAlertPopupView _confirmPopup = new ConfirmAlertPopupView(false);

                  ConfirmPopupViewModel _confirmPopupViewModel = new ConfirmPopupViewModel
                  {
                      Title = "ARE YOU SURE?",
                      LeftButtonName = Keys.CancelCapsText,
                      RightButtonName = Keys.DeleteCapsText,
                      Message = "YOU WANT TO DISCONNECT WITH THIS LENDER."
                  };

                  //Assinging model to view
                  _confirmPopup.BindingContext = _confirmPopupViewModel;

                      //Showing popup
                      await BaseViewModel.ShowPopup(_confirmPopup, false);

                      // Runs after the popup reports the user's choice, long after this method has
                      // moved past ShowPopup. It captures usermodel, so the same lender is
                      // disconnected. It has its own catch because the outer try no longer
                      // surrounds it when it runs.
                      async void ConfirmResultHandler(object sender, bool e)
                      {
                      try
                      {

                          await BaseViewModel.ClosePopup(); // CLOSING CONFIRM BOX

                          // True means the left cancel button. The confirm box is already closed, so
                          // nothing else happens.
                          if (!e) // If user press Ok button
                          {

                              //Validation
                              if (!App.IsNetworkRechable)
                              {
                                  AlertPopupViewModel.Alert(Keys.NoInternetConnectionMsg.ToUpper(), Keys.OkCapsText);
                                  return;
                              }

                          // Disconnecting reuses the connect service, with Mode set to
                          // ConnectToEnum.Diconnect instead of Save.
                          ProgressViewModel.ShowAlert("");

                              LenderConnectionResultModel _responseModel = await UserServices.ConnectToAgentLendersService(new ConnectLenderInputModel()
                              {
                                  UserID = Settings.UserId,
                                  AgentOrLenderID = Convert.ToInt32(usermodel.UserID),
                                  Mode = Convert.ToInt32(ConnectToEnum.Diconnect)
                              });

                              if (_responseModel != null)
                              {
                                  await BaseViewModel.ClosePopup();

                                  if (_responseModel.Result)
                                  {
                                      // Removing the item from the bound collection updates the
                                      // list view through CollectionChanged before the screen
                                      // event is raised.
                                      ConnectedLendersList.Remove(usermodel);
                                      LenderConnectionScreen.ManageConnectedLendersListViewChangedEvent(this, EventArgs.Empty);
                                  }
                                  else
                                  {
                                      // As in the refresh, a null Message here throws, and the
                                      // catch closes popups without an alert.
                                      AlertPopupViewModel.Alert(_responseModel.Message.ToUpper(), Keys.OkCapsText);
                                  }



                              }
                              else
                              {
                                  await BaseViewModel.ClosePopup();
                                  // A null response is reported with LenderDeleteErrorMsg rather
                                  // than a server message.
                                  AlertPopupViewModel.Alert(Keys.LenderDeleteErrorMsg.ToUpper(), Keys.OkCapsText);
                              }


                          }
                      }
                      catch (Exception ex)
                      {
                          Debug.WriteLine(ex);
                          await BaseViewModel.ClosePopup();
                      }
                      }
                      // The popup's view model calls this delegate with the choice. It is assigned
                      // only after ShowPopup has been awaited.
                      _confirmPopupViewModel.ConfirmResult = ConfirmResultHandler; //Assigning method to confirm event
              }
              }
              catch (Exception ex)
              {
                  // Only covers work up to showing the popup and assigning the handler; failures
                  // inside the confirm handler are caught there.
                  Debug.WriteLine(ex);
                  await BaseViewModel.ClosePopup();
              }
          }

        #endregion
    }
}
