/*
 * Builds, in code rather than XAML, the row layout for the virtual tours list. Each row is a card
 * holding a tour thumbnail with a play overlay, the item's address, bed, bath, price and agent,
 * favorite and share icons, and call and text agent buttons. LoadDataTemplate assembles the whole
 * ViewCell tree, with small helpers for the bound labels, the agent buttons and the tap
 * recognizers. Every tap binds its command through the screen's list view to that list view's
 * BindingContext, and passes the row's own item as the parameter. Resources are looked up in the
 * screen first and then in the application.
 */
using RenmeTo.CustomControls;
using RenmeTo.Helpers;
using RenmeTo.ViewModels.VirtualTours;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.VirtualTours
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VirtualToursScreen : VirtualToursScreenXaml
    {
        /// <summary>
        /// Kept as a nested class holding the owning screen, because both the resource lookup and
        /// the command bindings below go through that screen instance.
        /// </summary>
        private sealed class VirtualTourCellTemplate
        {
            /// <summary>
            /// One colour for the cell's three separators: the line under the address, the line
            /// above the footer, and the vertical divider between the two agent buttons.
            /// </summary>
            private static readonly Color SeparatorColor = Color.FromRgb(198, 199, 202);

            /// <summary>
            /// Dereferenced in FindResource and CreateListViewTap, so the constructor must receive
            /// a non-null screen before LoadDataTemplate runs.
            /// </summary>
            private readonly VirtualToursScreen screen;

            public VirtualTourCellTemplate(VirtualToursScreen screen)
            {
                this.screen = screen;
            }

            /// <summary>
            /// Each call builds a complete new control tree, so no view instance is shared between
            /// rows; the per-row data arrives only through the bindings set here.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();

                // The 20-unit bottom padding leaves a gap under every card, and the
                // EntryBackgroundColor resource shows through that gap between cards.
                var rootLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 20),
                    BackgroundColor = (Color)FindResource("EntryBackgroundColor")
                };

                // Zero padding lets the white card layout fill the frame right to its edges.
                var cardFrame = new CustomFrame
                {
                    Style = (Style)FindResource("ListCustomFrameStyle"),
                    Padding = new Thickness(0)
                };

                var cardLayout = new StackLayout
                {
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0),
                    Spacing = 0
                };

                // Three columns side by side: the thumbnail, then the info block (FillAndExpand,
                // so it takes the leftover width), then the action icons.
                var detailsRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };

                // Tour image with play button
                var imageContainer = new StackLayout
                {
                    Padding = new Thickness(10),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };

                var imageFrame = new CustomFrame
                {
                    Style = (Style)FindResource("ImageCustomFrameStyle"),
                    Padding = new Thickness(0),
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };

                // An AbsoluteLayout is used so the play icon can sit on top of the 65×65 thumbnail
                // instead of beside it.
                var imageLayout = new AbsoluteLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 65,
                    WidthRequest = 65
                };
                // Tapping anywhere on the thumbnail runs the preview video command for this row's
                // item.
                imageLayout.GestureRecognizers.Add(CreateListViewTap("BindingContext.PreviewVideo_ClickCommand"));

                var tourImage = new CustomFFImage();
                // The same local image is shown while FeaturedImagePath loads and if it fails to
                // load.
                tourImage.SetBinding(CustomFFImage.ImgSourceProperty, new Binding("FeaturedImagePath"));
                tourImage.SetValue(CustomFFImage.ErrorPlaceholderProperty, ImageSource.FromFile("add_building"));
                tourImage.SetValue(CustomFFImage.LoadingPlaceholderProperty, ImageSource.FromFile("add_building"));
                tourImage.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
                tourImage.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                // Passed as double values, the type of these size properties.
                tourImage.SetValue(CustomFFImage.HeightRequestProperty, 65d);
                tourImage.SetValue(CustomFFImage.WidthRequestProperty, 65d);
                imageLayout.Children.Add(tourImage);

                var playImage = new Image
                {
                    Source = ImageSource.FromFile("play"),
                    HeightRequest = 60,
                    WidthRequest = 60,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // Only the position is proportional, so 0.5,0.5 centres the icon and 40,40 is its
                // absolute size. In a 65-wide layout, x = (65 − 40) × 0.5 = 12.5.
                AbsoluteLayout.SetLayoutBounds(playImage, new Rectangle(0.5, 0.5, 40, 40));
                AbsoluteLayout.SetLayoutFlags(playImage, AbsoluteLayoutFlags.PositionProportional);
                imageLayout.Children.Add(playImage);

                imageFrame.Content = imageLayout;
                imageContainer.Children.Add(imageFrame);
                detailsRow.Children.Add(imageContainer);

                // Address and property details
                var infoLayout = new StackLayout
                {
                    Padding = new Thickness(0, 15, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // Taps on the address and details area open the property actions for this item,
                // separately from the thumbnail's preview tap.
                infoLayout.GestureRecognizers.Add(CreateListViewTap("BindingContext.Open_PropertyActionsScreenCommand"));

                var addressLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(0)
                };

                var addressLabel = new CustomLabel();
                // The converter shows the bound Address in upper case.
                addressLabel.SetBinding(Label.TextProperty, new Binding("Address", converter: new StringUpperCaseConverter()));
                addressLabel.Style = (Style)FindResource("ListAddressLabelStyle");
                addressLabel.VerticalTextAlignment = TextAlignment.Center;
                addressLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
                addressLayout.Children.Add(addressLabel);

                addressLayout.Children.Add(new BoxView
                {
                    HeightRequest = 1,
                    BackgroundColor = SeparatorColor,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                });

                infoLayout.Children.Add(addressLayout);

                // Row 0 holds bed and bath side by side, and rows 1 and 2 hold price and agent
                // across both columns. The Auto first column is sized to the bed label, and the
                // star column takes the rest.
                var infoGrid = new Grid
                {
                    Padding = new Thickness(0),
                    ColumnSpacing = 20,
                    RowSpacing = 0
                };
                infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // The string format wraps the bound value, so Bed = 3 renders as "BEDROOM : 3".
                var bedLabel = CreateInfoLabel("Bed", "BEDROOM : {0}", "ListBedBathLabelStyle");
                bedLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
                Grid.SetRow(bedLabel, 0);
                Grid.SetColumn(bedLabel, 0);
                infoGrid.Children.Add(bedLabel);

                var bathLabel = CreateInfoLabel("Bath", "BATH : {0}", "ListBedBathLabelStyle");
                bathLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
                Grid.SetRow(bathLabel, 0);
                Grid.SetColumn(bathLabel, 1);
                infoGrid.Children.Add(bathLabel);

                // Spanning both columns keeps a long price from being squeezed into the auto-sized
                // first column.
                var priceLabel = CreateInfoLabel("FormatedPrice", "PRICE : {0}", "ListPriceLabelStyle");
                priceLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
                Grid.SetRow(priceLabel, 1);
                Grid.SetColumn(priceLabel, 0);
                Grid.SetColumnSpan(priceLabel, 2);
                infoGrid.Children.Add(priceLabel);

                var agentLabel = CreateInfoLabel("AgentName", "AGENT : {0}", "ListBedBathLabelStyle");
                Grid.SetRow(agentLabel, 2);
                Grid.SetColumn(agentLabel, 0);
                Grid.SetColumnSpan(agentLabel, 2);
                infoGrid.Children.Add(agentLabel);

                infoLayout.Children.Add(infoGrid);
                detailsRow.Children.Add(infoLayout);

                // Favorite and share icons
                var actionsLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start,
                    Spacing = 15,
                    Padding = new Thickness(0, 15, 15, 10)
                };

                var favoriteView = new ContentView();
                // The favorite icon is hidden whenever the item's IsVisibleFavoriteImg is false,
                // and its picture comes from the item's FavoriteImage.
                favoriteView.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisibleFavoriteImg"));
                // The tap is attached to the wrapper view rather than the image, so the whole
                // content view is the touch target.
                favoriteView.GestureRecognizers.Add(CreateListViewTap("BindingContext.AddRemoveFavoriteTour_ClickCommand"));

                var favoriteImage = new Image
                {
                    HeightRequest = 20,
                    WidthRequest = 20
                };
                favoriteImage.SetBinding(Image.SourceProperty, new Binding("FavoriteImage"));
                favoriteView.Content = favoriteImage;
                actionsLayout.Children.Add(favoriteView);

                var shareView = new ContentView();
                shareView.GestureRecognizers.Add(CreateListViewTap("BindingContext.ShareTourDetail_ClickCommand"));
                shareView.Content = new Image
                {
                    HeightRequest = 20,
                    WidthRequest = 20,
                    Source = ImageSource.FromFile("sharing")
                };
                actionsLayout.Children.Add(shareView);

                detailsRow.Children.Add(actionsLayout);
                cardLayout.Children.Add(detailsRow);

                // Call / text agent buttons
                var footerLayout = new StackLayout
                {
                    Padding = new Thickness(0),
                    Spacing = 0
                };

                // A full-width 1-unit line separating the details from the buttons.
                footerLayout.Children.Add(new BoxView
                {
                    BackgroundColor = SeparatorColor,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 1
                });

                var buttonsRow = new StackLayout
                {
                    Padding = new Thickness(0),
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };

                buttonsRow.Children.Add(CreateAgentButton("CALL AGENT", "BindingContext.btnCallAgent_ClickCommand"));

                // Both buttons use FillAndExpand, so they split the row's width equally around
                // this 1-unit divider.
                var dividerLayout = new StackLayout();
                dividerLayout.Children.Add(new BoxView
                {
                    BackgroundColor = SeparatorColor,
                    WidthRequest = 1
                });
                buttonsRow.Children.Add(dividerLayout);

                buttonsRow.Children.Add(CreateAgentButton("TEXT AGENT", "BindingContext.btnTextAgent_ClickCommand"));

                footerLayout.Children.Add(buttonsRow);
                cardLayout.Children.Add(footerLayout);

                cardFrame.Content = cardLayout;
                rootLayout.Children.Add(cardFrame);
                cell.View = rootLayout;
                return cell;
            }

            /// <summary>
            /// Binds Text to the given property path with a format string and applies the named
            /// style. A missing key or a non-Style resource makes the cast throw.
            /// </summary>
            private Label CreateInfoLabel(string path, string format, string styleKey)
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: format));
                label.Style = (Style)FindResource(styleKey);
                label.VerticalTextAlignment = TextAlignment.Center;
                return label;
            }

            /// <summary>
            /// A horizontal StackLayout stands in for a button: the tap recognizer covers the whole
            /// 38-high strip, and the label is centred inside it.
            /// </summary>
            private StackLayout CreateAgentButton(string text, string commandPath)
            {
                var button = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 38,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    BackgroundColor = (Color)FindResource("WhiteColor"),
                    Spacing = 0,
                    Padding = new Thickness(0)
                };
                button.GestureRecognizers.Add(CreateListViewTap(commandPath));

                button.Children.Add(new Label
                {
                    Text = text,
                    Style = (Style)FindResource("ListCallTextLabelStyle"),
                    VerticalTextAlignment = TextAlignment.Center,
                    HeightRequest = 38,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                });

                return button;
            }

            /// <summary>
            /// The command binding's source is the screen's list view, so a path such as
            /// "BindingContext.ShareTourDetail_ClickCommand" resolves against the list view's
            /// BindingContext, not the row's item. The parameter binding "." has no source and so
            /// picks up the row's inherited BindingContext, which is the item itself.
            /// </summary>
            private TapGestureRecognizer CreateListViewTap(string commandPath)
            {
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: screen.VirtualToursListView));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                return tap;
            }

            /// <summary>
            /// Screen-level resources take priority over application-wide ones with the same key.
            /// </summary>
            private object FindResource(string key)
            {
                object value;
                // The null check covers a screen with no resource dictionary, which then falls
                // through to the application lookup.
                if (screen.Resources != null && screen.Resources.TryGetValue(key, out value))
                    return value;
                // The application dictionary is read through its indexer, so Application.Current
                // must be set and the key must exist there when the screen lacks it.
                return Application.Current.Resources[key];
            }
        }
    }
}
