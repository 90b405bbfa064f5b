/*
 * Holds a video player's settings as bindable properties so that a page or view model can bind to
 * them. None of the properties has a propertyChanged callback and the class has no methods. Each
 * setting is therefore only stored and announced through PropertyChanged, for whatever reads it.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace RenmeTo.CustomControls
{
    /// <summary>
    /// The video player's place on the page. Nothing plays here: the view holds the video's
    /// address (FileSource), its settings and the state it was last told (PlayerAction).
    /// DoneCommand is what the player runs when the video ends. A ContentView, so the page can
    /// set IsClippedToBounds on it.
    /// </summary>
    public class MyVideoPlayer : ContentView
    {
        /// <summary>
        /// FileSource starts as null until a page or binding sets it.
        /// </summary>
        public static readonly BindableProperty FileSourceProperty =
            BindableProperty.Create(nameof(FileSource), typeof(string), typeof(MyVideoPlayer), null);

        /// <summary>
        /// PlayerAction starts at STOP, so a fresh player is in the stopped state until it is told
        /// PLAY or PAUSE. Setting the value it already holds raises no PropertyChanged, so the same
        /// state given twice is announced only once.
        /// </summary>
        public static readonly BindableProperty PlayerActionProperty =
            BindableProperty.Create(nameof(PlayerAction), typeof(VideoState), typeof(MyVideoPlayer), VideoState.STOP);

        /// <summary>
        /// DoneCommand starts as null and may be left unbound.
        /// </summary>
        public static readonly BindableProperty DoneCommandProperty =
            BindableProperty.Create(nameof(DoneCommand), typeof(ICommand), typeof(MyVideoPlayer), null);

        /// <summary>
        /// Every bool switch here starts false, so autoplay, fit-to-window, the video controller,
        /// hiding the action bar and full screen are all off unless they are set.
        /// </summary>
        public static readonly BindableProperty AutoPlayProperty =
            BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(MyVideoPlayer), false);

        public static readonly BindableProperty FitInWindowProperty =
            BindableProperty.Create(nameof(FitInWindow), typeof(bool), typeof(MyVideoPlayer), false);

        public static readonly BindableProperty AddVideoControllerProperty =
            BindableProperty.Create(nameof(AddVideoController), typeof(bool), typeof(MyVideoPlayer), false);

        public static readonly BindableProperty ActionBarHideProperty =
            BindableProperty.Create(nameof(ActionBarHide), typeof(bool), typeof(MyVideoPlayer), false);

        public static readonly BindableProperty FullScreenProperty =
            BindableProperty.Create(nameof(FullScreen), typeof(bool), typeof(MyVideoPlayer), false);

        /// <summary>
        /// ContentWidth and ContentHeight both start at 0 and keep that value until something sets
        /// them.
        /// </summary>
        public static readonly BindableProperty ContentWidthProperty =
            BindableProperty.Create(nameof(ContentWidth), typeof(double), typeof(MyVideoPlayer), 0d);

        public static readonly BindableProperty ContentHeightProperty =
            BindableProperty.Create(nameof(ContentHeight), typeof(double), typeof(MyVideoPlayer), 0d);

        public string FileSource
        {
            get { return (string)GetValue(FileSourceProperty); }
            set { SetValue(FileSourceProperty, value); }
        }

        public VideoState PlayerAction
        {
            // The cast relies on the stored value being a VideoState, which SetValue enforces
            // through the property's declared type.
            get { return (VideoState)GetValue(PlayerActionProperty); }
            set { SetValue(PlayerActionProperty, value); }
        }

        public ICommand DoneCommand
        {
            get { return (ICommand)GetValue(DoneCommandProperty); }
            set { SetValue(DoneCommandProperty, value); }
        }

        public bool AutoPlay
        {
            get { return (bool)GetValue(AutoPlayProperty); }
            set { SetValue(AutoPlayProperty, value); }
        }

        public bool FitInWindow
        {
            get { return (bool)GetValue(FitInWindowProperty); }
            set { SetValue(FitInWindowProperty, value); }
        }

        public bool AddVideoController
        {
            get { return (bool)GetValue(AddVideoControllerProperty); }
            set { SetValue(AddVideoControllerProperty, value); }
        }

        public bool ActionBarHide
        {
            get { return (bool)GetValue(ActionBarHideProperty); }
            set { SetValue(ActionBarHideProperty, value); }
        }

        public bool FullScreen
        {
            get { return (bool)GetValue(FullScreenProperty); }
            set { SetValue(FullScreenProperty, value); }
        }

        /// <summary>
        /// Width the video is drawn at; the page sets it to its own width on every resize.
        /// </summary>
        public double ContentWidth
        {
            get { return (double)GetValue(ContentWidthProperty); }
            set { SetValue(ContentWidthProperty, value); }
        }

        public double ContentHeight
        {
            get { return (double)GetValue(ContentHeightProperty); }
            set { SetValue(ContentHeightProperty, value); }
        }
    }
}
