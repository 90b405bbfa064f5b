/*
 * Builds the agent dashboard page in code, with no XAML markup. A header, a three-row, two-column
 * grid of tappable tiles, a referral bar and a footer navigation bar are stacked vertically. A
 * full-screen tutorial image shares the same root grid cell and sits on top of them. Each tap,
 * text and visibility is a binding path string resolved against the AgentDashboardViewModel, so
 * the page itself holds no behavior. Colors, sizes and styles are read from application resources
 * through GetResource, and the tile helpers nest icon, label, tappable box, frame and grid cell.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenmeTo.Helpers;
using System.Linq;
using RenmeTo.CustomControls;
using RenmeTo.SubViews;
using RenmeTo.ViewModels.Agent;
using Plugin.Geolocator.Abstractions;

using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace RenmeTo.Views.Agent.AgentDashboard
{
    public partial class AgentDashboardScreen : AgentDashboardScreenXaml
    {
        public AgentDashboardScreen()
        {
            // Every binding path used while building the layout, such as MenuCommand or IsCheckIn,
            // names a member of this view model.
            BindingContext = new AgentDashboardViewModel();
            InitializeComponent();

            // On iOS this keeps the page content inside the safe area, clear of the status bar and
            // rounded corners.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }

        /// <summary>
        /// Tiles are placed by (row, column): MY TOURS at 0,0, NEW TOURS at 0,1, MY LEADS at 1,0,
        /// the check-in tile at 1,1, SCHEDULED TOURS at 2,0 and MY PROFILE at 2,1. Both mainLayout
        /// and tutorial occupy row 0, column 0 of root, and tutorial is added second, so it covers
        /// the whole dashboard while IsAgentsTutorialVisible is true. Tapping the tutorial runs
        /// Tutorial_ClickCommand with Keys.userTypeAgent as its parameter.
        /// </summary>
        void InitializeComponent()
        {
            var header = new HeaderView
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            header.SetValue(HeaderView.RightImageSourceProperty, ImageSource.FromFile("menu_grey"));
            header.SetBinding(HeaderView.RightCommandProperty, "MenuCommand");
            header.SetBinding(HeaderView.HeaderTextProperty, "ScreenTitle");

            var grid = new Grid
            {
                ColumnSpacing = 20,
                RowSpacing = 20,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            grid.Children.Add(CreateTile(0, 0, GetResource<Color>("AgentDashboardGridBackgroundColor"), "MyTours_ClickCommand",
                CreateTileContent(CreateTileImage("toures"), CreateTileLabel("MY\nTOURS"))));

            var newToursLabel = CreateTileLabel("NEW\nTOURS");
            newToursLabel.TextColor = Color.White;
            grid.Children.Add(CreateTile(0, 1, GetResource<Color>("DarkRedColor"), "NewTours_ClickCommand",
                CreateTileContent(CreateTileImage("new_toures"), newToursLabel)));

            grid.Children.Add(CreateTile(1, 0, GetResource<Color>("AgentDashboardGridBackgroundColor"), "MyLeads_ClickCommand",
                CreateTileContent(CreateTileImage("new_leads"), CreateTileLabel("MY\nLEADS"))));

            grid.Children.Add(CreateTile(2, 0, GetResource<Color>("AgentDashboardGridBackgroundColor"), "ScheduledTours_ClickCommand",
                CreateTileContent(CreateScheduleIcon(), CreateTileLabel("SCHEDULED\nTOURS"))));

            grid.Children.Add(CreateTile(2, 1, GetResource<Color>("AgentDashboardGridBackgroundColor"), "MyProfile_ClickCommand",
                CreateTileContent(CreateTileImage("my_profile"), CreateTileLabel("MY\nPROFILE"))));

            grid.Children.Add(CreateCheckInTile());

            DetailView = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(40, 20, 40, 20)
            };
            DetailView.Children.Add(grid);

            var referTap = new TapGestureRecognizer();
            referTap.SetBinding(TapGestureRecognizer.CommandProperty, "ReferFriend_ClickCommand");
            var referBar = new StackLayout
            {
                Padding = new Thickness(0),
                HeightRequest = 40,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = GetResource<Color>("DarkRedColor")
            };
            referBar.GestureRecognizers.Add(referTap);

            Referfriend = new Label
            {
                Text = "REFER A FRIEND AND GET 1 YEAR FREE",
                FontSize = 15,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.White
            };
            referBar.Children.Add(Referfriend);

            var contentArea = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = new Thickness(0)
            };
            contentArea.Children.Add(DetailView);
            contentArea.Children.Add(referBar);

            AgentTab = new AgentFooterNavigationbar
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            AgentTab.SetBinding(AgentFooterNavigationbar.SelectedPageProperty, new Binding(".", source: Keys.titleAgentDashboard));

            var mainLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = new Thickness(0)
            };
            Grid.SetRow(mainLayout, 0);
            Grid.SetColumn(mainLayout, 0);
            mainLayout.Children.Add(header);
            mainLayout.Children.Add(contentArea);
            mainLayout.Children.Add(AgentTab);

            var tutorialTap = new TapGestureRecognizer();
            tutorialTap.SetBinding(TapGestureRecognizer.CommandProperty, "Tutorial_ClickCommand");
            tutorialTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", source: Keys.userTypeAgent));

            var tutorial = new ContentView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(tutorial, 0);
            Grid.SetColumn(tutorial, 0);
            tutorial.SetBinding(Xamarin.Forms.VisualElement.IsVisibleProperty, "IsAgentsTutorialVisible");
            tutorial.GestureRecognizers.Add(tutorialTap);
            tutorial.Content = new Image
            {
                Source = ImageSource.FromFile("agent_dashboard_tutorial"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.Fill,
                Margin = new OnPlatform<Thickness>
                {
                    iOS = new Thickness(0, 20, 0, 0),
                    Android = new Thickness(0),
                    WinPhone = new Thickness(0)
                }
            };

            var root = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = GetResource<Color>("AppBackgroundColor")
            };
            root.Children.Add(mainLayout);
            root.Children.Add(tutorial);

            PageContent = root;
        }

        /// <summary>
        /// Looks the key up in the application-wide resource dictionary and casts the entry to T.
        /// An entry of a different type makes the cast throw, so for example GridSize must be
        /// stored as a double.
        /// </summary>
        static T GetResource<T>(string key)
        {
            return (T)Xamarin.Forms.Application.Current.Resources[key];
        }

        static StackLayout CreateTile(int row, int column, Color background, string commandPath, View content)
        {
            var tap = new TapGestureRecognizer();
            // commandPath is a binding path, not a command. It resolves against the inherited
            // binding context, and a path that matches no property leaves the tap doing nothing
            // instead of throwing.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);

            // Both dimensions come from the same GridSize resource, so each tile is a fixed square
            // centered in its star-sized cell rather than stretched to fill it.
            var box = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = background,
                HeightRequest = GetResource<double>("GridSize"),
                WidthRequest = GetResource<double>("GridSize")
            };
            // The recognizer sits on the box, so only the colored square reacts to taps, not the
            // surrounding cell.
            box.GestureRecognizers.Add(tap);
            box.Children.Add(content);

            var frame = new CustomFrame
            {
                Style = GetResource<Style>("GridCustomFrameStyle"),
                Padding = new Thickness(0),
                Content = box
            };

            var cell = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // These attached properties are read when the cell is added to the dashboard grid's
            // Children, which places it in that row and column.
            Grid.SetRow(cell, row);
            Grid.SetColumn(cell, column);
            cell.Children.Add(frame);
            return cell;
        }

        /// <summary>
        /// In the default vertical orientation the icon sits above the label.
        /// </summary>
        static StackLayout CreateTileContent(View icon, View label)
        {
            var content = new StackLayout
            {
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            content.Children.Add(icon);
            content.Children.Add(label);
            return content;
        }

        static Image CreateTileImage(string source)
        {
            return new Image
            {
                Source = ImageSource.FromFile(source),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 30,
                WidthRequest = 30
            };
        }

        /// <summary>
        /// Callers pass text with an embedded newline, such as "MY\nTOURS", so each label shows two
        /// lines.
        /// </summary>
        static Label CreateTileLabel(string text)
        {
            return new Label
            {
                Text = text,
                Style = GetResource<Style>("LabelAgentDashboardGridFontStyle"),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
        }

        static AbsoluteLayout CreateScheduleIcon()
        {
            var iconLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0),
                HeightRequest = 40,
                WidthRequest = 40
            };

            var icon = CreateTileImage("schedules");
            // With the All flag, the bounds (0.5, 0.5, 1, 1) are proportional, so the image is
            // centered and fills the whole 40 by 40 layout.
            AbsoluteLayout.SetLayoutBounds(icon, new Rectangle(0.5, 0.5, 1, 1));
            AbsoluteLayout.SetLayoutFlags(icon, AbsoluteLayoutFlags.All);
            iconLayout.Children.Add(icon);

            var badge = new CustomFrame
            {
                Style = GetResource<Style>("NotificationBadgeLargeRadiusCustomFrameStyle"),
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            // The badge is hidden whenever the view model reports no count to show.
            badge.SetBinding(Xamarin.Forms.VisualElement.IsVisibleProperty, "AppointmentCountIsVisible");
            // Only the position is proportional, and the size stays at 20 by 20 units. An x of 1
            // puts the badge's right edge on the layout's right edge, so in the 40-unit layout it
            // spans x 20 to 40 and y 0 to 20, the top-right corner.
            AbsoluteLayout.SetLayoutBounds(badge, new Rectangle(1, 0, 20, 20));
            AbsoluteLayout.SetLayoutFlags(badge, AbsoluteLayoutFlags.PositionProportional);

            var badgeLabel = new Label
            {
                Style = GetResource<Style>("NotificationBadgeLabelStyle"),
                BackgroundColor = GetResource<Color>("DarkRedColor"),
                HeightRequest = 20,
                WidthRequest = 20,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            badgeLabel.SetBinding(Label.TextProperty, "AppointmentCount");
            badge.Content = badgeLabel;
            iconLayout.Children.Add(badge);

            return iconLayout;
        }

        static StackLayout CreateCheckInTile()
        {
            var checkInImage = CreateTileImage("check_in");
            // The check-in and check-out images are shown by separate flags, so the view model
            // decides which one appears. If both flags are true, both images are stacked.
            checkInImage.SetBinding(Xamarin.Forms.VisualElement.IsVisibleProperty, "IsCheckIn");

            var checkOutImage = CreateTileImage("check_out");
            checkOutImage.SetBinding(Xamarin.Forms.VisualElement.IsVisibleProperty, "IsCheckOut");

            var checkInLabel = new Label
            {
                FontFamily = GetResource<string>("Montserrat-Regular"),
                FontSize = 14,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            checkInLabel.SetBinding(Label.TextProperty, "CheckIntxt");
            checkInLabel.SetBinding(Label.TextColorProperty, "Checkintxtcolor");

            var content = new StackLayout
            {
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            content.Children.Add(checkInImage);
            content.Children.Add(checkOutImage);
            content.Children.Add(checkInLabel);

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "CheckIn_ClickCommand");

            var box = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = GetResource<double>("GridSize"),
                WidthRequest = GetResource<double>("GridSize")
            };
            // Unlike CreateTile, the background is bound, so the tile's color follows the check-in
            // state.
            box.SetBinding(Xamarin.Forms.VisualElement.BackgroundColorProperty, "Checkinbackgroundcolor");
            box.GestureRecognizers.Add(tap);
            box.Children.Add(content);

            var frame = new CustomFrame
            {
                HasShadow = false,
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(0),
                IsClippedToBounds = true,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            // The frame is configured directly instead of through GridCustomFrameStyle, with a
            // 40-unit corner radius and a 1-unit border whose color is bound to the view model.
            frame.SetValue(CustomFrame.RadiusProperty, 40d);
            frame.SetValue(CustomFrame.BorderWidthProperty, 1d);
            frame.SetValue(CustomFrame.HasBorderProperty, true);
            frame.SetBinding(CustomFrame.BorderColorProperty, "Checkinbordercolor");
            frame.Content = box;

            var cell = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The position is fixed at row 1, column 1, the one slot the other five tiles leave
            // free.
            Grid.SetRow(cell, 1);
            Grid.SetColumn(cell, 1);
            cell.Children.Add(frame);
            return cell;
        }
    }
}
