/*
 * Code-behind for a tour-entry form page. The constructor sets the focus order of the entries and
 * pickers, strips trailing dots from the baths entry, and hooks the address-autocomplete popup so
 * a chosen address fills the entries and the AddToursViewModel used as BindingContext. OnAppearing
 * reads that view model's ScreenTitle to decide whether the delete section shows and which title
 * to keep. BindingContext must already hold an AddToursViewModel before the page appears.
 */
using System;
using RenmeTo.CustomControls;
using RenmeTo.Helpers;
using RenmeTo.Popups;
using RenmeTo.ViewModels.Agent;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Agent.AddTours
{
	public partial class AddToursNextScreen : AddToursNextScreenXaml
	{
		#region Constructor

		public AddToursNextScreen()
		{
			InitializeComponent();

			// Each NextView names the control that follows; the chain resumes at
			// txtAddressOptional and ends at txtPrice.
			PropertyTypePicker.NextView = TourStatusPicker;
			TourStatusPicker.NextView = txtHouseOfficeNo;
			txtHouseOfficeNo.NextView = txtStreetName;
			txtStreetName.NextView = txtAddress;
			txtAddressOptional.NextView = txtState;
			txtState.NextView = txtZipCode;
			txtZipCode.NextView = txtMLS;
			txtMLS.NextView = txtBed;
			txtBed.NextView = txtBaths;
			txtBaths.NextView = txtPrice;

			txtBaths.Unfocused += (sender, e) =>
			{
				var entry = sender as CustomControls.CustomEntry;
				// TrimEnd removes every trailing dot, so "2." and "2.." both become "2".
				if (!string.IsNullOrEmpty(entry.Text) && entry.Text.EndsWith("."))
				{
					entry.Text = entry.Text.TrimEnd('.');
				}
			};

			AutoCompleteLocationPopup.SelectAddressEvent = (sender, selectedAddress) =>
			{
				try
				{
					// Only non-empty address parts overwrite fields, but coordinates are always
					// copied, written with invariant culture so 12.5 never becomes 12,5.
					if (selectedAddress != null)
					{
						if (!string.IsNullOrEmpty(selectedAddress.Address))
						{
							txtAddress.Text = selectedAddress.Address;
							(BindingContext as AddToursViewModel).TourAddress = selectedAddress.Address;
						}
						if (!string.IsNullOrEmpty(selectedAddress.City))
						{
							(BindingContext as AddToursViewModel).TourCity = selectedAddress.City;
						}
						if (!string.IsNullOrEmpty(selectedAddress.State))
						{
							txtState.Text = selectedAddress.State;
							txtState.OnNext();
						}
						if (!string.IsNullOrEmpty(selectedAddress.ZipCode))
						{
							txtZipCode.Text = selectedAddress.ZipCode;
							txtZipCode.OnNext();
						}
						(BindingContext as AddToursViewModel).Latitude = selectedAddress.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
						(BindingContext as AddToursViewModel).Longitude = selectedAddress.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
					}
				}
				catch (Exception ex)
				{ }
			};
		}

		async void SetupLocationPopup()
		{
		}

		#endregion



		#region Private Events
		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Device.OnPlatform takes the iOS, Android and Windows Phone margins in that order.
			txtAddress.Margin = Device.OnPlatform(new Thickness(15, 10, 0, 10), new Thickness(10, 10, 0, 10), new Thickness(0));
			// Titles compare case-insensitively; the add and add-media titles both hide delete and
			// become the add title, while any other title is treated as editing.
			if ((BindingContext as AddToursViewModel).ScreenTitle.ToLower() == Keys.titleAddTours.ToLower())
			{
				DeleteTourSection.IsVisible = false;
				(BindingContext as AddToursViewModel).ScreenTitle = Keys.titleAddTours;
			}
			else if ((BindingContext as AddToursViewModel).ScreenTitle.ToLower() == Keys.titleAddTourMedia.ToLower())
			{
				DeleteTourSection.IsVisible = false;
				(BindingContext as AddToursViewModel).ScreenTitle = Keys.titleAddTours;
			}
			else
			{
				DeleteTourSection.IsVisible = true;
				(BindingContext as AddToursViewModel).ScreenTitle = Keys.titleEditTours;
			}
		}

		void PropertyTypePicker_Click(object sender, EventArgs e)
		{
			try
			{
				var picker = PropertyTypePicker;
				// The focus call is queued on the main thread rather than run inside the click
				// handler.
				Device.BeginInvokeOnMainThread(() => picker.Focus());
			}
			catch (Exception ex)
			{ }
		}

		void TourStatusPicker_Click(object sender, EventArgs e)
		{
			try
			{
				var picker = TourStatusPicker;
				Device.BeginInvokeOnMainThread(() => picker.Focus());
			}
			catch (Exception ex)
			{ }
		}
		#endregion
	}
}
