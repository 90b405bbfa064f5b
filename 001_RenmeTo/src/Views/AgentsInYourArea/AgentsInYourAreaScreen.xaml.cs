/*
 * Builds, in code, a page that shows nearby agents or lenders either on a map or in lists, and
 * binds every visible part to properties and commands of its binding context. The constructor
 * loads the XAML resources first, then assembles the layout tree, then registers the lenders list
 * by name so the XAML row template can reach it. Most switching between map and list, and between
 * agents and lenders, is done by the view model through visibility bindings rather than by code
 * here. On each appearance the page hooks map movement to the view model, which stores the new
 * region and reloads the data.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenmeTo.Helpers;
using System.Linq.Expressions;
using Xamarin.Forms.Maps;
using Plugin.Geolocator.Abstractions;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Plugin.Geolocator;
using RenmeTo.CustomControls;
using RenmeTo.SubViews;
using Plugin.Share;
namespace RenmeTo.Views.AgentsInYourArea
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AgentsInYourAreaScreen : AgentsInYourAreaScreenXaml
	{
		/// <summary>
		/// Despite its name, this holds the MAP/LIST switch and the found-count labels, and sits
		/// above the map and list sections.
		/// </summary>
		private StackLayout VirtualToursTab;
		private CustomMap mapView;
		private StackLayout LodingView;
		/// <summary>
		/// Kept as a field because the agents list's item template is attached after the list is
		/// created, and the field gives later code a handle on it.
		/// </summary>
		private CustomListView AgentsInYourAreaListView;
		/// <summary>
		/// Must be assigned before the constructor registers it by name; until
		/// InitializePageContent runs it is null.
		/// </summary>
		private CustomListView LendersInYourAreaListView;
		private StackLayout LinksView;

		/// <summary>
		/// The XAML part brings the page's resources (the lenders' row template); the view itself
		/// is built in code after it.
		/// </summary>
		public AgentsInYourAreaScreen()
		{
			// Must run before InitializePageContent, which reads the "LoadDataTemplate" entry from
			// the page's Resources with the indexer; without the XAML loaded first that lookup
			// would have no page resource to find.
			InitializeComponent();
			// Runs after InitializeComponent and before the name registration below, so that
			// LendersInYourAreaListView is already created when it is registered.
			InitializePageContent();
			// The lenders' row template in the XAML finds its list by this name.
			((Xamarin.Forms.Internals.INameScope)this).RegisterName(nameof(LendersInYourAreaListView), LendersInYourAreaListView);
		}

		/// <summary>
		/// Casts BindingContext to AgentsInYourAreaViewModel inside the handler, so the cast is
		/// only checked when the map reports a move; a binding context of another type would throw
		/// an InvalidCastException at that point, not here.
		/// </summary>
		protected override void OnAppearing()
		{
			// Called first so the base page finishes its own appearing work before the map handler
			// is installed.
			base.OnAppearing();

			// As on the tours screen: set on every appearance, replacing the previous handler; each
			// map move stores the new region in the view model and reloads the agents or lenders.
			CustomMap.VisibleRegionPositionChangedEvent = (s, e) =>
			{
				((ViewModels.AgentsInYourArea.AgentsInYourAreaViewModel)BindingContext).VisibleRegionPosition = e;
				((ViewModels.AgentsInYourArea.AgentsInYourAreaViewModel)BindingContext).GetUserData();
			};
		}

		/// <summary>
		/// Looks up a resource in the page's own dictionary first and falls back to the
		/// application-wide dictionary, so a key defined in both resolves to the page's value;
		/// callers cast the result, so an entry of the wrong type throws an InvalidCastException.
		/// </summary>
		private object FindResource(string key)
		{
			object value;
			// The null check on Resources lets the lookup go straight to the application
			// dictionary when the page defines no resources of its own.
			if (Resources != null && Resources.TryGetValue(key, out value))
				return value;
			return Xamarin.Forms.Application.Current.Resources[key];
		}

		/// <summary>
		/// Builds the whole view tree top to bottom: two headers, then a body with the tab switch,
		/// the map with its loading overlay, the agents and lenders lists and the two link labels,
		/// and last the footer; the finished tree is only handed to PageContent at the end.
		/// </summary>
		private void InitializePageContent()
		{
			var pageLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
				Padding = new Thickness(0),
				BackgroundColor = (Color)FindResource("EntryBackgroundColor")
			};

			// The plain header shows the menu button on the right; its visibility comes from
			// IsHeaderVisible, so the view model decides which of the two headers appears.
			var header = new HeaderView();
			header.SetBinding(IsVisibleProperty, "IsHeaderVisible");
			header.SetValue(HeaderView.RightImageSourceProperty, ImageSource.FromFile("menu_grey"));
			header.SetBinding(HeaderView.RightCommandProperty, "MenuCommand");
			header.VerticalOptions = LayoutOptions.Start;
			header.HorizontalOptions = LayoutOptions.FillAndExpand;
			header.SetBinding(HeaderView.HeaderTextProperty, "ScreenTitle");
			pageLayout.Children.Add(header);

			// The second header adds a back button on the left and is shown through
			// IsHeaderWithBackVisible; both headers share ScreenTitle and MenuCommand, so only the
			// left button differs.
			var headerWithBack = new HeaderView();
			headerWithBack.SetBinding(IsVisibleProperty, "IsHeaderWithBackVisible");
			headerWithBack.SetValue(HeaderView.LeftImageSourceProperty, ImageSource.FromFile("back"));
			headerWithBack.SetBinding(HeaderView.LeftCommandProperty, "BackCommand");
			headerWithBack.SetValue(HeaderView.RightImageSourceProperty, ImageSource.FromFile("menu_grey"));
			headerWithBack.SetBinding(HeaderView.RightCommandProperty, "MenuCommand");
			headerWithBack.VerticalOptions = LayoutOptions.Start;
			headerWithBack.HorizontalOptions = LayoutOptions.FillAndExpand;
			headerWithBack.SetBinding(HeaderView.HeaderTextProperty, "ScreenTitle");
			pageLayout.Children.Add(headerWithBack);

			var bodyLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0,
				Padding = new Thickness(0)
			};

			var contentLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(0),
				Spacing = 0
			};

			VirtualToursTab = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start
			};

			var tabContent = new StackLayout
			{
				Spacing = 10,
				Padding = new Thickness(20, 20, 20, 10),
				BackgroundColor = Color.White
			};

			var switchLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(20, 0, 20, 0),
				Spacing = 0
			};

			// The switch frame takes its look from the "SwitchCustomFrameStyle" resource, so
			// FindResource must be able to resolve that key from the page or the application.
			var switchFrame = new CustomFrame
			{
				Style = (Style)FindResource("SwitchCustomFrameStyle"),
				Padding = new Thickness(0)
			};

			// Two star columns of weight 1 split the width evenly between MAP and LIST, and the
			// single 30-unit row fixes the switch height.
			var switchGrid = new Grid
			{
				Padding = new Thickness(0),
				ColumnSpacing = 0
			};
			switchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			switchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			switchGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

			var mapTab = new ContentView { HorizontalOptions = LayoutOptions.FillAndExpand };
			Grid.SetRow(mapTab, 0);
			Grid.SetColumn(mapTab, 0);
			// The tab colours are bound rather than set, so the view model marks the active tab by
			// changing MapButtonBackground and ListButtonBackground.
			mapTab.SetBinding(BackgroundColorProperty, "MapButtonBackground");
			var mapTabTap = new TapGestureRecognizer();
			// Both tabs bind to the same FindAgentsCommand and tell themselves apart only by the
			// parameter string, "map" here and "list" for the other tab; the command receives
			// these literal strings.
			mapTabTap.SetBinding(TapGestureRecognizer.CommandProperty, "FindAgentsCommand");
			mapTabTap.CommandParameter = "map";
			mapTab.GestureRecognizers.Add(mapTabTap);
			var mapTabLabel = new Label
			{
				Text = "MAP",
				Style = (Style)FindResource("SwitchLabelStyle")
			};
			mapTabLabel.SetBinding(Label.TextColorProperty, "MapButtonForeground");
			mapTab.Content = mapTabLabel;
			switchGrid.Children.Add(mapTab);

			var listTab = new ContentView { HorizontalOptions = LayoutOptions.FillAndExpand };
			Grid.SetRow(listTab, 0);
			Grid.SetColumn(listTab, 1);
			listTab.SetBinding(BackgroundColorProperty, "ListButtonBackground");
			var listTabTap = new TapGestureRecognizer();
			listTabTap.SetBinding(TapGestureRecognizer.CommandProperty, "FindAgentsCommand");
			listTabTap.CommandParameter = "list";
			listTab.GestureRecognizers.Add(listTabTap);
			var listTabLabel = new Label
			{
				Text = "LIST",
				Style = (Style)FindResource("SwitchLabelStyle")
			};
			listTabLabel.SetBinding(Label.TextColorProperty, "ListButtonForeground");
			listTab.Content = listTabLabel;
			switchGrid.Children.Add(listTab);

			switchFrame.Content = switchGrid;
			switchLayout.Children.Add(switchFrame);
			tabContent.Children.Add(switchLayout);

			var agentsFoundLabel = new Label();
			agentsFoundLabel.SetBinding(IsVisibleProperty, "IsAgentsInAreaListVisible");
			// The string format puts the count in front of the fixed text, so a FoundAgents value
			// of 12 shows as "12 AGENTS FOUND".
			agentsFoundLabel.SetBinding(Label.TextProperty, new Binding("FoundAgents", stringFormat: "{0} AGENTS FOUND"));
			// Binding to "." with Keys.Color2 as the source makes the bound value the source
			// object itself, so the colour comes from that key value and not from the binding
			// context.
			agentsFoundLabel.SetBinding(Label.TextColorProperty, new Binding(".", source: Keys.Color2));
			agentsFoundLabel.SetBinding(Label.FontSizeProperty, new Binding(".", source: Keys.FormLabelFontSize));
			agentsFoundLabel.FontFamily = (string)FindResource("Montserrat-Regular");
			agentsFoundLabel.HorizontalOptions = LayoutOptions.Center;
			agentsFoundLabel.VerticalOptions = LayoutOptions.Center;
			agentsFoundLabel.VerticalTextAlignment = TextAlignment.Center;
			agentsFoundLabel.HorizontalTextAlignment = TextAlignment.Center;
			tabContent.Children.Add(agentsFoundLabel);

			var lendersFoundLabel = new Label();
			lendersFoundLabel.SetBinding(IsVisibleProperty, "IsLendersInAreaListVisible");
			// Shown only while IsLendersInAreaListVisible is true; a FoundLenders value of 3
			// renders as "3 LENDERS FOUND".
			lendersFoundLabel.SetBinding(Label.TextProperty, new Binding("FoundLenders", stringFormat: "{0} LENDERS FOUND"));
			lendersFoundLabel.SetBinding(Label.TextColorProperty, new Binding(".", source: Keys.Color2));
			lendersFoundLabel.SetBinding(Label.FontSizeProperty, new Binding(".", source: Keys.FormLabelFontSize));
			lendersFoundLabel.FontFamily = (string)FindResource("Montserrat-Regular");
			lendersFoundLabel.HorizontalOptions = LayoutOptions.Center;
			lendersFoundLabel.VerticalOptions = LayoutOptions.Center;
			lendersFoundLabel.VerticalTextAlignment = TextAlignment.Center;
			lendersFoundLabel.HorizontalTextAlignment = TextAlignment.Center;
			tabContent.Children.Add(lendersFoundLabel);

			VirtualToursTab.Children.Add(tabContent);
			contentLayout.Children.Add(VirtualToursTab);

			// An AbsoluteLayout is used so the loading panel can sit on top of the map rather than
			// beside it.
			var mapLayout = new AbsoluteLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(0)
			};
			mapLayout.SetBinding(IsVisibleProperty, "IsMapViewVisible");

			mapView = new CustomMap();
			mapView.SetBinding(IsVisibleProperty, "IsMapViewVisible");
			mapView.MapType = MapType.Street;
			// Pin click, pin collection, selected pin and search distance are two-way, so changes
			// made on the map side flow back into the view model; Location only flows from the
			// view model to the map.
			mapView.SetBinding(CustomMap.IsPinClickedProperty, "IsPinClicked", BindingMode.TwoWay);
			mapView.SetBinding(CustomMap.CustomPinsProperty, "CustomPinsList", BindingMode.TwoWay);
			mapView.SetBinding(CustomMap.LocationProperty, "Location");
			mapView.SetBinding(CustomMap.SelectedPinIdProperty, "SelectedPinId", BindingMode.TwoWay);
			mapView.SetBinding(CustomMap.DistanceMilesProperty, "SearchDistance", BindingMode.TwoWay);
			mapView.IsShowingUser = true;
			mapView.HorizontalOptions = LayoutOptions.FillAndExpand;
			mapView.VerticalOptions = LayoutOptions.FillAndExpand;
			// Bounds of 0,0,1,1 with all flags proportional make the map fill the whole absolute
			// layout.
			AbsoluteLayout.SetLayoutBounds(mapView, new Rectangle(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(mapView, AbsoluteLayoutFlags.All);
			mapLayout.Children.Add(mapView);

			LodingView = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			// The overlay follows IsRefreshing, so it appears over the map only while the view
			// model reports a load in progress.
			LodingView.SetBinding(IsVisibleProperty, "IsRefreshing");
			// Proportional position 0.5,0.5 with proportional width 1 centres the panel and spans
			// the full width, while AutoSize lets its height follow the indicator and label; being
			// added after the map, it draws on top of it.
			AbsoluteLayout.SetLayoutBounds(LodingView, new Rectangle(0.5, 0.5, 1, AbsoluteLayout.AutoSize));
			AbsoluteLayout.SetLayoutFlags(LodingView, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);

			var loadingContent = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			loadingContent.Children.Add(new ActivityIndicator
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				Color = Color.White,
				IsRunning = true
			});
			loadingContent.Children.Add(new Label
			{
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				Text = "LOADING...",
				TextColor = Color.White,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				FontSize = 12,
				FontAttributes = FontAttributes.Bold
			});
			LodingView.Children.Add(loadingContent);
			mapLayout.Children.Add(LodingView);
			contentLayout.Children.Add(mapLayout);

			var listSection = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			listSection.SetBinding(IsVisibleProperty, "IsListViewVisible");

			var listsLayout = new StackLayout
			{
				Padding = new Thickness(20, 20, 20, 0),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			var agentsLayout = new StackLayout
			{
				Padding = new Thickness(0),
				Spacing = 0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			agentsLayout.SetBinding(IsVisibleProperty, "IsAgentsInAreaListVisible");

			var noAgentsLayout = new StackLayout { Padding = new Thickness(20) };
			// The placeholder and the list below both take their visibility from the same
			// AgentsInYourAreaList collection, through DataSourceConverter here and
			// ListVisibilityHelper on the list, so these two converters decide which of the two is
			// shown.
			noAgentsLayout.SetBinding(IsVisibleProperty, new Binding("AgentsInYourAreaList", converter: new DataSourceConverter()));
			var noAgentsLabel = new Label
			{
				Text = "NO AGENTS FOUND",
				TextColor = Color.White
			};
			noAgentsLabel.SetBinding(Label.FontSizeProperty, new Binding(".", source: Keys.LabelFontSize));
			noAgentsLabel.FontFamily = (string)FindResource("Montserrat-Regular");
			noAgentsLabel.VerticalOptions = LayoutOptions.Center;
			noAgentsLabel.HorizontalOptions = LayoutOptions.Center;
			noAgentsLabel.VerticalTextAlignment = TextAlignment.Center;
			noAgentsLabel.HorizontalTextAlignment = TextAlignment.Center;
			noAgentsLayout.Children.Add(noAgentsLabel);
			agentsLayout.Children.Add(noAgentsLayout);

			AgentsInYourAreaListView = new CustomListView();
			AgentsInYourAreaListView.SetBinding(IsVisibleProperty, new Binding("AgentsInYourAreaList", converter: new ListVisibilityHelper()));
			AgentsInYourAreaListView.BackgroundColor = Color.Transparent;
			AgentsInYourAreaListView.SetValue(CustomListView.HasSeparatorProperty, false);
			AgentsInYourAreaListView.SetValue(CustomListView.IsSelectableProperty, false);
			AgentsInYourAreaListView.HasUnevenRows = true;
			AgentsInYourAreaListView.VerticalOptions = LayoutOptions.FillAndExpand;
			AgentsInYourAreaListView.HorizontalOptions = LayoutOptions.FillAndExpand;
			// ItemsSource is bound two-way, so a collection assigned on the list side is written
			// back to AgentsInYourAreaList.
			AgentsInYourAreaListView.SetBinding(CustomListView.ItemsSourceProperty, "AgentsInYourAreaList", BindingMode.TwoWay);
			// Agent rows come from a template built in code, unlike the lenders list, whose
			// template comes from the XAML resources.
			AgentsInYourAreaListView.ItemTemplate = CreateAgentItemTemplate();
			agentsLayout.Children.Add(AgentsInYourAreaListView);
			listsLayout.Children.Add(agentsLayout);

			var lendersLayout = new StackLayout
			{
				Padding = new Thickness(0),
				Spacing = 0,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			lendersLayout.SetBinding(IsVisibleProperty, "IsLendersInAreaListVisible");

			var noLendersLayout = new StackLayout { Padding = new Thickness(20) };
			// Same pairing as for agents: placeholder and list read LendersInYourAreaList through
			// the two converters.
			noLendersLayout.SetBinding(IsVisibleProperty, new Binding("LendersInYourAreaList", converter: new DataSourceConverter()));
			var noLendersLabel = new Label
			{
				Text = "NO LENDERS FOUND",
				TextColor = Color.White
			};
			noLendersLabel.SetBinding(Label.FontSizeProperty, new Binding(".", source: Keys.LabelFontSize));
			noLendersLabel.FontFamily = (string)FindResource("Montserrat-Regular");
			noLendersLabel.VerticalOptions = LayoutOptions.Center;
			noLendersLabel.HorizontalOptions = LayoutOptions.Center;
			noLendersLabel.VerticalTextAlignment = TextAlignment.Center;
			noLendersLabel.HorizontalTextAlignment = TextAlignment.Center;
			noLendersLayout.Children.Add(noLendersLabel);
			lendersLayout.Children.Add(noLendersLayout);

			LendersInYourAreaListView = new CustomListView();
			LendersInYourAreaListView.SetBinding(IsVisibleProperty, new Binding("LendersInYourAreaList", converter: new ListVisibilityHelper()));
			LendersInYourAreaListView.BackgroundColor = Color.Transparent;
			LendersInYourAreaListView.SetValue(CustomListView.HasSeparatorProperty, false);
			LendersInYourAreaListView.SetValue(CustomListView.IsSelectableProperty, false);
			LendersInYourAreaListView.HasUnevenRows = true;
			LendersInYourAreaListView.VerticalOptions = LayoutOptions.FillAndExpand;
			LendersInYourAreaListView.HorizontalOptions = LayoutOptions.FillAndExpand;
			LendersInYourAreaListView.SetBinding(CustomListView.ItemsSourceProperty, "LendersInYourAreaList", BindingMode.TwoWay);
			// Read with the page's Resources indexer rather than FindResource, so this template
			// has to be defined in the page's own XAML resources; there is no fallback to the
			// application dictionary for it.
			LendersInYourAreaListView.ItemTemplate = (DataTemplate)Resources["LoadDataTemplate"];
			lendersLayout.Children.Add(LendersInYourAreaListView);
			listsLayout.Children.Add(lendersLayout);

			listSection.Children.Add(listsLayout);
			contentLayout.Children.Add(listSection);
			bodyLayout.Children.Add(contentLayout);

			// A fixed 50-unit strip pinned to the bottom of the body, holding the two link labels
			// with a 1-unit gap between them.
			LinksView = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.End,
				Padding = new Thickness(0),
				Spacing = 1,
				HeightRequest = 50
			};

			var manageLabel = new Label();
			// The label text comes from HaveAgentOrLender, so the view model sets the wording for
			// agents or lenders; tapping runs btnManageLenderOrAgent_ClickCommand.
			manageLabel.SetBinding(Label.TextProperty, "HaveAgentOrLender");
			manageLabel.Style = (Style)FindResource("DarkGrayLabelWithGrayBGStyle");
			var manageTap = new TapGestureRecognizer();
			manageTap.SetBinding(TapGestureRecognizer.CommandProperty, "btnManageLenderOrAgent_ClickCommand");
			manageLabel.GestureRecognizers.Add(manageTap);
			LinksView.Children.Add(manageLabel);

			var needLabel = new Label();
			// Same pattern for the second link: its text is NeedAgentOrLender and a tap runs
			// btnNeedLenderOrAgent_ClickCommand.
			needLabel.SetBinding(Label.TextProperty, "NeedAgentOrLender");
			needLabel.Style = (Style)FindResource("WhiteLabelWithDarkGrayBGStyle");
			var needTap = new TapGestureRecognizer();
			needTap.SetBinding(TapGestureRecognizer.CommandProperty, "btnNeedLenderOrAgent_ClickCommand");
			needLabel.GestureRecognizers.Add(needTap);
			LinksView.Children.Add(needLabel);

			bodyLayout.Children.Add(LinksView);
			pageLayout.Children.Add(bodyLayout);

			var footer = new FooterNavigationbar
			{
				VerticalOptions = LayoutOptions.End,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			// The selected page is bound to the Keys.titleAgentsInYourArea value itself rather
			// than to the binding context, so the footer always marks this screen as the current
			// one.
			footer.SetBinding(FooterNavigationbar.SelectedPageProperty, new Binding(".", source: Keys.titleAgentsInYourArea));
			pageLayout.Children.Add(footer);

			// Assigned last, so the fully assembled tree replaces the content in one step.
			PageContent = pageLayout;
		}
	}
}
