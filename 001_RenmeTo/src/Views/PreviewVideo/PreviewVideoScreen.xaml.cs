/*
 * Full-screen video preview page that turns on the app's landscape flag while visible. Appearing
 * sets the flag, hides the status bar and, on Android only, unlocks orientation; disappearing
 * clears the flag, shows the status bar and calls LockOrientation. The close button stops the
 * player, calls LockOrientation and hands off to the view model's FinishVideo.
 */
using System;
using RenmeTo.CustomControls;
using RenmeTo.Helpers;
using RenmeTo.Popup;
using RenmeTo.Views.BaseViews;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.PreviewVideo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PreviewVideoScreen : PreviewVideoScreenXaml
	{
		#region Event Handlers

		void PreviewVideoClose_Clicked(object sender, System.EventArgs e)
		{
			try
			{
				App.IsBackFromVideoView = true;
				videoView.PlayerAction = VideoState.STOP;
				App.IsAllowLandscapeMode = false;
				DependencyService.Get<IOrientation>().LockOrientation(false);
				GC.Collect();

				// IsBackFromVideoView stays true only while the player stops and orientation
				// resets, and is cleared before FinishVideo runs.
				App.IsBackFromVideoView = false;
				((PreviewVideoPopupViewModel)BindingContext).FinishVideo();
			}
			catch (Exception ex)
			{
			}
		}

		#endregion

		#region Methods

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			
			App.IsAllowLandscapeMode = false;
			((PreviewVideoPopupViewModel)BindingContext).SetBaseStatusBarHidden(false);
			DependencyService.Get<IOrientation>().LockOrientation(false);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			
			App.IsAllowLandscapeMode = true;
			((PreviewVideoPopupViewModel)BindingContext).SetBaseStatusBarHidden(true);

			// Other platforms receive only the landscape flag here.
			if (Device.RuntimePlatform == Device.Android)
			{
				DependencyService.Get<IOrientation>().UnlockOrientation();
			}
		}

		#endregion

		#region Constructors

		public PreviewVideoScreen()
		{
			InitializeComponent();
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			// Both requested and content sizes follow the allocation, so the player fills the
			// whole page after each rotation.
			videoView.HeightRequest = height;
			videoView.ContentHeight = height;
			videoView.WidthRequest = width;
			videoView.ContentWidth = width;
		}

		#endregion
	}
}
