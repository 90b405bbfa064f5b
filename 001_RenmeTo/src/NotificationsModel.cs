/*
 * Describes one notification with its ID, user, name, integer type, message, Res flag and tour ID,
 * plus an input that holds just a user ID.
 */
using System;

namespace RenmeTo
{
    public class NotificationsInputModel
    {
        public string UserID { get; set; }
    }


    public class NotificationsModel
    {
        public NotificationsModel()
        {
        }
        public int NotificationID { get; set; }
        public string UserID { get; set; }
        public string Name { get; set; }
        public int type { get; set; }

        private string _Message { get; set; }
        /// <summary>
        /// After any assignment the value is never null: null or empty input becomes string.Empty
        /// and other text is trimmed, so "  New tour " reads back as "New tour".
        /// </summary>
        public string Message
        {
            get { return _Message; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _Message = string.Empty;
                    return;
                }

                _Message = value.Trim();
            }
        }

        public bool Res { get; set; }
        public string TourId { get; set; }
    }
}
