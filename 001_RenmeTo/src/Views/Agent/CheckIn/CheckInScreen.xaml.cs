/*
 * Code-behind for the check-in page, where an agent enters addresses and manages a list of
 * schedules. Two tap handlers open an address autocomplete popup. Before opening it, each handler
 * points a static callback at a lambda that copies the chosen address, state, zip and coordinates
 * into the `CheckInViewModel` held in `BindingContext`. The constructor builds the schedule list's
 * row template in code. Each row shows day labels shown or hidden by per-day flags, a from–to time
 * range, and a trash image whose tap runs the page view model's delete command with that row's
 * item.
 */
using System;
using System.Collections.Generic;
using RenmeTo.CustomControls;
using RenmeTo.Helpers;
using RenmeTo.Popups;
using RenmeTo.ViewModels.Agent;
using RenmeTo.ViewModels.BaseViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace RenmeTo.Views.Agent.CheckIn
{
	public partial class CheckInScreen : CheckInScreenXaml
	{
		public CheckInScreen()
		{
			// This must run before the next line, because it creates `SelectedScheduleListView`.
			InitializeComponent();
			// The row template finds its styles and SelectedScheduleListView through this page.
			SelectedScheduleListView.ItemTemplate = new DataTemplate(new mx { parentValues = new object[] { this } }.LoadDataTemplate);
		}

		/// <summary>
		/// The company address is picked in the places popup, which also gives its state, zip
		/// and position.
		/// </summary>
		async void CompanyAddress_Tapped(object sender, EventArgs e)
		{
			// `SelectAddressEvent` is static and shared by every popup, so it is reassigned on
			// each tap; otherwise a selection could still write to the check-in fields set by an
			// earlier tap.
			AutoCompleteLocationPopup.SelectAddressEvent = (s, selectedAddress) =>
			{
				var viewModel = (CheckInViewModel)BindingContext;
				viewModel.Address = selectedAddress.Address;
				viewModel.State = selectedAddress.State;
				viewModel.Zip = selectedAddress.ZipCode;
				// Invariant culture keeps a dot as the decimal separator whatever the device
				// locale, so a latitude of 40.7128 is stored as "40.7128", never "40,7128".
				viewModel.Latitude = selectedAddress.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
				viewModel.Longitude = selectedAddress.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
			};
			var ctrl = new AutoCompleteLocationPopup();
			// Focus is requested only after the awaited show call returns.
			await BaseViewModel.ShowPopup(ctrl, false, true);
			ctrl.setFocus();
		}

		/// <summary>
		/// The check-in address is picked the same way as the company address.
		/// </summary>
		async void CheckInAddress_Tapped(object sender, EventArgs e)
		{
			// The same static callback, now aimed at the check-in fields instead of the company
			// fields.
			AutoCompleteLocationPopup.SelectAddressEvent = (s, selectedAddress) =>
			{
				var viewModel = (CheckInViewModel)BindingContext;
				viewModel.CheckInAddress = selectedAddress.Address;
				viewModel.CheckInState = selectedAddress.State;
				viewModel.CheckInZip = selectedAddress.ZipCode;
				viewModel.CheckInLatitude = selectedAddress.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
				viewModel.CheckInLongitude = selectedAddress.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
			};
			var ctrl = new AutoCompleteLocationPopup();
			await BaseViewModel.ShowPopup(ctrl, false, true);
			ctrl.setFocus();
		}

		private sealed partial class mx
		{
			/// <summary>
			/// The elements the template's resources and names are looked up in, nearest first.
			/// </summary>
			internal object[] parentValues;

			/// <summary>
			/// Called by the DataTemplate for each row. It builds a new cell and one name scope
			/// shared by the day labels, the trash image, its tap recognizer and the root layout,
			/// so the names are registered in that row's own scope.
			/// </summary>
			internal object LoadDataTemplate()
			{
				ViewCell viewCell = new ViewCell();
				NameScope nameScope = new NameScope();
				NameScope.SetNameScope(viewCell, nameScope);

				Label daysLabel = this.CreateBoldLabel(LayoutOptions.Start);
				daysLabel.Text = "DAYS :  ";

				StackLayout dayLabels = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				// Each day label's `IsVisible` is bound to a flag on the row item. A schedule with
				// only `lblMonEnabled` and `lblFriEnabled` true shows just "Mon" and "Fri".
				dayLabels.Children.Add(this.CreateDayLabel(nameScope, "lblMo", "Mon", "lblMonEnabled"));
				dayLabels.Children.Add(this.CreateDayLabel(nameScope, "lblTu", "Tue", "lblTuEnabled"));
				dayLabels.Children.Add(this.CreateDayLabel(nameScope, "lblWe", "Wed", "lblWedEnabled"));
				dayLabels.Children.Add(this.CreateDayLabel(nameScope, "lblTh", "Thu", "lblThuEnabled"));
				dayLabels.Children.Add(this.CreateDayLabel(nameScope, "lblFr", "Fri", "lblFriEnabled"));
				dayLabels.Children.Add(this.CreateDayLabel(nameScope, "lblSat", "Sat", "lblSatEnabled"));
				dayLabels.Children.Add(this.CreateDayLabel(nameScope, "lblSun", "Sun", "lblSunEnabled"));

				Image deleteImage = new Image
				{
					Source = ImageSource.FromFile("trash"),
					HorizontalOptions = LayoutOptions.EndAndExpand,
					VerticalOptions = LayoutOptions.Center
				};
				RegisterName(nameScope, "deleteschedule", deleteImage);
				TapGestureRecognizer deleteTap = new TapGestureRecognizer();
				NameScope.SetNameScope(deleteTap, nameScope);
				// The delete command lives on the page's view model, not on the row item. So the
				// binding's source is the list view found by name, and the path goes through its
				// `BindingContext`. `FindElementByName` throws if no element named
				// `SelectedScheduleListView` is found.
				deleteTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.DeleteSchedule_ClickCommand", source: this.FindElementByName("SelectedScheduleListView")));
				// Path "." passes the row's own item as the parameter, which tells the command
				// which schedule to delete.
				deleteTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				deleteImage.GestureRecognizers.Add(deleteTap);

				StackLayout headerRow = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.Fill,
					VerticalOptions = LayoutOptions.Fill,
					Spacing = 0.0,
					Padding = new Thickness(0.0),
					BackgroundColor = Color.White
				};
				headerRow.Children.Add(daysLabel);
				headerRow.Children.Add(dayLabels);
				headerRow.Children.Add(deleteImage);

				// One auto-sized row with three auto-sized columns: from time, dash, to time.
				Grid timeGrid = new Grid
				{
					HorizontalOptions = LayoutOptions.Fill,
					VerticalOptions = LayoutOptions.Fill,
					Padding = new Thickness(2.0, 0.0, 0.0, 0.0)
				};
				timeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
				timeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
				timeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
				timeGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

				Label fromTimeLabel = this.CreateBoldLabel(LayoutOptions.End);
				fromTimeLabel.SetBinding(Label.TextProperty, "DisplayFromTime");
				timeGrid.Children.Add(fromTimeLabel, 0, 0);

				Label separatorLabel = this.CreateBoldLabel(LayoutOptions.End);
				separatorLabel.Text = "-";
				timeGrid.Children.Add(separatorLabel, 1, 0);

				Label toTimeLabel = this.CreateBoldLabel(LayoutOptions.End);
				toTimeLabel.SetBinding(Label.TextProperty, "DisplayToTime");
				timeGrid.Children.Add(toTimeLabel, 2, 0);

				StackLayout contentLayout = new StackLayout
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Padding = new Thickness(20.0),
					BackgroundColor = Color.White
				};
				contentLayout.Children.Add(headerRow);
				contentLayout.Children.Add(timeGrid);

				CustomFrame customFrame = new CustomFrame();
				// `FindResource` throws `KeyNotFoundException` when neither the page nor the
				// application defines this key.
				customFrame.Style = (Style)this.FindResource("CheckInListCustomFrameStyle");
				customFrame.Padding = new Thickness(0.0);
				customFrame.Content = contentLayout;

				StackLayout rootLayout = new StackLayout
				{
					Padding = new Thickness(20.0, 20.0, 20.0, 10.0),
					HorizontalOptions = LayoutOptions.Fill,
					VerticalOptions = LayoutOptions.Fill,
					BackgroundColor = Color.White
				};
				NameScope.SetNameScope(rootLayout, nameScope);
				rootLayout.Children.Add(customFrame);

				// The root layout carries the row's name scope and becomes the cell's content.
				viewCell.View = rootLayout;
				return viewCell;
			}

			private Label CreateBoldLabel(LayoutOptions horizontalOptions)
			{
				Label label = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = horizontalOptions,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalTextAlignment = TextAlignment.Center,
					FontAttributes = FontAttributes.Bold,
					FontFamily = (string)this.FindResource("Montserrat-Regular")
				};
				// With path "." and `Keys.Color2` as its source, the binding gives that value
				// itself as the text color; the font size below is set the same way.
				label.SetBinding(Label.TextColorProperty, new Binding(".", source: Keys.Color2));
				label.SetBinding(Label.FontSizeProperty, new Binding(".", source: Keys.LabelFontSize));
				return label;
			}

			private Label CreateDayLabel(NameScope nameScope, string name, string text, string visibilityPath)
			{
				Label label = new Label
				{
					Text = text,
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = 15.0,
					FontFamily = (string)this.FindResource("Montserrat-Regular")
				};
				label.SetBinding(Label.TextColorProperty, new Binding(".", source: Keys.Color2));
				// `visibilityPath` is read from the row item, the cell's binding context.
				label.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
				RegisterName(nameScope, name, label);
				return label;
			}

			/// <summary>
			/// Puts the element in the row's scope and registers its name there. `StyleId` is set
			/// to the name only when it is still null, so a `StyleId` that is already set is kept.
			/// </summary>
			private static void RegisterName(NameScope nameScope, string name, Element element)
			{
				NameScope.SetNameScope(element, nameScope);
				((INameScope)nameScope).RegisterName(name, element);
				if (element.StyleId == null)
				{
					element.StyleId = name;
				}
			}

			/// <summary>
			/// Checks the `Resources` of each entry in `parentValues`, in order, skipping entries
			/// that are not `VisualElement`, and then `Application.Current.Resources`. The first
			/// match wins, so a page resource hides an application resource with the same key.
			/// </summary>
			private object FindResource(string key)
			{
				foreach (object parent in this.parentValues)
				{
					VisualElement element = parent as VisualElement;
					object value;
					if (element != null && element.Resources != null && element.Resources.TryGetValue(key, out value))
					{
						return value;
					}
				}
				object applicationValue;
				if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out applicationValue))
				{
					return applicationValue;
				}
				throw new KeyNotFoundException(string.Format("StaticResource not found for key {0}", key));
			}

			/// <summary>
			/// Searches the name scope attached to each entry in `parentValues`, skipping entries
			/// that are not bindable or have no scope, and returns the first non-null match. Here
			/// the only entry is the page, so names resolve in the page's XAML scope, not in the
			/// row's scope.
			/// </summary>
			private object FindElementByName(string name)
			{
				foreach (object parent in this.parentValues)
				{
					BindableObject bindable = parent as BindableObject;
					if (bindable == null)
					{
						continue;
					}
					INameScope scope = NameScope.GetNameScope(bindable);
					if (scope == null)
					{
						continue;
					}
					object value = scope.FindByName(name);
					if (value != null)
					{
						return value;
					}
				}
				throw new KeyNotFoundException(string.Format("Can not find the object referenced by `{0}`", name));
			}
		}
	}
}
