/*
 * Builds in code the list cell for one agent tour. The cell is a white card holding a thumbnail,
 * the address, bedroom, bath and price details, share/edit/delete icons and a URL row, with a
 * status badge laid over its top-left corner. Each tappable part gets its recognizer from
 * CreateTourTap, so every tap runs a command on MyToursListView's BindingContext and passes the
 * cell's own tour item as the parameter. Styles, colors and fonts come from FindResource, which
 * checks page resources before application resources, while data bindings resolve against the tour
 * item bound to each cell.
 */
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenmeTo.CustomControls;
using Rg.Plugins.Popup.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using RenmeTo.Helpers;
using FFImageLoading.Forms;

namespace RenmeTo.Views.Agent.MyTours
{
	/// <summary>
	/// MyToursScreen ContentPage.
	/// This Page will be used to display the all the agent tours.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MyToursScreen : MyToursScreenXaml
	{
		/// <summary>
		/// Builds the list cell that shows one agent tour.
		/// </summary>
		private ViewCell CreateMyTourCell()
		{
			// Shared by the line under the address and the top line of the URL section, so both
			// separators always match.
			var separatorColor = Color.FromHex("#C6C7CA");

			// Tour thumbnail with the play overlay
			var featuredImage = new CustomFFImage
			{
				HeightRequest = 70,
				WidthRequest = 70,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			featuredImage.SetBinding(CustomFFImage.ImgSourceProperty, "FeaturedImagePath");
			// Error and loading placeholders use the same file, so a thumbnail that is still
			// loading looks the same as one that failed or has no path.
			featuredImage.SetValue(CustomFFImage.ErrorPlaceholderProperty, ImageSource.FromFile("add_video"));
			featuredImage.SetValue(CustomFFImage.LoadingPlaceholderProperty, ImageSource.FromFile("add_video"));

			var playImage = new Image
			{
				Source = "play",
				HeightRequest = 30,
				WidthRequest = 30,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			// IsURLVisible also controls the share button and the whole URL section, so one flag
			// switches all video-related parts of the cell.
			playImage.SetBinding(VisualElement.IsVisibleProperty, "IsURLVisible");
			// PositionProportional makes 0.5, 0.5 a proportional position while 30 by 30 stays
			// absolute, so in the 70 by 70 layout the icon sits at offset (70 - 30) * 0.5 = 20 on
			// each axis, which centers it.
			AbsoluteLayout.SetLayoutBounds(playImage, new Rectangle(0.5, 0.5, 30, 30));
			AbsoluteLayout.SetLayoutFlags(playImage, AbsoluteLayoutFlags.PositionProportional);

			var thumbnailLayout = new AbsoluteLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 70,
				WidthRequest = 70
			};
			// The recognizer sits on the layout rather than the play icon, so the whole thumbnail
			// is tappable even when the icon is hidden.
			thumbnailLayout.GestureRecognizers.Add(CreateTourTap("BindingContext.PlayMyTourVideo_ClickCommand"));
			thumbnailLayout.Children.Add(featuredImage);
			thumbnailLayout.Children.Add(playImage);

			var imageFrame = new CustomFrame
			{
				Style = (Style)FindResource("ImageCustomFrameStyle"),
				Padding = new Thickness(0),
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Content = thumbnailLayout
			};

			// Address, bed, bath and price
			var addressLabel = new CustomLabel
			{
				Style = (Style)FindResource("ListAddressLabelStyle"),
				LineBreakMode = LineBreakMode.TailTruncation,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				VerticalTextAlignment = TextAlignment.Center
			};
			// The converter upper-cases the bound address, and one line with tail truncation keeps
			// long addresses from growing the cell.
			addressLabel.SetBinding(Label.TextProperty, new Binding("Address", converter: new StringUpperCaseConverter()));
			addressLabel.SetValue(CustomLabel.MaxLinesProperty, 1);

			var addressSeparator = new BoxView
			{
				HeightRequest = 1,
				BackgroundColor = separatorColor,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			// Bedroom takes the auto-sized first column and bath takes the remaining star width in
			// row 0; the price uses row 1.
			var detailsGrid = new Grid
			{
				Padding = new Thickness(0),
				ColumnSpacing = 20,
				RowSpacing = 0,
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Auto },
					new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
				},
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto }
				}
			};
			detailsGrid.Children.Add(CreateTourDetailLabel("Bed", "BEDROOM : {0}", "ListBedBathLabelStyle"), 0, 0);
			detailsGrid.Children.Add(CreateTourDetailLabel("Bath", "BATH : {0}", "ListBedBathLabelStyle"), 1, 0);
			var priceLabel = CreateTourDetailLabel("FormatedPrice", "PRICE : {0}", "ListPriceLabelStyle");
			// The column span must be set before adding so the price can use the full width under
			// both columns.
			Grid.SetColumnSpan(priceLabel, 2);
			detailsGrid.Children.Add(priceLabel, 0, 1);

			var infoLayout = new StackLayout
			{
				Padding = new Thickness(0, 0, 0, 0),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Children = { addressLabel, addressSeparator, detailsGrid }
			};

			// Share, edit and delete actions
			var shareButton = CreateTourActionButton("sharing", "BindingContext.ShareMyTourDetail_ClickCommand");
			// Only the share button depends on IsURLVisible; the edit and delete buttons are
			// always shown.
			shareButton.SetBinding(VisualElement.IsVisibleProperty, "IsURLVisible");

			var actionsLayout = new StackLayout
			{
				Spacing = 0,
				Padding = new Thickness(0, 0, 0, 0),
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Children =
				{
					shareButton,
					CreateTourActionButton("edite", "BindingContext.btnEditTour_ClickCommand"),
					CreateTourActionButton("delete", "BindingContext.btnDeleteTour_ClickCommand")
				}
			};

			var contentLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(0, 0, 0, 0),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Children = { infoLayout, actionsLayout }
			};

			var headerLayout = new StackLayout
			{
				BackgroundColor = Color.White,
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(10, 20, 10, 10),
				Spacing = 10,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Children = { imageFrame, contentLayout }
			};

			// Tour URL row
			var urlTitleLabel = new CustomLabel
			{
				Text = "URL : ",
				TextColor = (Color)FindResource("DarkRedColor"),
				FontSize = 10,
				FontFamily = (string)FindResource("Montserrat-Regular"),
				VerticalTextAlignment = TextAlignment.Center
			};

			var urlLabel = new CustomLabel
			{
				LineBreakMode = LineBreakMode.TailTruncation,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.FillAndExpand,
				FontSize = 10,
				FontFamily = (string)FindResource("Montserrat-Regular"),
				BackgroundColor = (Color)FindResource("WhiteColor")
			};
			urlLabel.SetBinding(Label.TextProperty, "TourVideoPath");
			urlLabel.SetValue(CustomLabel.MaxLinesProperty, 1);
			// With path "." and Keys.Color2 as the source, the text color is the value of
			// Keys.Color2 itself, not a property of the tour item.
			urlLabel.SetBinding(Label.TextColorProperty, new Binding(".", source: Keys.Color2));

			var urlGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = (Color)FindResource("WhiteColor"),
				Padding = new Thickness(10, 0, 0, 0),
				ColumnSpacing = 0,
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Auto },
					new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
				},
				RowDefinitions =
				{
					new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
				}
			};
			urlGrid.Children.Add(urlTitleLabel, 0, 0);
			urlGrid.Children.Add(urlLabel, 1, 0);

			var linkLayout = new StackLayout
			{
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.End,
				Padding = new Thickness(10),
				Children =
				{
					new Image
					{
						HeightRequest = 20,
						WidthRequest = 20,
						Source = "link_box",
						VerticalOptions = LayoutOptions.EndAndExpand,
						HorizontalOptions = LayoutOptions.EndAndExpand
					}
				}
			};

			var urlRow = new StackLayout
			{
				Padding = new Thickness(5, 0, 5, 0),
				Orientation = StackOrientation.Horizontal,
				Spacing = 0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Children = { urlGrid, linkLayout }
			};
			// The recognizer is on the whole row, so tapping the URL text or the link icon runs
			// the same copy command with the tour as the parameter.
			urlRow.GestureRecognizers.Add(CreateTourTap("BindingContext.btnCopyTextToClipboard_ClickCommand"));

			var urlSection = new StackLayout
			{
				BackgroundColor = Color.White,
				Padding = new Thickness(0),
				Spacing = 0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Children =
				{
					new BoxView
					{
						BackgroundColor = separatorColor,
						HorizontalOptions = LayoutOptions.FillAndExpand,
						HeightRequest = 1
					},
					urlRow
				}
			};
			// Hides the top separator together with the URL row, so no stray line is left when
			// there is no URL.
			urlSection.SetBinding(VisualElement.IsVisibleProperty, "IsURLVisible");

			// Card
			var cardLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
				Children = { headerLayout, urlSection }
			};

			var cardFrame = new CustomFrame
			{
				Style = (Style)FindResource("ListCustomFrameStyle"),
				Padding = new Thickness(0),
				Content = cardLayout
			};

			// The top padding of 10 moves the card down so the badge, placed at y 0 with height
			// 20, overlaps the card's top edge by half.
			var cardContainer = new StackLayout
			{
				Padding = new Thickness(0, 10, 0, 0),
				Spacing = 0,
				Children = { cardFrame }
			};
			// With AbsoluteLayoutFlags.All, bounds 0, 0, 1, 1 mean the container fills the root
			// layout at any cell size.
			AbsoluteLayout.SetLayoutBounds(cardContainer, new Rectangle(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(cardContainer, AbsoluteLayoutFlags.All);

			// Status badge
			var statusLabel = new Label
			{
				Style = (Style)FindResource("ButtonWhiteLabelStyle"),
				FontSize = 10
			};
			statusLabel.SetBinding(Label.TextProperty, new Binding("Status", converter: new StringUpperCaseConverter()));
			statusLabel.SetBinding(VisualElement.BackgroundColorProperty, "StatusColor");

			var statusFrame = new CustomFrame
			{
				Padding = new Thickness(0),
				HeightRequest = 20,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Content = statusLabel
			};
			// The radius is half the 20 height requested here and used in the layout bounds below.
			statusFrame.SetValue(CustomFrame.RadiusProperty, 10d);
			// No flags, so all four values are absolute: x 10 lines the badge up with the header's
			// left padding of 10, and its size is 70 by 20.
			AbsoluteLayout.SetLayoutBounds(statusFrame, new Rectangle(10, 0, 70, 20));
			AbsoluteLayout.SetLayoutFlags(statusFrame, AbsoluteLayoutFlags.None);

			var rootLayout = new AbsoluteLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(0, 0, 0, 20)
			};
			// The badge is added after the card so it is drawn on top of the card.
			rootLayout.Children.Add(cardContainer);
			rootLayout.Children.Add(statusFrame);

			return new ViewCell { View = rootLayout };
		}

		/// <summary>
		/// Tap recognizer bound to a command of the list's binding context, with the tour as parameter.
		/// </summary>
		private TapGestureRecognizer CreateTourTap(string commandPath)
		{
			var tap = new TapGestureRecognizer();
			// The cell's own BindingContext is the tour item, so the command is resolved through
			// the list view's BindingContext by using the list view as the binding source.
			tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: MyToursListView));
			// Path "." with no source binds the parameter to the tapped element's own
			// BindingContext, which is the tour item the cell inherits.
			tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
			return tap;
		}

		/// <summary>
		/// A 20 by 20 icon with padding of 5 on each side gives a tap area of about 30 by 30.
		/// </summary>
		private ContentView CreateTourActionButton(string imageName, string commandPath)
		{
			var button = new ContentView
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Padding = new Thickness(5),
				Content = new Image
				{
					Source = imageName,
					HeightRequest = 20,
					WidthRequest = 20
				}
			};
			button.GestureRecognizers.Add(CreateTourTap(commandPath));
			return button;
		}

		private Label CreateTourDetailLabel(string path, string stringFormat, string styleKey)
		{
			var label = new Label
			{
				Style = (Style)FindResource(styleKey),
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			// The format is applied to the bound value, so Bed = 3 with "BEDROOM : {0}" shows
			// "BEDROOM : 3".
			label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
			return label;
		}

		/// <summary>
		/// Looks in page resources first, so a page entry overrides an application entry with the
		/// same key. Returns null when neither holds the key. Callers that cast to Style then get
		/// null, but a cast to Color throws because unboxing null to a struct fails.
		/// </summary>
		private object FindResource(string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue(key, out value))
				return value;
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}
	}
}
