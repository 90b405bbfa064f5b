/*
 * Builds the whole virtual tours page in code and assigns it to PageContent. The page has a
 * header, a map/list/satellite switch, a map with result-count and loading overlays, a tour list
 * with an empty-state message, a price and property-type filter panel, a find-an-agent bar,
 * agent/lender links, three footer bars and a tutorial overlay. Nearly every visibility flag,
 * colour, value and command is bound by path name to the page's binding context, so that object
 * must expose those names. The static helpers build the repeated switch and filter cells and place
 * them by grid row and column.
 */
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;
using System.Linq;
using Plugin.Geolocator.Abstractions;
using RenmeTo.Helpers;
using RenmeTo.CustomControls;
using RenmeTo.SubViews;

namespace RenmeTo.Views.VirtualTours
{
	/// <summary>
	/// Virtual tours screen xaml.
	/// </summary>
    public partial class VirtualToursScreen : VirtualToursScreenXaml
    {
        /// <summary>
        /// Assigned only inside InitializeComponent, so each is null until that method has run.
        /// </summary>
        private StackLayout VirtualToursTab;
        private Label btnRefineSearch;
        private CustomMap mapView;
        private StackLayout SearchResultView;
        private StackLayout LodingView;
        private CustomListView VirtualToursListView;
        private BindablePicker PropertyTypePicker;
        private StackLayout btnFindAnAgent;
        private Grid LinksView;
        private FooterNavigationbar UserTab;
        private LenderFooterNavigationbar LenderTab;
        private AgentFooterNavigationbar AgentTab;

        /// <summary>
        /// Order of adds matters: tutorialView goes into the same rootGrid cell after pageStack, so
        /// it draws on top and takes taps while IsUserTutorialVisible is true.
        /// </summary>
        private void InitializeComponent()
        {
            var rootGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = (Color)FindResource("EntryBackgroundColor")
            };

            var pageStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = new Thickness(0)
            };
            Grid.SetRow(pageStack, 0);
            Grid.SetColumn(pageStack, 0);

            var header = new HeaderView
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            header.SetValue(HeaderView.RightImageSourceProperty, ImageSource.FromFile("menu_grey"));
            header.SetBinding(HeaderView.RightCommandProperty, "MenuCommand");
            header.SetValue(HeaderView.LeftImageSourceProperty, ImageSource.FromFile("back"));
            header.SetBinding(HeaderView.LeftCommandProperty, "BackCommand");
            header.SetBinding(HeaderView.HeaderTextProperty, "ScreenTitle");
            pageStack.Children.Add(header);

            var contentStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 0)
            };

            VirtualToursTab = new StackLayout
            {
                Padding = new Thickness(0),
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            AbsoluteLayout.SetLayoutBounds(VirtualToursTab, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(VirtualToursTab, AbsoluteLayoutFlags.All);

            var switchPanel = new StackLayout
            {
                Spacing = 15,
                Padding = new Thickness(20, 15, 20, 15),
                BackgroundColor = Color.White
            };

            var switchRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0),
                Spacing = 0
            };

            var switchFrame = new CustomFrame
            {
                Style = (Style)FindResource("SwitchCustomFrameStyle"),
                Padding = new Thickness(0)
            };

            var switchGrid = new Grid
            {
                Padding = new Thickness(0),
                ColumnSpacing = 0
            };
            switchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            switchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
            switchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            switchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
            switchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            switchGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

            switchGrid.Children.Add(CreateSwitchButton(0, "MapButtonBackground", "map", "MAP", "MapButtonForeground"));
            switchGrid.Children.Add(CreateSwitchDivider(1));
            switchGrid.Children.Add(CreateSwitchButton(2, "ListButtonBackground", "list", "LIST", "ListButtonForeground"));
            switchGrid.Children.Add(CreateSwitchDivider(3));
            switchGrid.Children.Add(CreateSwitchButton(4, "SatelliteButtonBackground", "satellite", "SATELLITE", "SatelliteButtonForeground"));

            switchFrame.Content = switchGrid;
            switchRow.Children.Add(switchFrame);
            switchPanel.Children.Add(switchRow);

            btnRefineSearch = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "REFINE SEARCH",
                TextColor = Color.Red,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontFamily = (string)FindResource("Montserrat-Regular")
            };
            btnRefineSearch.SetBinding(Label.FontSizeProperty, new Binding(".", source: Keys.LabelFontSize));
            var refineSearchTap = new TapGestureRecognizer();
            refineSearchTap.SetBinding(TapGestureRecognizer.CommandProperty, "RefineSearch_ClickCommand");
            btnRefineSearch.GestureRecognizers.Add(refineSearchTap);
            switchPanel.Children.Add(btnRefineSearch);

            VirtualToursTab.Children.Add(switchPanel);
            contentStack.Children.Add(VirtualToursTab);

            var contentArea = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = new Thickness(0, 0, 0, 0)
            };

            var mapContainer = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0)
            };
            mapContainer.SetBinding(VisualElement.IsVisibleProperty, "IsMapViewVisible");

            mapView = new CustomMap
            {
                IsShowingUser = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            mapView.SetValue(CustomMap.IsUserImagePinProperty, true);
            mapView.SetBinding(Map.MapTypeProperty, "MapType", BindingMode.TwoWay);
            mapView.SetBinding(CustomMap.IsPinClickedProperty, "IsPinClicked", BindingMode.TwoWay);
            mapView.SetBinding(CustomMap.CustomPinsProperty, "CustomPinsList", BindingMode.TwoWay);
            mapView.SetBinding(CustomMap.LocationProperty, "Location");
            mapView.SetBinding(CustomMap.SelectedPinIdProperty, "SelectedPinId", BindingMode.TwoWay);
            mapView.SetBinding(CustomMap.DistanceMilesProperty, "SearchDistance", BindingMode.TwoWay);
            AbsoluteLayout.SetLayoutBounds(mapView, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mapView, AbsoluteLayoutFlags.All);
            mapContainer.Children.Add(mapView);

            SearchResultView = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 30
            };
            SearchResultView.SetBinding(VisualElement.IsVisibleProperty, "IsSearchResultVisible");
            AbsoluteLayout.SetLayoutBounds(SearchResultView, new Rectangle(0, 0, 1, 30));
            AbsoluteLayout.SetLayoutFlags(SearchResultView, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);

            var resultLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold
            };
            resultLabel.SetBinding(Label.TextProperty, new Binding("FoundTours", stringFormat: "{0} RESULT"));
            SearchResultView.Children.Add(resultLabel);
            mapContainer.Children.Add(SearchResultView);

            LodingView = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            LodingView.SetBinding(VisualElement.IsVisibleProperty, "IsRefreshing");
            AbsoluteLayout.SetLayoutFlags(LodingView, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);

            var loadingRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            loadingRow.Children.Add(new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Color = Color.White,
                IsRunning = true
            });
            loadingRow.Children.Add(new Label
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
            LodingView.Children.Add(loadingRow);
            mapContainer.Children.Add(LodingView);
            contentArea.Children.Add(mapContainer);

            var listContainer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            listContainer.SetBinding(VisualElement.IsVisibleProperty, "IsListViewVisible");
            AbsoluteLayout.SetLayoutBounds(listContainer, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(listContainer, AbsoluteLayoutFlags.All);

            var listPanel = new StackLayout
            {
                Padding = new Thickness(20, 20, 20, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var emptyView = new StackLayout { Padding = new Thickness(20) };
            emptyView.SetBinding(VisualElement.IsVisibleProperty, new Binding("VirtualToursList", converter: new DataSourceConverter()));
            var emptyLabel = new Label
            {
                Text = "NO TOURS FOUND",
                TextColor = Color.White,
                FontFamily = (string)FindResource("Montserrat-Regular"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            emptyLabel.SetBinding(Label.FontSizeProperty, new Binding(".", source: Keys.LabelFontSize));
            emptyView.Children.Add(emptyLabel);
            listPanel.Children.Add(emptyView);

            VirtualToursListView = new CustomListView
            {
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            VirtualToursListView.SetBinding(VisualElement.IsVisibleProperty, new Binding("VirtualToursList", converter: new ListVisibilityHelper()));
            VirtualToursListView.SetValue(CustomListView.IsSelectableProperty, false);
            VirtualToursListView.SetValue(CustomListView.HasSeparatorProperty, false);
            VirtualToursListView.SetBinding(ListView.ItemsSourceProperty, "VirtualToursList", BindingMode.TwoWay);
            var tourTemplateLoader = new VirtualTourCellTemplate(this);
            var tourTemplate = new DataTemplate(tourTemplateLoader.LoadDataTemplate);
            VirtualToursListView.ItemTemplate = tourTemplate;
            listPanel.Children.Add(VirtualToursListView);
            listContainer.Children.Add(listPanel);
            contentArea.Children.Add(listContainer);

            var searchView = new StackLayout
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            searchView.SetBinding(VisualElement.IsVisibleProperty, "IsSearchViewVisible");
            AbsoluteLayout.SetLayoutBounds(searchView, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(searchView, AbsoluteLayoutFlags.All);

            var searchPanel = new StackLayout
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var filterGrid = new Grid
            {
                Padding = new Thickness(0),
                ColumnSpacing = 10,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10) });
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            filterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            filterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            filterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });

            filterGrid.Children.Add(CreateFilterLabel(0, "PRICE MIN"));
            filterGrid.Children.Add(CreateDropdownImage(0));
            filterGrid.Children.Add(CreatePriceEntry(0, "MinPropertyPrice"));
            filterGrid.Children.Add(CreateFilterSeparator(1));
            filterGrid.Children.Add(CreateFilterLabel(2, "PRICE MAX"));
            filterGrid.Children.Add(CreateDropdownImage(2));
            filterGrid.Children.Add(CreatePriceEntry(2, "MaxPropertyPrice"));
            filterGrid.Children.Add(CreateFilterSeparator(3));
            filterGrid.Children.Add(CreateFilterLabel(4, "PROPERTY TYPE"));
            filterGrid.Children.Add(CreateDropdownImage(4));

            PropertyTypePicker = new BindablePicker
            {
                Style = (Style)FindResource("BindablePickerRedStyle"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Title = ""
            };
            Grid.SetRow(PropertyTypePicker, 4);
            Grid.SetColumn(PropertyTypePicker, 2);
            PropertyTypePicker.SetValue(BindablePicker.IsAllowNextPreviousProperty, true);
            PropertyTypePicker.SetValue(BindablePicker.IsAutoSelectProperty, false);
            PropertyTypePicker.SetBinding(BindablePicker.ItemsSourceProperty, "PropertyTypeList");
            PropertyTypePicker.SetBinding(BindablePicker.SelectedItemProperty, "PropertyType", BindingMode.TwoWay);
            filterGrid.Children.Add(PropertyTypePicker);
            filterGrid.Children.Add(CreateFilterSeparator(5));
            searchPanel.Children.Add(filterGrid);

            var searchButtonRow = new StackLayout
            {
                Padding = new Thickness(20, 0, 20, 20),
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var searchFrame = new CustomFrame
            {
                Style = (Style)FindResource("ButtonCustomFrameStyle"),
                Padding = new Thickness(0)
            };
            var searchLabel = new Label
            {
                Text = "SEARCH",
                Style = (Style)FindResource("ButtonWhiteLabelStyle")
            };
            var searchTap = new TapGestureRecognizer();
            searchTap.SetBinding(TapGestureRecognizer.CommandProperty, "FilterPropertyCommand");
            searchLabel.GestureRecognizers.Add(searchTap);
            searchFrame.Content = searchLabel;
            searchButtonRow.Children.Add(searchFrame);
            searchPanel.Children.Add(searchButtonRow);
            searchView.Children.Add(searchPanel);
            contentArea.Children.Add(searchView);
            contentStack.Children.Add(contentArea);

            btnFindAnAgent = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                BackgroundColor = Color.Red,
                HeightRequest = 40
            };
            var findAgentTap = new TapGestureRecognizer();
            findAgentTap.SetBinding(TapGestureRecognizer.CommandProperty, "FindAnAgentCommand");
            btnFindAnAgent.GestureRecognizers.Add(findAgentTap);
            btnFindAnAgent.Children.Add(new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "FIND AN AGENT",
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = 12
            });
            contentStack.Children.Add(btnFindAnAgent);

            var linksRow = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                Padding = new Thickness(0),
                Spacing = 0
            };

            LinksView = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Padding = new Thickness(0),
                ColumnSpacing = 0,
                HeightRequest = 40
            };
            LinksView.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            LinksView.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            LinksView.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

            var agentsLabel = new Label
            {
                Text = "AGENTS",
                Style = (Style)FindResource("DarkGrayLabelWithGrayBGStyle")
            };
            Grid.SetColumn(agentsLabel, 0);
            var agentsTap = new TapGestureRecognizer();
            agentsTap.SetBinding(TapGestureRecognizer.CommandProperty, "btnAgent_ClickCommand");
            agentsLabel.GestureRecognizers.Add(agentsTap);
            LinksView.Children.Add(agentsLabel);

            var lendersLabel = new Label
            {
                Text = "LENDERS",
                Style = (Style)FindResource("WhiteLabelWithDarkGrayBGStyle")
            };
            Grid.SetColumn(lendersLabel, 1);
            var lendersTap = new TapGestureRecognizer();
            lendersTap.SetBinding(TapGestureRecognizer.CommandProperty, "btnLender_ClickCommand");
            lendersLabel.GestureRecognizers.Add(lendersTap);
            LinksView.Children.Add(lendersLabel);

            linksRow.Children.Add(LinksView);
            contentStack.Children.Add(linksRow);
            pageStack.Children.Add(contentStack);

            UserTab = new FooterNavigationbar
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            UserTab.SetBinding(FooterNavigationbar.SelectedPageProperty, new Binding(".", source: Keys.titleVirtualTours));
            pageStack.Children.Add(UserTab);

            LenderTab = new LenderFooterNavigationbar
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            LenderTab.SetBinding(LenderFooterNavigationbar.SelectedPageProperty, new Binding(".", source: Keys.titleVirtualTours));
            pageStack.Children.Add(LenderTab);

            AgentTab = new AgentFooterNavigationbar
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            AgentTab.SetBinding(AgentFooterNavigationbar.SelectedPageProperty, new Binding(".", source: Keys.titlePublicTours));
            pageStack.Children.Add(AgentTab);

            rootGrid.Children.Add(pageStack);

            var tutorialView = new ContentView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(tutorialView, 0);
            Grid.SetColumn(tutorialView, 0);
            tutorialView.SetBinding(VisualElement.IsVisibleProperty, "IsUserTutorialVisible");
            var tutorialTap = new TapGestureRecognizer { CommandParameter = "user" };
            tutorialTap.SetBinding(TapGestureRecognizer.CommandProperty, "Tutorial_ClickCommand");
            tutorialView.GestureRecognizers.Add(tutorialTap);

            var tutorialMargin = new OnPlatform<Thickness>
            {
                iOS = new Thickness(0, 20, 0, 0),
                Android = new Thickness(0, 0, 0, 0),
                WinPhone = new Thickness(0, 0, 0, 0)
            };
            tutorialView.Content = new Image
            {
                Source = ImageSource.FromFile("user_dashboard_tutorial"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.Fill,
                Margin = tutorialMargin
            };
            rootGrid.Children.Add(tutorialView);

            PageContent = rootGrid;
        }

        /// <summary>
        /// Reads the application-wide resource dictionary. A missing key makes the indexer throw
        /// KeyNotFoundException, and callers cast the result, so a value of the wrong type throws
        /// InvalidCastException.
        /// </summary>
        private static object FindResource(string key)
        {
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// All three switch segments share FindPropertyCommand and differ only in CommandParameter
        /// ("map", "list" or "satellite"), which tells them apart. Background and text colour bind
        /// to separate paths so the bound object can highlight the active segment.
        /// </summary>
        private static ContentView CreateSwitchButton(int column, string backgroundPath, string parameter, string text, string foregroundPath)
        {
            var button = new ContentView { HorizontalOptions = LayoutOptions.FillAndExpand };
            Grid.SetRow(button, 0);
            Grid.SetColumn(button, column);
            button.SetBinding(VisualElement.BackgroundColorProperty, backgroundPath);

            var tap = new TapGestureRecognizer { CommandParameter = parameter };
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "FindPropertyCommand");
            button.GestureRecognizers.Add(tap);

            var label = new Label
            {
                Text = text,
                Style = (Style)FindResource("SwitchLabelStyle")
            };
            label.SetBinding(Label.TextColorProperty, foregroundPath);
            button.Content = label;
            return button;
        }

        /// <summary>
        /// Called with columns 1 and 3, the 1-unit-wide columns of switchGrid, so the dividers sit
        /// between the three star-sized segments.
        /// </summary>
        private static BoxView CreateSwitchDivider(int column)
        {
            var divider = new BoxView
            {
                BackgroundColor = Color.Red,
                HeightRequest = 30
            };
            Grid.SetRow(divider, 0);
            Grid.SetColumn(divider, column);
            return divider;
        }

        /// <summary>
        /// Text colour and font size bind with path "." to a Keys member as source, so the bound
        /// value is that member itself rather than a property of the binding context.
        /// </summary>
        private static Label CreateFilterLabel(int row, string text)
        {
            var label = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Text = text,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                FontFamily = (string)FindResource("Montserrat-Regular")
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            label.SetBinding(Label.TextColorProperty, new Binding(".", source: Keys.Color2));
            label.SetBinding(Label.FontSizeProperty, new Binding(".", source: Keys.LabelFontSize));
            return label;
        }

        /// <summary>
        /// Column 1 is the 10-unit gap column of filterGrid, between the label and its input.
        /// </summary>
        private static Image CreateDropdownImage(int row)
        {
            var image = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 8,
                Source = ImageSource.FromFile("r_dropdown")
            };
            Grid.SetRow(image, row);
            Grid.SetColumn(image, 1);
            return image;
        }

        /// <summary>
        /// pricePath names the bound property, e.g. "MinPropertyPrice" for row 0. The border is
        /// turned off so that the separator rows alone mark the field.
        /// </summary>
        private static CustomEntry CreatePriceEntry(int row, string pricePath)
        {
            var entry = new CustomEntry
            {
                Keyboard = Keyboard.Numeric,
                HeightRequest = 40,
                TextColor = (Color)FindResource("DarkRedColor"),
                FontFamily = (string)FindResource("Montserrat-Regular")
            };
            entry.SetBinding(Entry.TextProperty, pricePath);
            Grid.SetRow(entry, row);
            Grid.SetColumn(entry, 2);
            entry.SetValue(CustomEntry.HasBorderProperty, false);
            entry.SetValue(CustomEntry.BorderWidthProperty, 0d);
            entry.SetBinding(Entry.FontSizeProperty, new Binding(".", source: Keys.LabelFontSize));
            return entry;
        }

        /// <summary>
        /// Used on rows 1, 3 and 5, whose height is fixed at 1. It spans all three columns to draw
        /// a full-width line.
        /// </summary>
        private static BoxView CreateFilterSeparator(int row)
        {
            var separator = new BoxView
            {
                BackgroundColor = Color.Silver,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1
            };
            Grid.SetRow(separator, row);
            Grid.SetColumnSpan(separator, 3);
            return separator;
        }
    }
}
