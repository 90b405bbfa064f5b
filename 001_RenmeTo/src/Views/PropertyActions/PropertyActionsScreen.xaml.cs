/*
 * Builds the property-actions page entirely in code: a header bound to BackCommand and
 * ScreenTitle, a row of contact buttons, a two-by-two grid of action tiles, a continue-searching
 * button, a pre-approval link and a footer bar. Each tappable element gets a TapGestureRecognizer
 * whose Command is bound by path, with no explicit source, so taps resolve against the inherited
 * BindingContext. The helper methods build the repeated cells, and GetResource reads styling
 * values from the page resources first and then from the application. The finished tree becomes
 * PageContent.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RenmeTo.SubViews;
using RenmeTo.Helpers;
using RenmeTo.CustomControls;

namespace RenmeTo.Views.PropertyActions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PropertyActionsScreen : PropertyActionsScreenXaml
    {
        /// <summary>
        /// Both fields are assigned only inside InitializeComponent, which also gives them
        /// StyleIds.
        /// </summary>
        private StackLayout DetailView;
        private FooterNavigationbar UserTab;

        public PropertyActionsScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Children are stacked in the order they are added, so moving an Add call changes the
        /// on-screen order.
        /// </summary>
        private void InitializeComponent()
        {
            var root = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = new Thickness(0),
                BackgroundColor = GetResource<Color>("AppBackgroundColor")
            };

            var header = new HeaderView
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            header.SetValue(HeaderView.LeftImageSourceProperty, ImageSource.FromFile("back"));
            header.SetBinding(HeaderView.LeftCommandProperty, "BackCommand");
            header.SetBinding(HeaderView.HeaderTextProperty, "ScreenTitle");
            root.Children.Add(header);

            root.Children.Add(new BoxView
            {
                BackgroundColor = Color.Silver,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1
            });

            var body = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = new Thickness(0)
            };

            DetailView = new StackLayout
            {
                StyleId = "DetailView",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(30, 20, 30, 20),
                Spacing = 20
            };

            // Contact buttons
            var contactGrid = new Grid
            {
                ColumnSpacing = 7,
                RowSpacing = 0,
                HeightRequest = 40,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(-20, 0, -20, 0)
            };
            contactGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            contactGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            contactGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            contactGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var moreInformationLabel = CreateButtonLabel("MORE INFORMATION");
            moreInformationLabel.Margin = new Thickness(10);
            var moreInformationContent = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 40,
                BackgroundColor = new Color(0.4, 0.4, 0.4, 1),
                Children = { moreInformationLabel }
            };
            moreInformationContent.GestureRecognizers.Add(CreateTap("MoreInformation_ClickCommand"));
            var moreInformationCell = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0),
                Children =
                {
                    new CustomFrame
                    {
                        Style = GetResource<Style>("EntryCustomFrameStyle"),
                        Padding = new Thickness(0),
                        Content = moreInformationContent
                    }
                }
            };
            Grid.SetRow(moreInformationCell, 0);
            Grid.SetColumn(moreInformationCell, 0);
            contactGrid.Children.Add(moreInformationCell);

            contactGrid.Children.Add(CreateContactButton(1, "GreenColor", "btnCallAgent_ClickCommand", "CALL", "call"));
            contactGrid.Children.Add(CreateContactButton(2, "SkyColor", "btnTextAgent_ClickCommand", "TEXT", "chat"));

            DetailView.Children.Add(contactGrid);

            // Action tiles
            var tileGrid = new Grid
            {
                ColumnSpacing = 20,
                RowSpacing = 20,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(0)
            };
            tileGrid.RowDefinitions.Add(new RowDefinition { Height = GetResource<GridLength>("GridLengthSize") });
            tileGrid.RowDefinitions.Add(new RowDefinition { Height = GetResource<GridLength>("GridLengthSize") });
            tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GetResource<GridLength>("GridLengthSize") });
            tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GetResource<GridLength>("GridLengthSize") });

            var replayLabel = CreateTileLabel();
            replayLabel.Text = "REPLAY";
            tileGrid.Children.Add(CreateTile(0, 0, CreateTap("Replay_ClickCommand"), "replay", replayLabel));

            var shareTap = CreateTap("ShareTourDetail_ClickCommand");
            shareTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "toursModel");
            var shareLabel = CreateTileLabel();
            shareLabel.Text = "SHARE";
            tileGrid.Children.Add(CreateTile(0, 1, shareTap, "sharing_white", shareLabel));

            var scheduleLabel = CreateTileLabel();
            scheduleLabel.Text = " SCHEDULE\nSHOWING";
            tileGrid.Children.Add(CreateTile(1, 0, CreateTap("ScheduleShowing_ClickCommand"), "calendar_big", scheduleLabel));

            var favoritesLabel = CreateTileLabel();
            favoritesLabel.SetBinding(Label.TextProperty, "AddToFavText");
            tileGrid.Children.Add(CreateTile(1, 1, CreateTap("AddToFavorites_ClickCommand"), "star_big", favoritesLabel));

            DetailView.Children.Add(tileGrid);

            // Continue searching
            var continueSearchingLabel = new Label
            {
                Text = "CONTINUE SEARCHING",
                Style = GetResource<Style>("ButtonWhiteLabelStyle")
            };
            continueSearchingLabel.GestureRecognizers.Add(CreateTap("btnContinueSearching_ClickCommand"));
            DetailView.Children.Add(new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0,
                Padding = new Thickness(0),
                Children =
                {
                    new CustomFrame
                    {
                        Style = GetResource<Style>("ButtonCustomFrameStyle"),
                        Padding = new Thickness(0),
                        Content = continueSearchingLabel
                    }
                }
            });

            // Get pre-approved
            var preApprovedLabel = new Label
            {
                Text = "GET PRE-APPROVED",
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black,
                FontFamily = GetResource<string>("Montserrat-Regular")
            };
            preApprovedLabel.SetBinding(Label.FontSizeProperty, new Binding(".", source: Keys.ButtonFontSize));
            var preApproved = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 0,
                Padding = new Thickness(0),
                Children =
                {
                    preApprovedLabel,
                    new BoxView
                    {
                        Margin = new Thickness(0, -2, 0, 0),
                        BackgroundColor = Color.Black,
                        HorizontalOptions = LayoutOptions.Fill,
                        VerticalOptions = LayoutOptions.Fill,
                        HeightRequest = 0.8
                    }
                }
            };
            preApproved.GestureRecognizers.Add(CreateTap("btnGetPre_Approved_ClickCommand"));
            DetailView.Children.Add(preApproved);

            body.Children.Add(DetailView);
            root.Children.Add(body);

            UserTab = new FooterNavigationbar
            {
                StyleId = "UserTab",
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            root.Children.Add(UserTab);

            PageContent = root;
        }

        /// <summary>
        /// Builds one coloured contact cell in grid row 0. For example, CreateContactButton(1,
        /// "GreenColor", "btnCallAgent_ClickCommand", "CALL", "call") yields column 1 with the
        /// GreenColor background, the text CALL and a 15x15 "call" icon.
        /// </summary>
        private StackLayout CreateContactButton(int column, string backgroundKey, string commandPath, string text, string imageSource)
        {
            var buttonRow = new StackLayout
            {
                Margin = new Thickness(10),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    CreateButtonLabel(text),
                    new Image
                    {
                        Source = imageSource,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        HeightRequest = 15,
                        WidthRequest = 15
                    }
                }
            };
            // The tap is attached to the inner text-and-icon row, not to the coloured StackLayout
            // around it.
            buttonRow.GestureRecognizers.Add(CreateTap(commandPath));

            var cell = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    new CustomFrame
                    {
                        // backgroundKey is looked up as a Color resource, so an unknown key or a
                        // non-Color value fails when the cell is built.
                        Style = GetResource<Style>("EntryCustomFrameStyle"),
                        Padding = new Thickness(0),
                        Content = new StackLayout
                        {
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            HeightRequest = 40,
                            BackgroundColor = GetResource<Color>(backgroundKey),
                            Children = { buttonRow }
                        }
                    }
                }
            };
            // The grid position is set as attached properties here, so the caller only needs to
            // add the returned cell to the grid.
            Grid.SetRow(cell, 0);
            Grid.SetColumn(cell, column);
            return cell;
        }

        private Label CreateButtonLabel(string text)
        {
            return new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Text = text,
                TextColor = GetResource<Color>("WhiteColor"),
                FontSize = 12,
                FontFamily = GetResource<string>("Montserrat-Regular"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
        }

        /// <summary>
        /// Builds one square tile whose size and colour come from the GridSize and
        /// PropertyActionsGridBackgroundColor resources. The tap covers that square, which holds a
        /// 30x30 icon above the given label.
        /// </summary>
        private StackLayout CreateTile(int row, int column, TapGestureRecognizer tap, string imageSource, Label label)
        {
            var content = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = GetResource<Color>("PropertyActionsGridBackgroundColor"),
                HeightRequest = GetResource<double>("GridSize"),
                WidthRequest = GetResource<double>("GridSize")
            };
            content.GestureRecognizers.Add(tap);
            content.Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    new Image
                    {
                        // A string assigned to Source is implicitly converted to a file-based
                        // ImageSource.
                        Source = imageSource,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        HeightRequest = 30,
                        WidthRequest = 30
                    },
                    label
                }
            });

            var cell = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(0),
                Children =
                {
                    new CustomFrame
                    {
                        Style = GetResource<Style>("GridCustomFrameStyle"),
                        Padding = new Thickness(0),
                        Content = content
                    }
                }
            };
            // The row and column are attached properties, so the same cell layout works at any of
            // the four tile positions.
            Grid.SetRow(cell, row);
            Grid.SetColumn(cell, column);
            return cell;
        }

        private Label CreateTileLabel()
        {
            var label = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = GetResource<Color>("WhiteColor"),
                FontFamily = GetResource<string>("Montserrat-Regular"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The binding uses path "." with Keys.LabelFontSize as the source, so the font size is
            // that object itself rather than one of its properties.
            label.SetBinding(Label.FontSizeProperty, new Binding(".", source: Keys.LabelFontSize));
            return label;
        }

        /// <summary>
        /// The binding has no source, so commandPath is resolved against whatever BindingContext
        /// the element inherits.
        /// </summary>
        private static TapGestureRecognizer CreateTap(string commandPath)
        {
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            return tap;
        }

        /// <summary>
        /// Values are unboxed with a direct cast, so the stored object must be exactly T. A boxed
        /// int stored under GridSize, for example, would throw when read as double.
        /// </summary>
        private T GetResource<T>(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return (T)value;
            // This line is reached only when the page dictionary lacks the key. A key that is also
            // missing here throws instead of returning a default.
            return (T)Application.Current.Resources[key];
        }
    }
}
