/*
 * Hides the links panel when a user id is stored, and while the page is shown moves the carousel
 * forward every five seconds, wrapping to the first image; the timer is built on the first
 * appearance and reused afterwards.
 */
using System;
using RenmeTo.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Home
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HomeScreen : HomeScreenXaml
	{
		CustomTimer timer;
		public HomeScreen()
		{
			InitializeComponent();
			if (Settings.UserId != string.Empty)
			{
				LinksView.IsVisible = false;
				return;
			}
			LinksView.IsVisible = true;
		}
		protected override void OnAppearing()
		{
			base.OnAppearing();
			App.IsFooterNavigationbarActive = true;
			if (timer == null)
			{
				timer = new CustomTimer(TimeSpan.FromSeconds(5), () =>
				{
					var position = CarouselView.Position;
					position++;
					// With three images, position 2 becomes 3, equals the count, and wraps back to
					// 0.
					if (position == ((ViewModels.Home.HomeViewModel)BindingContext).CarouselImageList?.Count)
					{
						position = 0;
					}

					CarouselView.Position = position;
				});
			}
			timer.Start();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			timer.Stop();
		}
	}
}
