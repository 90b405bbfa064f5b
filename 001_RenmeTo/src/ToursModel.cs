/*
 * Represents one tour listing as a bindable object. Most members are plain auto-properties, while
 * Status, StatusColor, Price, FormatedPrice, FeaturedImagePath, AgentName, FavoriteImage,
 * IsVisibleFavoriteImg and IsURLVisible call SetPropertyChanged from BaseNotify when assigned.
 * Some setters derive other state: Status picks StatusColor and Price rewrites FormatedPrice, so
 * setting the source property is enough to refresh the dependent one. Other setters normalize
 * their input, giving an empty image path a default and upper-casing the agent name.
 */
using System;
using RenmeTo.ViewModels.BaseViewModels;
using Xamarin.Forms;
using System.Globalization;

namespace RenmeTo
{
    public class ToursModel : BaseNotify
    {
        public int Mode { get; set; }
        public string UserID { get; set; }
        public string SellerName { get; set; }
        public bool IsAuthorised { get; set; }

        public string Email { get; set; }
        public string PropertyTypeID { get; set; }

        private string _Status;

        /// <summary>
        /// Null or empty values are ignored and the previous status stays. "pending" is matched in
        /// any case because of ToLower, but "Cancel" is matched only exactly, so "PENDING" and
        /// "Cancel" get #555555 while "cancel" gets #FF0000. The Status notification is raised
        /// before StatusColor is assigned, so each accepted value fires both.
        /// </summary>
        public string Status
        {
            get => _Status; set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _Status = value;
                    SetPropertyChanged(nameof(Status));
                    if (value.ToLower() == "pending" || value == "Cancel")
                    {
                        StatusColor = Color.FromHex("#555555");
                    }
                    else
                    {
                        StatusColor = Color.FromHex("#FF0000");
                    }
                }
            }
        }

        private Color _StatusColor { get; set; }
        /// <summary>
        /// Raises a change notification on every assignment, even when the color is unchanged; the
        /// Status setter also assigns it.
        /// </summary>
        public Color StatusColor
        {
            get { return _StatusColor; }
            set
            {
                _StatusColor = value;
                SetPropertyChanged(nameof(StatusColor));
            }
        }


        public string StatusTypeID { get; set; }
        public string Address { get; set; }
        public string Address2 { get; set; }

        public string AgentAddress { get; set; }
        public string ShortAddress { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string MLS { get; set; }
        public int Bed { get; set; }
        public int Bath { get; set; }

        private double _Price { get; set; }
        /// <summary>
        /// Stores the value, then rebuilds FormatedPrice as US-dollar currency with no decimals
        /// whatever the device culture, so 1234567.8 becomes "$1,234,568"; the FormatedPrice
        /// notification therefore fires before the one for Price.
        /// </summary>
        public double Price
        {
            get { return _Price; }
            set
            {
                _Price = value;
                FormatedPrice = value.ToString("C0", new CultureInfo("en-US"));
                SetPropertyChanged(nameof(Price));
            }

        }

        private string _FormatedPrice
        {
            get;
            set;
        } = "add_video";
        /// <summary>
        /// Holds "add_video" until Price or this setter assigns it; the setter accepts any value
        /// without formatting.
        /// </summary>
        public string FormatedPrice
        {
            get
            {
                return _FormatedPrice;
            }
            set
            {
                _FormatedPrice = value;
                SetPropertyChanged(nameof(FormatedPrice));
            }
        }
                
        public string FeaturedImage { get; set; }

        /// <summary>
        /// Null or empty input falls back to "add_video", and the backing field starts with the
        /// same value, so the getter never returns null or empty.
        /// </summary>
        public string FeaturedImagePath
        {
            get
            {
                return _FeaturedImagePath;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _FeaturedImagePath = "add_video";
                }else
                {
                    _FeaturedImagePath = value;
                }
               
                SetPropertyChanged(nameof(FeaturedImagePath));
            }
        }

        public string FeaturedVideo { get; set; }
        public string FeaturedVideoThumb { get; set; }
        public string BrandedVideo { get; set; }
        public string BrandedVideoThumb { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string TourId { get; set; }
        public int RecordCount { get; set; }

        public string _AgentName { get; set; }
        /// <summary>
        /// Non-empty names are upper-cased with the current culture, so "jane doe" becomes "JANE
        /// DOE"; null and empty values pass through unchanged.
        /// </summary>
        public string AgentName
        {
            get { return _AgentName; }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _AgentName = value;

                }
                else
                {
                    _AgentName = value.ToUpper();

                }
                SetPropertyChanged(nameof(AgentName));

            }

        } 
        public string AgentMobile { get; set; }
        public string Mobile { get; set; }

        public string TourVideoPath { get; set; }
        public string TourVideoThumbPath { get; set; }

        public bool Notify { get; set; }

        public Object objTourMediaVideo { get; set; }

        private string _FeaturedImagePath
        {
            get;
            set;
        } = "add_video";

        /// <summary>
        /// Starts as "gray_star" and stores any assigned value, including null, without checks.
        /// </summary>
        public string FavoriteImage
        {
            get { return _FavoriteImage; }

            set
            {
                _FavoriteImage = value;
                SetPropertyChanged(nameof(FavoriteImage));
            }
        }

        private string _FavoriteImage { get; set; } = "gray_star";

        private bool _IsVisibleFavoriteImg { get; set; }
        /// <summary>
        /// Starts false; the setter only stores the value and raises a change notification.
        /// </summary>
        public bool IsVisibleFavoriteImg
        {
            get { return _IsVisibleFavoriteImg; }

            set
            {
                _IsVisibleFavoriteImg = value;

                SetPropertyChanged(nameof(IsVisibleFavoriteImg));

            }
        }

        private bool _IsURLVisible { get; set; } = true;

        /// <summary>
        /// Starts true, unlike the favorite-image flag; assignment stores and notifies without
        /// checks.
        /// </summary>
        public bool IsURLVisible
        {
            get { return _IsURLVisible; }

            set
            {
                _IsURLVisible = value;

                SetPropertyChanged(nameof(IsURLVisible));

            }
        }
    }

}
