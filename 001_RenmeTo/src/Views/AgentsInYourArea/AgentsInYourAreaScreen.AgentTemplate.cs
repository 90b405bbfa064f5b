/*
 * Builds, in code, the row template for this screen's agents list: each row is a card with a photo
 * and an optional sticker overlay, the name, select and share actions, address, phone, a logo, and
 * a strip with call and text buttons. Every shown value is bound to a property of the row's item.
 * Every tap is bound through CreateListViewTap to a command on the list view's BindingContext,
 * with the row item as the parameter. Styles, colours and fonts come from GetTemplateResource. The
 * template's factory lambda runs each time the list creates a cell, so no view object is shared
 * between rows.
 */
using FFImageLoading.Forms;
using RenmeTo.CustomControls;
using RenmeTo.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;


namespace RenmeTo.Views.AgentsInYourArea
{
    public partial class AgentsInYourAreaScreen : AgentsInYourAreaScreenXaml
    {
        /// <summary>
        /// Shared by the horizontal line above the call/text strip and by the vertical line between
        /// those two buttons.
        /// </summary>
        private static readonly Color DividerColor = Color.FromRgb(198, 199, 202);

        /// <summary>
        /// Only wraps the factory in a DataTemplate. No view is built until the list asks for a
        /// cell, so resources and AgentsInYourAreaListView are looked up at that point, not when
        /// this method is called.
        /// </summary>
        private DataTemplate CreateAgentItemTemplate()
        {
            return new DataTemplate(() =>
            {
                // The 65-unit agent photo. Its source is bound to the item's ImageFilePath, and
                // the same local image is given to both placeholder properties below.
                var agentImage = new CustomFFImage
                {
                    HeightRequest = 65,
                    WidthRequest = 65,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                agentImage.SetBinding(CustomFFImage.ImgSourceProperty, "ImageFilePath");
                agentImage.SetValue(CustomFFImage.ErrorPlaceholderProperty, ImageSource.FromFile("add_user"));
                agentImage.SetValue(CustomFFImage.LoadingPlaceholderProperty, ImageSource.FromFile("add_user"));

                // The style is set first, but a locally set Padding takes precedence over any
                // padding the style sets, whatever the order.
                var imageFrame = new CustomFrame
                {
                    Style = (Style)GetTemplateResource("ImageCustomFrameStyle"),
                    Padding = new Thickness(0),
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Content = agentImage
                };

                // The 10-unit padding puts the framed photo at (10,10) inside the RelativeLayout,
                // so the sticker placed at (0,0) covers the photo's top-left corner and part of
                // this padding.
                var imageHolder = new StackLayout
                {
                    Padding = new Thickness(10),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Children = { imageFrame }
                };

                var stickerImage = new Image
                {
                    Source = "sticker",
                    Aspect = Aspect.Fill,
                    HeightRequest = 60
                };
                // The item's IsStickerVisible decides per row whether the overlay shows. Its space
                // in the RelativeLayout does not push other views either way.
                stickerImage.SetBinding(VisualElement.IsVisibleProperty, "IsStickerVisible");

                // Both children are constrained to the RelativeLayout's origin, so the sticker is
                // drawn over the top-left of the photo instead of beside it.
                var imageContainer = new RelativeLayout
                {
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill
                };
                // Order matters: the later child is drawn on top, so the sticker must be added
                // after the photo to stay visible over it.
                imageContainer.Children.Add(imageHolder, Constraint.Constant(0), Constraint.Constant(0));
                imageContainer.Children.Add(stickerImage, Constraint.Constant(0), Constraint.Constant(0));

                var nameLabel = new CustomLabel();
                // The converter shows the name in upper case, and the address below does the same.
                // The underlying item value is not changed.
                nameLabel.SetBinding(Label.TextProperty, new Binding("FullName", converter: new StringUpperCaseConverter()));
                // Alignment and layout options are set after the style, and these local values
                // take precedence over the style's values.
                nameLabel.Style = (Style)GetTemplateResource("ListAddressLabelStyle");
                nameLabel.VerticalTextAlignment = TextAlignment.Center;
                nameLabel.HorizontalOptions = LayoutOptions.FillAndExpand;

                // The font family is read from a resource and cast to string, so the cast throws
                // if that key holds a non-string value.
                var selectLabel = new Label
                {
                    Text = "SELECT",
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 9,
                    FontFamily = (string)GetTemplateResource("Montserrat-Regular")
                };
                // The SELECT text colour and the background below are both bound to the item, so
                // the item decides how this button looks. The frame's border colour is fixed.
                selectLabel.SetBinding(Label.TextColorProperty, "SelectedButtonTextColor");

                var selectBackground = new ContentView
                {
                    Padding = new Thickness(5, 3, 5, 3),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Content = selectLabel
                };
                selectBackground.SetBinding(VisualElement.BackgroundColorProperty, "SelectedButtonBackgroundColor");

                // A square frame with a 1-unit border in DarkRedColor and no shadow, drawn around
                // the bound background.
                var selectFrame = new CustomFrame();
                selectFrame.SetValue(CustomFrame.RadiusProperty, 0d);
                selectFrame.BorderColor = (Color)GetTemplateResource("DarkRedColor");
                selectFrame.SetValue(CustomFrame.BorderWidthProperty, 1d);
                selectFrame.Padding = new Thickness(0);
                selectFrame.HasShadow = false;
                selectFrame.SetValue(CustomFrame.HasBorderProperty, true);
                selectFrame.VerticalOptions = LayoutOptions.Center;
                selectFrame.HorizontalOptions = LayoutOptions.Center;
                selectFrame.Content = selectBackground;

                var selectButton = new ContentView
                {
                    Padding = new Thickness(0),
                    Content = selectFrame
                };
                // A tap on SELECT runs ConnectAgentLenderCommand from the list's binding context,
                // passing this row's item.
                selectButton.GestureRecognizers.Add(CreateListViewTap("ConnectAgentLenderCommand"));

                var shareButton = new ContentView
                {
                    Content = new Image
                    {
                        HeightRequest = 20,
                        WidthRequest = 20,
                        Source = "sharing"
                    }
                };
                // The share icon has no bound state. The tap on its wrapper runs
                // ShareAgentDetail_ClickCommand with the row item.
                shareButton.GestureRecognizers.Add(CreateListViewTap("ShareAgentDetail_ClickCommand"));

                var actionsLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 15,
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.End,
                    Children = { selectButton, shareButton }
                };

                // nameLabel is FillAndExpand, so it takes the spare width and pushes the SELECT
                // and share actions to the right end of the row.
                var nameRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children = { nameLabel, actionsLayout }
                };

                var addressLabel = new CustomLabel();
                addressLabel.SetBinding(Label.TextProperty, new Binding("Address", converter: new StringUpperCaseConverter()));
                addressLabel.Style = (Style)GetTemplateResource("ListAddressLabelStyle");
                addressLabel.VerticalTextAlignment = TextAlignment.Center;

                var phoneLabel = new Label();
                // StringFormat adds the prefix on display, so a Mobile value of 5551234 shows as
                // "PHONE : 5551234".
                phoneLabel.SetBinding(Label.TextProperty, new Binding("Mobile", stringFormat: "PHONE : {0}"));
                phoneLabel.Style = (Style)GetTemplateResource("ListBedBathLabelStyle");
                phoneLabel.VerticalTextAlignment = TextAlignment.Center;

                var phoneRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 0),
                    Children = { phoneLabel }
                };

                var contactLayout = new StackLayout
                {
                    Padding = new Thickness(0),
                    Children = { addressLabel, phoneRow }
                };

                // The 40-unit logo is bound to LogoFilePath and uses its own placeholder image for
                // both loading and error.
                var logoImage = new CustomFFImage
                {
                    HeightRequest = 40,
                    WidthRequest = 40,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                logoImage.SetBinding(CustomFFImage.ImgSourceProperty, "LogoFilePath");
                logoImage.SetValue(CustomFFImage.ErrorPlaceholderProperty, ImageSource.FromFile("add_building"));
                logoImage.SetValue(CustomFFImage.LoadingPlaceholderProperty, ImageSource.FromFile("add_building"));

                // EndAndExpand lets the logo take the spare width of detailRow and sit at its
                // right end, next to the address and phone.
                var logoLayout = new StackLayout
                {
                    Padding = new Thickness(0),
                    Spacing = 0,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.End,
                    Children = { logoImage }
                };

                var detailRow = new StackLayout
                {
                    Padding = new Thickness(0),
                    Orientation = StackOrientation.Horizontal,
                    Children = { contactLayout, logoLayout }
                };

                var detailsLayout = new StackLayout
                {
                    Padding = new Thickness(0),
                    Spacing = 10,
                    Children = { nameRow, detailRow }
                };

                // There is no left padding because imageHolder's 10-unit padding already separates
                // the photo from this text column.
                var detailsContainer = new StackLayout
                {
                    Padding = new Thickness(0, 10, 10, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children = { detailsLayout }
                };

                // The photo column and the text column sit side by side. Only detailsContainer
                // expands, so the photo keeps its requested size.
                var agentRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Padding = new Thickness(0, 5, 5, 0),
                    Children = { imageContainer, detailsContainer }
                };

                var topDivider = new BoxView
                {
                    BackgroundColor = DividerColor,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 1
                };

                // A StackLayout is used as a button: the tap recognizer makes the whole 38-unit
                // white area clickable, not just the label.
                var callButton = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 38,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    BackgroundColor = (Color)GetTemplateResource("WhiteColor"),
                    Spacing = 0,
                    Padding = new Thickness(0)
                };
                // Runs btnCallAgent_ClickCommand with the row item as its parameter.
                callButton.GestureRecognizers.Add(CreateListViewTap("btnCallAgent_ClickCommand"));
                callButton.Children.Add(new Label
                {
                    Text = "CALL AGENT",
                    Style = (Style)GetTemplateResource("ListCallTextLabelStyle"),
                    VerticalTextAlignment = TextAlignment.Center,
                    HeightRequest = 38,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                });

                // The StackLayout wrapper holds the 1-unit-wide BoxView that draws the vertical
                // line between CALL AGENT and TEXT AGENT.
                var buttonDivider = new StackLayout
                {
                    Children =
                    {
                        new BoxView
                        {
                            BackgroundColor = DividerColor,
                            WidthRequest = 1
                        }
                    }
                };

                // Mirrors callButton in size and style, so the two halves of the strip match. Only
                // the text and the command differ.
                var textButton = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 38,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    BackgroundColor = (Color)GetTemplateResource("WhiteColor"),
                    Spacing = 0,
                    Padding = new Thickness(0)
                };
                // Runs btnTextAgent_ClickCommand with the row item as its parameter.
                textButton.GestureRecognizers.Add(CreateListViewTap("btnTextAgent_ClickCommand"));
                textButton.Children.Add(new Label
                {
                    Text = "TEXT AGENT",
                    Style = (Style)GetTemplateResource("ListCallTextLabelStyle"),
                    VerticalTextAlignment = TextAlignment.Center,
                    HeightRequest = 38,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                });

                // callButton and textButton are both FillAndExpand, so the row's spare width is
                // split between them, with the divider in between.
                var buttonsRow = new StackLayout
                {
                    Padding = new Thickness(0),
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    Children = { callButton, buttonDivider, textButton }
                };

                // Zero spacing keeps the top divider line directly against the buttons.
                var buttonsLayout = new StackLayout
                {
                    Padding = new Thickness(0),
                    Spacing = 0,
                    Children = { topDivider, buttonsRow }
                };

                var cardContent = new StackLayout
                {
                    BackgroundColor = Color.White,
                    Padding = new Thickness(0),
                    Spacing = 0,
                    Children = { agentRow, buttonsLayout }
                };

                // The card's look comes from ListCustomFrameStyle. The local zero Padding
                // overrides any padding in that style, so the content reaches the frame's edges.
                var cardFrame = new CustomFrame
                {
                    Style = (Style)GetTemplateResource("ListCustomFrameStyle"),
                    Padding = new Thickness(0),
                    Content = cardContent
                };

                // The 20-unit bottom padding leaves a gap under each card, where
                // EntryBackgroundColor shows between rows.
                var rootLayout = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0, 0, 0, 20),
                    BackgroundColor = (Color)GetTemplateResource("EntryBackgroundColor"),
                    Children = { cardFrame }
                };

                // The ViewCell is the only object the list receives. Its view tree inherits the
                // row item as its BindingContext, and the bindings above depend on that.
                return new ViewCell { View = rootLayout };
            });
        }

        /// <summary>
        /// Binds the command through AgentsInYourAreaListView rather than the row item, so each
        /// button reaches the list's view model. For example, "ConnectAgentLenderCommand" becomes
        /// the path "BindingContext.ConnectAgentLenderCommand". If that path doesn't resolve, the
        /// binding yields no command and the tap does nothing.
        /// </summary>
        private TapGestureRecognizer CreateListViewTap(string commandName)
        {
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext." + commandName, source: AgentsInYourAreaListView));
            // The "." path has no explicit source, so it resolves against the recognizer's
            // inherited BindingContext and passes the row item itself to the command.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            return tap;
        }

        /// <summary>
        /// Looks up the page's own Resources first, so a key defined there wins over the
        /// application-wide one.
        /// </summary>
        private object GetTemplateResource(string key)
        {
            object value;
            // Resources can be null when the page defines none; the null check skips straight to
            // the application dictionary.
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            // This indexer throws KeyNotFoundException when the key is in neither dictionary,
            // which makes a misspelled style or colour key fail as soon as a cell is built.
            return Application.Current.Resources[key];
        }
    }
}
