using System.Collections.Generic;
using RenmeTo.ViewModels.BaseViewModels;

namespace RenmeTo.Models.Common
{
    /// <summary>
    /// One contact from the phone's address book, shown in the invite list. Ticking a contact
    /// changes its check image on screen.
    /// </summary>
    public class ContactsListModel : BaseNotify
    {
        public ContactsListModel()
        {
        }

        public string ContactId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Group key of the grouped contact list, for example the first letter of the name.
        /// </summary>
        public string NameSort { get; set; }
        public List<ContactNumberModel> ContactNos { get; set; } = new List<ContactNumberModel>();
        public List<string> Emails { get; set; } = new List<string>();

        private bool _AllowCheckContact { get; set; }
        /// <summary>
        /// True when the contact is ticked for an invitation; also switches CheckContactImage.
        /// </summary>
        public bool AllowCheckContact
        {
            get { return _AllowCheckContact; }
            set
            {
                _AllowCheckContact = value;
                SetPropertyChanged(nameof(AllowCheckContact));
                CheckContactImage = value ? "agree_check" : "agree_checkbox";
            }
        }

        private string _CheckContactImage { get; set; } = "agree_checkbox";
        /// <summary>
        /// "agree_check" when ticked, "agree_checkbox" otherwise.
        /// </summary>
        public string CheckContactImage
        {
            get { return _CheckContactImage; }
            set
            {
                _CheckContactImage = value;
                SetPropertyChanged(nameof(CheckContactImage));
            }
        }
    }
}
