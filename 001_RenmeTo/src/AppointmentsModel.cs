/*
 * Holds appointment data that AppointmentsService serializes into requests and reads back from
 * replies, and that views bind to. AppointmentModel derives from BaseNotify, but only
 * UserImageFilePath, Address and ActionImage raise change notifications through
 * SetPropertyChanged; every other member is a plain auto-property that bindings are not told
 * about. AppointmentsInputModel carries the fields posted to the insert, update and delete
 * endpoint, and ListUpcomingPastAppointmentsInputModel carries the fields posted to the list
 * endpoint.
 */
using RenmeTo.ViewModels.BaseViewModels;
using System;

namespace RenmeTo
{
    public class AppointmentModel : BaseNotify
    {
        public AppointmentModel()
        {
        }
        public string AppointmentId { get; set; }
        public string UserId { get; set; }
        public string TourId { get; set; }
        public string UserAgentId { get; set; }
        public string Status { get; set; }
        public string SellerName { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// The backing value starts as "add_user", so the getter returns that image name until a
        /// non-empty path is assigned.
        /// </summary>
        private string _UserImageFilePath { get; set; } = "add_user";
        public string UserImageFilePath
        {
            get
            {
                return _UserImageFilePath;
            }
            set
            {
                // Null or empty input falls back to "add_user". For example, setting "" stores
                // "add_user" rather than a blank path, so the bound image always has a name.
                if (string.IsNullOrEmpty(value))
                {
                    _UserImageFilePath = "add_user";
                }
                else
                {
                    _UserImageFilePath = value;
                }
                SetPropertyChanged(nameof(UserImageFilePath));
            }
        }
        public string UserEmail { get; set; }
        public string UserMobile { get; set; }

        public string SignatureImage{ get; set; }
        /// <summary>
        /// This backing property is public, so writing it directly bypasses both the upper-casing
        /// and the change notification done by Address.
        /// </summary>
        public string _Address { get; set; }
        public string Address
        {
            get
            {
                return _Address;
            }
            set
            {
                // Null and empty values are stored unchanged. Any other value is upper-cased with
                // the current culture, so "12 main st" becomes "12 MAIN ST".
                if(string.IsNullOrEmpty(value))
                {
                    _Address = value;
                }
                else
                {
                    _Address = value.ToUpper();
                }
                SetPropertyChanged(nameof(Address));
            }
        }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string FeaturedImage { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public bool Result { get; set; }
        public object Message { get; set; }
        public DateTime AppointmentOn { get; set; }
        public string StrAppointmentDate { get; set; }
        public DateTime AppointmentTime { get; set; }
        public bool isEditable { get; set; }
        /// <summary>
        /// Defaults to "delete". The setter stores any value unchanged, null included, and notifies
        /// bindings.
        /// </summary>
        private string _ActionImage { get; set; } = "delete";
        public string ActionImage
        {
            get
            {
                return _ActionImage;
            }
            set
            {
                _ActionImage = value;
                SetPropertyChanged(nameof(ActionImage));
            }
        }
    }
    public class AppointmentsInputModel : BaseNotify
    {
        public AppointmentsInputModel()
        {
        }
        public string UserID { get; set; }
        public string TourID { get; set; }
        public string AgentID { get; set; }
        public int Mode { get; set; }
        public string Status { get; set; }
        public string AppointmentID { get; set; }
        public DateTime AppointmentOn { get; set; }
        public string AppointmentTime { get; set; }
        public int UserTypeId { get; set; }
    }
    public class ListUpcomingPastAppointmentsInputModel
    {
        public string UserID { get; set; }
        public string AgentID { get; set; }
        public int Mode { get; set; }
    }
}
