/*
 * Refreshes the favourite-tours list whenever the static event is raised with a non-empty string.
 * It fetches the user's favourites with mode 2, stars each tour and rebinds the list view. The
 * list is cleared when the call reports failure or returns no records.
 */
using RenmeTo.Helpers;
using RenmeTo.ViewModels.MyFavorites;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenmeTo.Services.Tours;

namespace RenmeTo.Views.MyFavorites
{
	public partial class MyFavoritesScreen : MyFavoritesScreenXaml
	{
		#region Variable Declaration.
		/// <summary>
		/// Static, so it can be raised without a screen reference, and each constructed screen adds
		/// its own handler.
		/// </summary>
		public static EventHandler<string> FavoriteToursListViewChangedEvent;
		public ObservableCollection<ToursModel> TempFavoriteToursList { get; set; }
		#endregion
		#region Constructor And Event Subscribe
		public MyFavoritesScreen()
		{
			InitializeComponent();
			FavoriteToursListViewChangedEvent += async (s, e) =>
			 {
				 try
				 {
					 var viewModel = (MyFavoritesViewModel)BindingContext;
					 // Keeps the view model's list when the string is empty or the result is null.
					 TempFavoriteToursList = viewModel.FavoriteToursList;
					 if (!string.IsNullOrEmpty(e))
					 {
						 var result = await TourServices.FavouriteToursService(new FavoriteTourInputModel()
						 {
							 UserID = Settings.UserId,
							 Mode = 2
						 });

						 if (result != null) // check result null or not
						 {
							 if (result.Result) // if success true then proceed
							 {
								 if (result.GetRecords && result.Data.Count > 0)
								 {
									 TempFavoriteToursList = result.Data;
									 // All is used only for its side effect, and returning true
									 // makes it visit every tour.
									 TempFavoriteToursList.All((tour) =>
								  {
									  tour.FavoriteImage = "red_star";
									  return true;
								  });
									 // Clearing ItemsSource first makes the list view drop its old
									 // items before binding the new collection.
									 FavoriteToursListView.ItemsSource = null;
									 FavoriteToursListView.ItemsSource = TempFavoriteToursList;
								 }
								 else
									 FavoriteToursListView.ItemsSource = null;
							 }
							 else // else clear the list
								 FavoriteToursListView.ItemsSource = null;
						 }
					 }
				 }
				 catch
				 {
				 }
			 };
		}
		#endregion
	}
}
