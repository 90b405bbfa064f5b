using System;
using RenmeTo.ViewModels.BaseViewModels;

namespace RenmeTo.Models.Users
{
    /// <summary>
    /// One user as the user services return it: a lead, a connected or nearby agent or lender, or
    /// the signed-in user after login or registration. The button colours notify because the
    /// agents list recolours rows that are already on screen.
    /// </summary>
    public class UserModel : BaseNotify
    {
        public UserModel()
        {
        }

        /// <summary>
        /// Numeric string: the connection screens pass it to Convert.ToInt32.
        /// </summary>
        public string UserID { get; set; }
        public string FullName { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string Address { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
        public string Website { get; set; }
        public string License { get; set; }
        public string UserImage { get; set; }
        public string UserLogo { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string FacebookId { get; set; }
        public string TwitterId { get; set; }
        public string LinkedinId { get; set; }
        public string InstagramId { get; set; }
        public string CompanyName { get; set; }
        public string ImageFilePath { get; set; }
        public string LogoFilePath { get; set; }
        public double CurrentLatitude { get; set; }
        public double CurrentLongitude { get; set; }
        /// <summary>
        /// Leads are sorted by this date, oldest first or newest first.
        /// </summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// True when the signed-in user is connected to this one.
        /// </summary>
        public bool IsSelected { get; set; }

        // Signed-in user fields, sent by login and registration.
        public string AccessToken { get; set; }
        public int BadgeCount { get; set; }
        public int UpcomingAppointmentCount { get; set; }
        public bool IsSubscribed { get; set; }
        public bool IsCompanyAddressEnabled { get; set; }
        public bool IsCheckIn { get; set; }
        public bool IsScheduleCheckIn { get; set; }
        /// <summary>
        /// 1 while an agent or lender marks the account active (the sign-up form's checkbox).
        /// </summary>
        public int IsActive { get; set; }

        // Client-only fields for the agents and lenders lists.
        public bool IsStickerVisible { get; set; }
        public string CallAgentorLender { get; set; }
        public string TextAgentorLender { get; set; }

        private string _SelectedButtonTextColor { get; set; }
        /// <summary>
        /// Hex colour string such as Keys.Color4.
        /// </summary>
        public string SelectedButtonTextColor
        {
            get { return _SelectedButtonTextColor; }
            set
            {
                _SelectedButtonTextColor = value;
                SetPropertyChanged(nameof(SelectedButtonTextColor));
            }
        }

        private string _SelectedButtonBackgroundColor { get; set; }
        /// <summary>
        /// Hex colour string such as Keys.Color5.
        /// </summary>
        public string SelectedButtonBackgroundColor
        {
            get { return _SelectedButtonBackgroundColor; }
            set
            {
                _SelectedButtonBackgroundColor = value;
                SetPropertyChanged(nameof(SelectedButtonBackgroundColor));
            }
        }
    }
}
