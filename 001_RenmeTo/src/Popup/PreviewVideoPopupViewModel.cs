/*
 * View model for a video player popup: it holds the video URL, a play state that starts at PLAY,
 * and Duration and Position both as TimeSpan values and as millisecond doubles for a slider.
 * Setting Duration or Position notifies both forms, and setting SliderPosition converts back to
 * Position. SetBaseStatusBarHidden shows or hides the navigation bar only when this instance is
 * bound to the top page. FinishVideoCommand goes back for lenders and agents. For other users with
 * IsNavigateToPropertyActionsScreen set, it either returns to PropertyActionsScreen or replaces
 * the player with it for toursModel.
 */
using RenmeTo.CustomControls;
using RenmeTo.ViewModels.BaseViewModels;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace RenmeTo.Popup
{
    public class PreviewVideoPopupViewModel : BaseViewModel
    {
        private VideoState _VideoPlayerAction { get; set; } = VideoState.PLAY;
        #region Constructor
        public PreviewVideoPopupViewModel()
		{
		}
        #endregion
        #region Properties
        private string _VideoUrl { get; set; }
        public string VideoUrl
        {
            get { return _VideoUrl; }
            set
            {
                _VideoUrl = value;
                SetPropertyChanged(nameof(VideoUrl));
            }
        }
        private bool _IsNavigateToPropertyActionsScreen { get; set; }
        public bool IsNavigateToPropertyActionsScreen
        {
            get { return _IsNavigateToPropertyActionsScreen; }
            set
            {
                _IsNavigateToPropertyActionsScreen = value;
                SetPropertyChanged(nameof(IsNavigateToPropertyActionsScreen));
            }
        }
        private ToursModel _toursModel{ get; set; }
        public ToursModel toursModel
        {
            get { return _toursModel; }
            set
            {
                _toursModel = value;
                SetPropertyChanged(nameof(ToursModel));
            }
        }
        public VideoState VideoPlayerAction
        {
            get { return _VideoPlayerAction; }
            set
            {
                _VideoPlayerAction = value;
                SetPropertyChanged(nameof(VideoPlayerAction));
            }
        }
        private TimeSpan _Duration { get; set; }
        public TimeSpan Duration
        {
            get { return _Duration; }
            set
            {
                _Duration = value;
                SetPropertyChanged(nameof(Duration));
                SetPropertyChanged(nameof(SliderDuration));
            }
        }
        public double SliderDuration
        {
            get
            {
                // The value is read in milliseconds and raised to 1 when zero or negative, so the
                // slider maximum is never 0; an unloaded video with Duration TimeSpan.Zero gives
                // 1.
                var seconds = _Duration.TotalMilliseconds;
                if (seconds <= 0)
                    seconds = 1;
                return seconds;
            }
        }
        private TimeSpan _Position { get; set; }
        public TimeSpan Position
        {
            get { return _Position; }
            set
            {
                _Position = value;
                SetPropertyChanged(nameof(Position));
                SetPropertyChanged(nameof(SliderPosition));
            }
        }
        public double SliderPosition
        {
            get
            {
                // Unlike SliderDuration this has no lower bound, so a Position of 90 seconds reads
                // as 90000.
                return _Position.TotalMilliseconds;
            }
            set
            {
                // For example, 45000 becomes 00:00:45. A value outside the TimeSpan range or NaN
                // makes FromMilliseconds throw, and the catch resets the position to zero. Both
                // names are notified, so TimeSpan bindings follow the slider.
                try
                {
                    _Position = TimeSpan.FromMilliseconds(value);

                }
                catch
                {
                    _Position = TimeSpan.Zero;
                }
                SetPropertyChanged(nameof(Position));
                SetPropertyChanged(nameof(SliderPosition));
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// The video plays full screen: while it shows, its page has no navigation bar.
        /// </summary>
        public void SetBaseStatusBarHidden(bool isHidden)
        {
            // Only the last page on the main page's navigation stack is checked. When its
            // BindingContext is not this instance, the call does nothing; otherwise isHidden true
            // hides the bar and false shows it.
            var page = App.Current.MainPage.Navigation.NavigationStack.LastOrDefault();
            if (page != null && page.BindingContext == this)
                NavigationPage.SetHasNavigationBar(page, !isHidden);
        }
        #endregion

        #region Commands
        public ICommand FinishVideoCommand { get { return new Command(FinishVideo); } }
        public async void FinishVideo()
        {
            try
            {
                // Lenders and agents always just go back, whatever
                // IsNavigateToPropertyActionsScreen holds. Any exception raised while navigating
                // is swallowed, so the user stays on the player.
                if (App.UserType == Helpers.Keys.userTypeLender || App.UserType == Helpers.Keys.userTypeAgent)
                {
                    BackCommand.Execute(null);
                }
                else
                {
                    if (IsNavigateToPropertyActionsScreen)
                    {
                        var Count = App.Current.MainPage.Navigation.NavigationStack.Count;
                        if (Count > 1)
                        {
                            // Count - 2 is the page under the player. If that is
                            // PropertyActionsScreen, going back lands there. Otherwise the player
                            // is popped without animation and the screen is opened; for example,
                            // with a stack of Home then the player, Count is 2, index 0 is Home,
                            // so the player is popped and the screen opened.
                            if (App.Current.MainPage.Navigation.NavigationStack[Count - 2].GetType().Name == "PropertyActionsScreen")
                            {
                                BackCommand.Execute(null);
                            }
                            else
                            {
                                await App.Current.MainPage.Navigation.PopAsync(false);
                                Open_PropertyActionsScreen(toursModel);
                            }
                        }
                        else
                        {
                            // With the player alone on the stack there is no page beneath it to
                            // check, so it is popped and PropertyActionsScreen is opened for
                            // toursModel.
                            await App.Current.MainPage.Navigation.PopAsync(false);
                            Open_PropertyActionsScreen(toursModel);
                        }
                    }
                    else
                    {
                        BackCommand.Execute(null);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
