/*
 * Backs the home page: it seeds a three-image carousel with a bound position and exposes button
 * commands that open the virtual tours view or push a sign-up screen set up for an agent or a
 * lender. Property setters raise change notifications through SetPropertyChanged so bound views
 * refresh. Both sign-up handlers set the global App.UserType before navigating, so the pushed
 * screen opens with that role already chosen.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Common;
using RenmeTo.Models.Home.HomeNavigationData;
using RenmeTo.ViewModels.BaseViewModels;
using RenmeTo.ViewModels.SignUpDetail;
using RenmeTo.Views.Home;
using RenmeTo.Views.SignUpDetail;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.Home
{
    public class HomeViewModel :  BaseViewModel
    {
        public HomeViewModel ()
		{
            // The collection is created before items are added, so the carousel starts with the
            // three image names in this order: HD4, HD7, HD1.
            CarouselImageList = new ObservableCollection<CarouselImageModel>();
            CarouselImageList.Add(new CarouselImageModel { ImageSource = "HD4" });
            CarouselImageList.Add(new CarouselImageModel { ImageSource = "HD7" });
            CarouselImageList.Add(new CarouselImageModel { ImageSource = "HD1" });
        }

        int _Position { get; set; }
        public int Position
        {
            get
            {
                return _Position;
            }
            set
            {
                _Position = value;
                // The notification uses the property name as a string literal, so renaming the
                // property means updating this literal as well, or bound views stop refreshing.
                SetPropertyChanged("Position");
            }
        }

        ObservableCollection<CarouselImageModel> _CarouselImageList { get; set; }
        public ObservableCollection<CarouselImageModel> CarouselImageList
        {
            get
            {
                return _CarouselImageList;
            }
            set
            {
                _CarouselImageList = value;
                SetPropertyChanged("CarouselImageList");
            }
        }

        public ICommand btnSeeTours_ClickCommand
        {
            get
            {
                // Each read of this property returns a new Command wrapping the same handler.
                return new Command(btnSeeTours_Click);
            }
        }

        public void btnSeeTours_Click()
        {
            Open_VirtualToursScreen();
        }

        public ICommand btnAgent_ClickCommand
        {
            get
            {
                return new Command(btnAgent_Click);
            }
        }

        public async void btnAgent_Click()
        {
            SignUpDetailViewModel vmSignUp = new SignUpDetailViewModel();
            SignUpDetailScreen screenSignUp = new SignUpDetailScreen();
            // The title and user type are set on new instances before the view model becomes the
            // binding context, and passing false to PushAsync shows the screen without animation.
            vmSignUp.ScreenTitle = Keys.titleAgentSignup;
            App.UserType = Keys.userTypeAgent;
            screenSignUp.BindingContext = vmSignUp;
            await App.Current.MainPage.Navigation.PushAsync(screenSignUp, false);
        }

        public ICommand btnLender_ClickCommand
        {
            get
            {
                return new Command(btnLender_Click);
            }
        }

        public async void btnLender_Click()
        {
            SignUpDetailViewModel vmSignUp = new SignUpDetailViewModel();
            SignUpDetailScreen screenSignUp = new SignUpDetailScreen();
            // This follows the same steps as the agent handler and differs only in the lender
            // title and user-type keys.
            vmSignUp.ScreenTitle = Keys.titleLenderSignup;
            App.UserType = Keys.userTypeLender;
            screenSignUp.BindingContext = vmSignUp;
            await App.Current.MainPage.Navigation.PushAsync(screenSignUp, false);
        }
    }
}
