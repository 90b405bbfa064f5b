/*
 * Backs a contact-picking screen. It keeps a flat list of device contacts and a grouped list built
 * from it. Whenever the search text changes, it filters the flat list and rebuilds the grouped
 * list. A tap toggles a contact's selection, and after a confirmation popup the phone numbers of
 * the selected contacts go to the invite service. SearchContacts writes
 * GetDeviceContactsListGrouped, and CheckContact and SendContactInvite only read it, so selection
 * state lives on the ContactsListModel items inside those groups.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Common;
using RenmeTo.Popups;
using RenmeTo.Services.Users;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.Popup;
using Plugin.Settings;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.ContactsList
{
    public class ContactsListViewModel : BaseViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactsListViewModel"/> class.
        /// </summary>
        public ContactsListViewModel()
        {
            // Both collections start empty rather than null, so the loops over the grouped list
            // work before any search has run.
            GetDeviceContactsList = new ObservableCollection<ContactsListModel>();
            GetDeviceContactsListGrouped = new ObservableCollection<Grouping<string, ContactsListModel>>();
        }

        #region -- Public Properties --

        /// <summary>
        /// The _get device contacts list
        /// </summary>
        ObservableCollection<ContactsListModel> _GetDeviceContactsList;
        /// <summary>
        /// Gets the get device contacts list.
        /// </summary>
        /// <value>
        /// The get device contacts list.
        /// </value>
        public ObservableCollection<ContactsListModel> GetDeviceContactsList
        {
            get
            {
                return _GetDeviceContactsList;
            }
            set
            {
                _GetDeviceContactsList = value;
                // Only replacing the collection raises this notification; adding or removing items
                // relies on the collection's own change events.
                SetPropertyChanged(nameof(GetDeviceContactsList));
            }
        }

        ObservableCollection<Grouping<string, ContactsListModel>> _GetDeviceContactsListGrouped;
        public ObservableCollection<Grouping<string, ContactsListModel>> GetDeviceContactsListGrouped
        {
            get
            {
                return _GetDeviceContactsListGrouped;
            }
            set
            {
                _GetDeviceContactsListGrouped = value;
                SetPropertyChanged(nameof(GetDeviceContactsListGrouped));
            }
        }

        /// <summary>
        /// The _search contact display text
        /// </summary>
        string _SearchContactText;
        /// <summary>
        /// Gets or sets the search contact display text.
        /// </summary>
        /// <value>
        /// The search contact display text.
        /// </value>
        public string SearchContactText
        {
            get
            {
                return _SearchContactText;
            }
            set
            {
                _SearchContactText = value;
                SetPropertyChanged(nameof(SearchContactText));
                // Each assignment starts a new filter-and-group pass. The call is not awaited, so
                // the setter returns before the grouped list is rebuilt, and SearchContacts
                // catches its own exceptions.
                SearchContacts();
            }
        }
        #endregion

        #region -- Command --

        /// <summary>
        /// Gets the check contact command.
        /// </summary>
        /// <value>
        /// The check contact command.
        /// </value>
        public ICommand CheckContactCommand
        {
            get
            {
                // A new Command instance is built each time the property is read.
                return new Command<ContactsListModel>(CheckContact);
            }
        }

        private void CheckContact(ContactsListModel contact)
        {
            try
            {
                foreach (var item in GetDeviceContactsListGrouped)
                {
                    foreach (var citem in item)
                    {
                        // Matches on ContactId. The break leaves only the current group, so the
                        // remaining groups are still scanned.
                        if (citem.ContactId == contact.ContactId)
                        {
                            // The flag becomes the opposite of the tapped contact's flag. A
                            // contact that was true is set to false, and the reverse.
                            citem.AllowCheckContact = !contact.AllowCheckContact;
                            break;
                        }
                    }
                    }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Gets the send contact invite command.
        /// </summary>
        /// <value>
        /// The send contact invite command.
        /// </value>
        public ICommand SendContactInviteCommand
        {
            get
            {
                return new Command(SendContactInvite);
            }
        }

        public async void SendContactInvite()
        {
            try
            {
                // Only contacts in the current grouped view are collected. A contact checked
                // earlier but hidden by the current search is not sent.
                ObservableCollection<ContactsListModel> SContacts = new ObservableCollection<ContactsListModel>();
                foreach (Grouping<string, ContactsListModel> item in GetDeviceContactsListGrouped)
                {
                    foreach (ContactsListModel citem in item)
                    {
                        if (citem.AllowCheckContact)
                            SContacts.Add(citem);
                    }
                }

                if (SContacts.Count() > 0)
                {
                    string alertText = string.Empty;

                        alertText = "HI FRIENDS, \nTAKE A TOUR OF HOMES NEAR YOU AND SURROUNDING AREAS. \nTHANK YOU\n";
                    var confirmPopupView = new ConfirmAlertPopupView();
                    var confirmPopupView1 = new ConfirmPopupViewModel
                    {
                        Title = "MESSAGE BEING SENT :",
                        LeftButtonName = Keys.CancelCapsText,
                        RightButtonName = "SEND NOW",
                        Message = alertText,
                    };
                    confirmPopupView.BindingContext = confirmPopupView1;
                    // The result handler is attached after the popup is shown and runs later, when
                    // the popup reports a result. Exceptions raised inside it are not caught by
                    // the surrounding try.
                    await ShowPopup(confirmPopupView);
                    confirmPopupView1.ConfirmResult = async (sender1, e1) =>
                    {
                        await ClosePopup(false);
                        // A true result ends here without calling the service. Any other result
                        // goes on to send.
                        if (e1)
                        {
                            return;
                        }

                        // A progress alert is shown before the numbers are gathered and the
                        // service is called.
                        ProgressViewModel.ShowAlert("");

                        InviteUserInputModel inviteUserInputModel = new InviteUserInputModel();
                        ObservableCollection<string> numberList = new ObservableCollection<string>();

                        foreach (var itemCh in SContacts)
                        {
                            if (itemCh.ContactNos != null && itemCh.ContactNos.Count() > 0)
                            {
                                foreach (var item in itemCh.ContactNos)
                                {
                                    // Each number of each selected contact is added with all
                                    // spaces removed, so "555 0100" becomes "5550100". A contact
                                    // with two numbers adds two entries. Contacts with null or
                                    // empty ContactNos add nothing.
                                    numberList.Add(item.Number.Replace(" ", ""));
                                }
                            }
                        }
                        // Numbers are joined with commas, so two entries give "5550100,5550101".
                        inviteUserInputModel.NumbersList = String.Join(",", (string[])numberList.ToArray());

                        // The sender id comes from stored settings, and the message sent is the
                        // same text shown in the confirmation popup.
                        inviteUserInputModel.AgentId = Settings.UserId;
                        inviteUserInputModel.Message = alertText;
                        var resultModel = await UserServices.InviteUsersService(inviteUserInputModel);
                        if (resultModel.Result)
                        {
                            // The open popup is closed first, so the success popup replaces it
                            // instead of stacking on it.
                            await ClosePopup(false);

                            var asyncPopupView = new AsyncAlertPopupView();
                            var asyncPopupViewModel = new ConfirmPopupViewModel()
                            {
                                LeftButtonName = Keys.OkCapsText,
                                Message = Keys.InvitationSentMsg,
                            };
                            asyncPopupView.BindingContext = asyncPopupViewModel;
                            await ShowPopup(asyncPopupView);
                            // This handler only closes the success popup and does nothing else.
                            asyncPopupViewModel.ConfirmResult = async (sender, e) =>
                            {
                                await ClosePopup(false);
                            };
                        }
                        else
                        {
                            // When the service result is false, the popup is closed and an
                            // upper-cased error alert is shown instead.
                            await ClosePopup(false);

                            AlertPopupViewModel.Alert(Keys.InvitationErrorMsg.ToUpper(),
                                Keys.OkCapsText, TextAlignment.Center);
                        }
                    };
                }
                else
                {
                    // With nothing selected, no popup opens and the service is not called.
                    AlertPopupViewModel.Alert("SELECT CONTACT", Keys.OkCapsText, TextAlignment.Center);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from building the list or showing the confirmation popup. It
                // closes any popup and shows the same error alert as a failed send.
                await ClosePopup(false);

                AlertPopupViewModel.Alert(Keys.InvitationErrorMsg.ToUpper(),
                Keys.OkCapsText, TextAlignment.Center);
            }
        }

        #endregion

        #region -- Public helpers --

        public async Task SearchContacts()
        {
            try
            {
                // Filtering and grouping run inside Task.Run, and the method returns once that
                // work and the short delay finish.
                await Task.Run(async () =>
                {
                    ObservableCollection<ContactsListModel> SContacts = new ObservableCollection<ContactsListModel>();
                    if (GetDeviceContactsListGrouped == null)
                    {
                        GetDeviceContactsListGrouped = new ObservableCollection<Grouping<string, ContactsListModel>>();
                    }

                    // With no device contacts loaded, the grouped list is left as it is.
                    if (GetDeviceContactsList == null || GetDeviceContactsList.Count <= 0)
                    {
                        return;
                    }

                    if (!String.IsNullOrEmpty(SearchContactText))
                    {
                        // Case-insensitive substring match on "FirstName LastName" with the search
                        // text trimmed. A search of " jo " matches "John Smith" because "john
                        // smith" contains "jo".
                        SContacts = new ObservableCollection<ContactsListModel>(GetDeviceContactsList.Where(c => (!String.IsNullOrEmpty(c.FirstName + " " + c.LastName)) &&
                        (c.FirstName + " " + c.LastName).ToLower().Trim().Contains(SearchContactText.ToLower().Trim())));
                    }
                    else
                    {
                        // Empty or null search text shows every loaded contact.
                        SContacts = GetDeviceContactsList;
                    }

                    // Contacts without a FirstName are left out of the groups. Sorting by
                    // FirstName and then NameSort, then grouping on the whole FirstName, puts
                    // "Anna" and "Andy" in separate groups, with the groups in name order.
                    var sortedCbConversationNameGrouped =
                    from contact in SContacts.Where(contact => !string.IsNullOrEmpty(contact.FirstName))
                    orderby contact.FirstName, contact.NameSort
                    group contact by contact.FirstName into contactGroup
                    select new Grouping<string, ContactsListModel>(contactGroup.Key, contactGroup);
                    // The whole grouped collection is replaced. The same model objects are reused,
                    // so selection flags survive a new search.
                    GetDeviceContactsListGrouped = new ObservableCollection<Grouping<string, ContactsListModel>>(sortedCbConversationNameGrouped);

                    await Task.Delay(10);
                });
            }
            catch (Exception ex)
            {
                // Any failure during search closes the open popup, and the grouped list keeps its
                // previous contents.
                await BaseViewModel.ClosePopup(false);
            }
        }

        #endregion
    }
}
