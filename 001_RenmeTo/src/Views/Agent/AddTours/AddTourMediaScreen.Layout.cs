/*
 * Builds the tour-media page in code as one AbsoluteLayout. A header, a scrolling body and a
 * footer tab bar are stacked in one layer, with a modal-style popup layered above them. Nearly
 * every control gets its text, visibility, colours and commands through bindings, so the page only
 * shows state held by its BindingContext. The three add-video taps all go to one handler that
 * focuses a hidden room picker, and the picker's DoneCommand then runs the video command.
 * InitializePageContent must run before any of those taps, because it is what assigns
 * SelectRoomPicker and the other fields.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenmeTo.Helpers;
using RenmeTo.CustomControls;
using RenmeTo.SubViews;

namespace RenmeTo.Views.Agent.AddTours
{
    public partial class AddTourMediaScreen : AddTourMediaScreenXaml
    {
        /// <summary>
        /// The media grid, with its StyleId set to "MediaScreen". It is kept as a field so the page
        /// can reach it after layout.
        /// </summary>
        private Grid MediaScreen;
        /// <summary>
        /// A room picker that is never made visible. Taps elsewhere open it by focusing it. It
        /// stays null until InitializePageContent runs, and SelectRoomTapped would throw on a null
        /// picker.
        /// </summary>
        private BindablePicker SelectRoomPicker;
        /// <summary>
        /// The footer navigation bar placed at the bottom of the main stack.
        /// </summary>
        private AgentFooterNavigationbar AgentTab;

        /// <summary>
        /// Handles the video tile, the ADD VIDEOS label and the popup's ADD ANOTHER VIDEO label.
        /// Each one calls Focus on the hidden picker, so a room is chosen before
        /// TakeVideo_ClickCommand runs through the picker's DoneCommand.
        /// </summary>
        void SelectRoomTapped(object sender, System.EventArgs e)
        {
            SelectRoomPicker.Focus();
        }

        /// <summary>
        /// Looks up a resource key in the page's own Resources first, so a page-level entry hides
        /// an application-level entry with the same key.
        /// </summary>
        private object GetStaticResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            // Falls back to the application dictionary's indexer, which throws
            // KeyNotFoundException when the key is absent there too. Callers cast the result
            // straight to string, Color or Style, so a value of the wrong type throws
            // InvalidCastException.
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Gives plain labels shared defaults: 13-point text, the Montserrat-Regular font-family
        /// resource and vertically centred text. Callers then set colour, visibility or vertical
        /// options on the returned label.
        /// </summary>
        private Label CreateTextLabel(string text, LayoutOptions horizontalOptions)
        {
            var label = new Label
            {
                Text = text,
                HorizontalOptions = horizontalOptions,
                FontSize = 13d,
                FontFamily = (string)GetStaticResource("Montserrat-Regular"),
                VerticalTextAlignment = TextAlignment.Center
            };
            return label;
        }

        /// <summary>
        /// The popup overlay and panel are added to the root after the main stack, so they draw
        /// over it and take taps while visible. The selected-rooms list and its rows come from
        /// UploadMedia.xaml and are moved from the page into the rooms stack.
        /// </summary>
        private void InitializePageContent()
        {
            // Root layer. Children added later are drawn above earlier ones, and this order is
            // what lets the popup cover the page.
            var root = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = (Color)GetStaticResource("AppBackgroundColor")
            };

            var mainStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0d,
                Padding = new Thickness(0d)
            };
            // With AbsoluteLayoutFlags.All, the rectangle (0, 0, 1, 1) is read as proportions, so
            // the main stack fills the whole root at any screen size.
            AbsoluteLayout.SetLayoutBounds(mainStack, new Rectangle(0d, 0d, 1d, 1d));
            AbsoluteLayout.SetLayoutFlags(mainStack, AbsoluteLayoutFlags.All);

            var header = new HeaderView
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Fixed icons are set as plain values. The commands and the title are bindings, so
            // they resolve against whatever BindingContext the page has.
            header.SetValue(HeaderView.LeftImageSourceProperty, ImageSource.FromFile("back"));
            header.SetBinding(HeaderView.LeftCommandProperty, "BackCommand");
            header.SetValue(HeaderView.RightImageSourceProperty, ImageSource.FromFile("menu_grey"));
            header.SetBinding(HeaderView.RightCommandProperty, "MenuCommand");
            header.SetBinding(HeaderView.HeaderTextProperty, "ScreenTitle");
            mainStack.Children.Add(header);

            // The scroll view expands to fill the space between the header and the footer, which
            // keeps the footer pinned to the bottom of the main stack.
            var scroll = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0d)
            };
            var scrollStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0d,
                Padding = new Thickness(0d)
            };

            // No row or column definitions are set, so the cells come only from each child's
            // attached row and column. Row 0 holds the featured image and row 1 holds the video,
            // with the picker tile in column 0 and text or buttons in column 1.
            MediaScreen = new Grid
            {
                StyleId = "MediaScreen",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Start,
                RowSpacing = 40d,
                ColumnSpacing = 10d,
                Padding = new Thickness(20d, 40d, 20d, 20d)
            };

            // Featured image picker
            var featuredImageStack = new StackLayout();
            // The whole featured-image tile sits in row 0, column 0. Tapping anywhere on it runs
            // the same upload command as the FEATURE IMAGE button.
            Grid.SetRow(featuredImageStack, 0);
            Grid.SetColumn(featuredImageStack, 0);
            var featuredImageTap = new TapGestureRecognizer();
            featuredImageTap.SetBinding(TapGestureRecognizer.CommandProperty, "UploadFeaturedImage_ClickCommand");
            featuredImageStack.GestureRecognizers.Add(featuredImageTap);

            var featuredImageLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 100d,
                WidthRequest = 125d
            };
            var featuredImageFrame = new CustomFrame
            {
                Style = (Style)GetStaticResource("ImageCustomFrameStyle"),
                Padding = new Thickness(0d)
            };
            // PositionProportional keeps the 100 × 100 size absolute but places the frame
            // proportionally. In the 125 × 100 layout, an x of 0.5 gives (125 − 100) × 0.5 = 12.5,
            // which centres the frame.
            AbsoluteLayout.SetLayoutBounds(featuredImageFrame, new Rectangle(0.5, 0.5, 100d, 100d));
            AbsoluteLayout.SetLayoutFlags(featuredImageFrame, AbsoluteLayoutFlags.PositionProportional);
            var featuredImage = new CustomFFImage();
            featuredImage.SetBinding(CustomFFImage.ImgSourceProperty, "FeaturedImageUrl");
            // The same local image is used while FeaturedImageUrl loads and when it fails, so the
            // tile never shows empty.
            featuredImage.SetValue(CustomFFImage.ErrorPlaceholderProperty, ImageSource.FromFile("profile_bg"));
            featuredImage.SetValue(CustomFFImage.LoadingPlaceholderProperty, ImageSource.FromFile("profile_bg"));
            featuredImage.HeightRequest = 100d;
            featuredImage.WidthRequest = 100d;
            featuredImageFrame.Content = featuredImage;
            featuredImageLayout.Children.Add(featuredImageFrame);

            var cameraIcon = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 30d,
                WidthRequest = 30d,
                Source = ImageSource.FromFile("profile_camera")
            };
            // An x of 1 puts the icon at the right edge: (125 − 30) × 1 = 95. A y of 0.5 gives
            // (100 − 30) × 0.5 = 35, so the icon overlaps the frame's right side at mid-height.
            AbsoluteLayout.SetLayoutBounds(cameraIcon, new Rectangle(1d, 0.5, 30d, 30d));
            AbsoluteLayout.SetLayoutFlags(cameraIcon, AbsoluteLayoutFlags.PositionProportional);
            featuredImageLayout.Children.Add(cameraIcon);
            featuredImageStack.Children.Add(featuredImageLayout);
            MediaScreen.Children.Add(featuredImageStack);

            // Featured image caption
            var featuredTextStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // This caption and the button stack below share row 0, column 1. Two separate
            // view-model flags choose which of them shows. If both are true, the two stacks
            // overlap in the same cell.
            featuredTextStack.SetBinding(VisualElement.IsVisibleProperty, "textFeaturedImageIsVisible");
            Grid.SetRow(featuredTextStack, 0);
            Grid.SetColumn(featuredTextStack, 1);
            var featuredTextLabel = CreateTextLabel("FEATURE IMAGE", LayoutOptions.FillAndExpand);
            featuredTextLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            // The path "." with an explicit source binds to the source object itself, so the
            // colour comes from Keys.Color1 and not from the BindingContext.
            featuredTextLabel.SetBinding(Label.TextColorProperty, new Binding(".", source: Keys.Color1));
            featuredTextStack.Children.Add(featuredTextLabel);
            var featuredRequiredLabel = CreateTextLabel("REQUIRED", LayoutOptions.FillAndExpand);
            featuredRequiredLabel.TextColor = (Color)GetStaticResource("DarkRedColor");
            featuredTextStack.Children.Add(featuredRequiredLabel);
            MediaScreen.Children.Add(featuredTextStack);

            // Featured image button
            var featuredButtonStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Shares the caption's cell. Its visibility comes from btnFeaturedImageIsVisible.
            featuredButtonStack.SetBinding(VisualElement.IsVisibleProperty, "btnFeaturedImageIsVisible");
            Grid.SetRow(featuredButtonStack, 0);
            Grid.SetColumn(featuredButtonStack, 1);
            var featuredButtonFrame = new CustomFrame
            {
                Style = (Style)GetStaticResource("ButtonCustomFrameStyle"),
                Padding = new Thickness(0d)
            };
            var featuredButtonLabel = new Label
            {
                Text = "FEATURE IMAGE",
                Style = (Style)GetStaticResource("ButtonWhiteLabelStyle"),
                FontSize = 13d
            };
            var featuredButtonTap = new TapGestureRecognizer();
            // The tap is attached to the label, not the frame, so only the label area inside the
            // frame reacts.
            featuredButtonTap.SetBinding(TapGestureRecognizer.CommandProperty, "UploadFeaturedImage_ClickCommand");
            featuredButtonLabel.GestureRecognizers.Add(featuredButtonTap);
            featuredButtonFrame.Content = featuredButtonLabel;
            featuredButtonStack.Children.Add(featuredButtonFrame);
            var featuredButtonRequiredLabel = CreateTextLabel("*REQUIRED", LayoutOptions.CenterAndExpand);
            featuredButtonRequiredLabel.TextColor = (Color)GetStaticResource("DarkRedColor");
            featuredButtonStack.Children.Add(featuredButtonRequiredLabel);
            MediaScreen.Children.Add(featuredButtonStack);

            // Video picker
            var videoStack = new StackLayout();
            // Row 1, column 0 of the grid. Its layout uses the same 125 × 100 size and centring
            // scheme as the featured-image tile.
            Grid.SetRow(videoStack, 1);
            Grid.SetColumn(videoStack, 0);
            var videoLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 100d,
                WidthRequest = 125d
            };
            // A tap on the video tile does not run a command directly. It goes through
            // SelectRoomTapped, so a room is picked first.
            var videoTap = new TapGestureRecognizer();
            videoTap.Tapped += SelectRoomTapped;
            videoLayout.GestureRecognizers.Add(videoTap);

            var videoFrame = new CustomFrame
            {
                Style = (Style)GetStaticResource("ImageCustomFrameStyle"),
                Padding = new Thickness(0d)
            };
            AbsoluteLayout.SetLayoutBounds(videoFrame, new Rectangle(0.5, 0.5, 100d, 100d));
            AbsoluteLayout.SetLayoutFlags(videoFrame, AbsoluteLayoutFlags.PositionProportional);
            var addVideoImage = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 100d,
                WidthRequest = 100d,
                Source = ImageSource.FromFile("add_video")
            };
            AbsoluteLayout.SetLayoutBounds(addVideoImage, new Rectangle(0.5, 0.5, 100d, 100d));
            AbsoluteLayout.SetLayoutFlags(addVideoImage, AbsoluteLayoutFlags.PositionProportional);
            videoFrame.Content = addVideoImage;
            videoLayout.Children.Add(videoFrame);

            var playImage = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 50d,
                WidthRequest = 50d,
                Source = ImageSource.FromFile("play")
            };
            AbsoluteLayout.SetLayoutBounds(playImage, new Rectangle(0.5, 0.5, 50d, 50d));
            AbsoluteLayout.SetLayoutFlags(playImage, AbsoluteLayoutFlags.PositionProportional);
            videoLayout.Children.Add(playImage);

            // The picker lives inside the video tile but is created hidden. It is shown only as
            // the platform picker dialog that appears when it takes focus.
            SelectRoomPicker = new BindablePicker
            {
                StyleId = "SelectRoomPicker",
                IsVisible = false,
                Style = (Style)GetStaticResource("CustomBindablePickerStyle")
            };
            SelectRoomPicker.SetValue(BindablePicker.IsAllowNextPreviousProperty, false);
            // Next/previous buttons are turned off. Confirming a room runs TakeVideo_ClickCommand.
            SelectRoomPicker.SetBinding(BindablePicker.DoneCommandProperty, "TakeVideo_ClickCommand");
            SelectRoomPicker.SetValue(Picker.TitleProperty, "SELECT A ROOM");
            SelectRoomPicker.SetBinding(BindablePicker.ItemsSourceProperty, "TypesOfRoomsList");
            // TwoWay writes the chosen item back to RoomType, so the video command can read the
            // selected room. The choices come from TypesOfRoomsList.
            SelectRoomPicker.SetBinding(BindablePicker.SelectedItemProperty, new Binding("RoomType", BindingMode.TwoWay));
            videoLayout.Children.Add(SelectRoomPicker);
            videoStack.Children.Add(videoLayout);
            MediaScreen.Children.Add(videoStack);

            // Add videos button
            var addVideoStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(addVideoStack, 1);
            Grid.SetColumn(addVideoStack, 1);
            var addVideoFrame = new CustomFrame
            {
                Style = (Style)GetStaticResource("EntryCustomFrameStyle"),
                Padding = new Thickness(0d),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var addVideoLabel = new Label
            {
                Text = "ADD VIDEOS",
                Style = (Style)GetStaticResource("ButtonWhiteLabelStyle")
            };
            // Only the label's background is bound, so the button's colour can change with
            // view-model state while the frame's style stays fixed.
            addVideoLabel.SetBinding(VisualElement.BackgroundColorProperty, "btnAddVideoBGColor");
            addVideoLabel.FontSize = 13d;
            var addVideoTap = new TapGestureRecognizer();
            addVideoTap.Tapped += SelectRoomTapped;
            addVideoLabel.GestureRecognizers.Add(addVideoTap);
            addVideoFrame.Content = addVideoLabel;
            addVideoStack.Children.Add(addVideoFrame);

            var addVideoBottomLabel = new Label();
            // The converter is applied to btnAddVideoBottomText before display. The text's colour
            // comes from its own binding.
            addVideoBottomLabel.SetBinding(Label.TextProperty, new Binding("btnAddVideoBottomText", converter: new StringUpperCaseConverter()));
            addVideoBottomLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            addVideoBottomLabel.SetBinding(Label.TextColorProperty, "btnAddVideoBottomTextColor");
            addVideoBottomLabel.FontSize = 13d;
            addVideoBottomLabel.FontFamily = (string)GetStaticResource("Montserrat-Regular");
            addVideoBottomLabel.VerticalTextAlignment = TextAlignment.Center;
            addVideoStack.Children.Add(addVideoBottomLabel);
            MediaScreen.Children.Add(addVideoStack);

            // The grid is the first child of the scroll body, above the selected-rooms section and
            // the finish button.
            scrollStack.Children.Add(MediaScreen);

            // Selected rooms
            var roomsStack = new StackLayout
            {
                Padding = new Thickness(20d, 20d, 20d, 0d),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // Uses a XAML markup extension from code by calling ProvideValue directly with no
            // service provider. The result is cast to IValueConverter, and that cast throws if the
            // extension returns anything else.
            var listVisibilityConverter = (IValueConverter)((IMarkupExtension)new ListVisibilityHelper()).ProvideValue(null);
            // UploadMedia.xaml made the list the page's content; it leaves the page before it joins
            // the rooms stack, or replacing the content later would take it out of that stack.
            PageContent = null;
            // Visibility and items both bind to SelectedRoomsList. The converter turns the list
            // into a visibility value, so the list view's presence follows the collection.
            SelectedRoomsListView.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedRoomsList", converter: listVisibilityConverter));
            // The list does not scroll and rows cannot be selected, because it sits inside the
            // page's outer ScrollView, which does the scrolling.
            SelectedRoomsListView.SetValue(CustomListView.IsScrollableProperty, false);
            SelectedRoomsListView.BackgroundColor = Color.Transparent;
            SelectedRoomsListView.SetValue(CustomListView.IsSelectableProperty, false);
            SelectedRoomsListView.VerticalOptions = LayoutOptions.FillAndExpand;
            SelectedRoomsListView.HorizontalOptions = LayoutOptions.FillAndExpand;
            SelectedRoomsListView.SetValue(CustomListView.HasSeparatorProperty, false);
            // A TwoWay binding on ItemsSource also lets a new collection set on the list view be
            // pushed back to SelectedRoomsList.
            SelectedRoomsListView.SetBinding(ListView.ItemsSourceProperty, new Binding("SelectedRoomsList", BindingMode.TwoWay));
            roomsStack.Children.Add(SelectedRoomsListView);

            var minNotReachedStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(20d, 0d, 20d, 20d)
            };
            // The MIN NOT REACHED note sits directly under the rooms list. Only its flag controls
            // whether it shows.
            minNotReachedStack.SetBinding(VisualElement.IsVisibleProperty, "MinNotReachedTextIsVisible");
            var minNotReachedLabel = CreateTextLabel("MIN NOT REACHED", LayoutOptions.CenterAndExpand);
            minNotReachedLabel.SetBinding(Label.TextColorProperty, new Binding(".", source: Keys.Color1));
            minNotReachedStack.Children.Add(minNotReachedLabel);
            roomsStack.Children.Add(minNotReachedStack);
            scrollStack.Children.Add(roomsStack);

            // Finish tour button
            var finishTourStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Padding = new Thickness(20d, 20d, 20d, 20d)
            };
            // EndAndExpand pushes the finish button to the bottom of the scroll body when the
            // content is shorter than the screen.
            finishTourStack.SetBinding(VisualElement.IsVisibleProperty, "btnFinishTourIsVisible");
            var finishTourFrame = new CustomFrame
            {
                Style = (Style)GetStaticResource("FinishTourCustomFrameStyle"),
                Padding = new Thickness(0d),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var finishTourLabel = new Label
            {
                Text = "FINISH TOUR",
                Style = (Style)GetStaticResource("ButtonWhiteLabelStyle")
            };
            finishTourLabel.SetBinding(Label.TextColorProperty, "btnFinishTourFontColor");
            finishTourLabel.SetBinding(VisualElement.BackgroundColorProperty, "btnFinishTourBGColor");
            var finishTourTap = new TapGestureRecognizer();
            // FINISH TOUR runs btnAddTourMediaNext_ClickCommand. Its text and background colours
            // are both bound, so the view model can show an enabled or disabled look.
            finishTourTap.SetBinding(TapGestureRecognizer.CommandProperty, "btnAddTourMediaNext_ClickCommand");
            finishTourLabel.GestureRecognizers.Add(finishTourTap);
            finishTourFrame.Content = finishTourLabel;
            finishTourStack.Children.Add(finishTourFrame);
            scrollStack.Children.Add(finishTourStack);

            scroll.Content = scrollStack;
            mainStack.Children.Add(scroll);

            AgentTab = new AgentFooterNavigationbar
            {
                StyleId = "AgentTab",
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The selected-page value is bound to a fixed source, Keys.titleAddTours, and not to
            // the BindingContext.
            AgentTab.SetBinding(AgentFooterNavigationbar.SelectedPageProperty, new Binding(".", source: Keys.titleAddTours));
            mainStack.Children.Add(AgentTab);
            // The main stack is added to the root first, so both popup layers added after it sit
            // above it.
            root.Children.Add(mainStack);

            // Video saved popup
            var popupOverlay = new StackLayout
            {
                BackgroundColor = new Color(0d, 0d, 0d, 1d),
                Opacity = 0.8,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The overlay and the panel below both bind to TakeVideoPopupIsVisible, so they appear
            // and disappear together.
            popupOverlay.SetBinding(VisualElement.IsVisibleProperty, "TakeVideoPopupIsVisible");
            // The overlay covers the whole root. Its colour is opaque black with the view's
            // Opacity at 0.8, which dims the page behind it.
            AbsoluteLayout.SetLayoutBounds(popupOverlay, new Rectangle(0d, 0d, 1d, 1d));
            AbsoluteLayout.SetLayoutFlags(popupOverlay, AbsoluteLayoutFlags.All);
            // Tapping the dimmed area runs the same command as the DONE button, so tapping outside
            // the panel closes the popup. The panel is added after the overlay, so taps on its
            // buttons reach the buttons and not the overlay.
            var popupOverlayTap = new TapGestureRecognizer();
            popupOverlayTap.SetBinding(TapGestureRecognizer.CommandProperty, "TakeVideoPopupDone_ClickCommand");
            popupOverlay.GestureRecognizers.Add(popupOverlayTap);
            root.Children.Add(popupOverlay);

            var popupStack = new StackLayout
            {
                Spacing = 10d,
                Padding = new Thickness(30d),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            popupStack.SetBinding(VisualElement.IsVisibleProperty, "TakeVideoPopupIsVisible");
            // With All flags, the panel is full width and 85% of the root's height, centred
            // vertically. For a root 800 high, it is 680 high and starts at (800 − 680) × 0.5 =
            // 60.
            AbsoluteLayout.SetLayoutBounds(popupStack, new Rectangle(0.5, 0.5, 1d, 0.85));
            AbsoluteLayout.SetLayoutFlags(popupStack, AbsoluteLayoutFlags.All);

            var videoSavedLabel = CreateTextLabel("VIDEO HAS BEEN SAVED", LayoutOptions.CenterAndExpand);
            videoSavedLabel.TextColor = (Color)GetStaticResource("WhiteColor");
            popupStack.Children.Add(videoSavedLabel);

            var maxVideoLabel = CreateTextLabel("MAX VIDEO REACHED", LayoutOptions.CenterAndExpand);
            // The MAX VIDEO REACHED line has its own flag and can be hidden while the panel is
            // shown. VIDEO HAS BEEN SAVED above it is always shown with the panel.
            maxVideoLabel.SetBinding(VisualElement.IsVisibleProperty, "TakeVideoPopupMaxReachTextIsVisible");
            maxVideoLabel.TextColor = (Color)GetStaticResource("WhiteColor");
            popupStack.Children.Add(maxVideoLabel);

            // Add another video
            var addAnotherView = new ContentView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 40d
            };
            var addAnotherFrame = new CustomFrame
            {
                Style = (Style)GetStaticResource("ButtonCustomFrameStyle"),
                Padding = new Thickness(0d)
            };
            var addAnotherLabel = new Label
            {
                Text = "ADD ANOTHER VIDEO",
                Style = (Style)GetStaticResource("ButtonWhiteLabelStyle")
            };
            addAnotherLabel.SetBinding(VisualElement.BackgroundColorProperty, "btnAddVideoBGColor");
            var addAnotherTap = new TapGestureRecognizer();
            // ADD ANOTHER VIDEO goes through SelectRoomTapped like the other add-video taps, so
            // the room picker opens again.
            addAnotherTap.Tapped += SelectRoomTapped;
            addAnotherLabel.GestureRecognizers.Add(addAnotherTap);
            addAnotherFrame.Content = addAnotherLabel;
            addAnotherView.Content = addAnotherFrame;
            popupStack.Children.Add(addAnotherView);

            // Preview
            var previewView = new ContentView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 40d
            };
            var previewFrame = new CustomFrame
            {
                Style = (Style)GetStaticResource("ButtonWithRedBorderCustomFrameStyle"),
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(0d),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var previewLabel = new Label
            {
                Text = "PREVIEW",
                Style = (Style)GetStaticResource("ButtonWhiteLabelStyle"),
                BackgroundColor = Color.Transparent
            };
            var previewTap = new TapGestureRecognizer();
            // PREVIEW and RETAKE each bind their own popup command. Their frames and labels are
            // transparent, so the bordered frame style is what shows.
            previewTap.SetBinding(TapGestureRecognizer.CommandProperty, "TakeVideoPopupPreview_ClickCommand");
            previewLabel.GestureRecognizers.Add(previewTap);
            previewFrame.Content = previewLabel;
            previewView.Content = previewFrame;
            popupStack.Children.Add(previewView);

            // Retake
            var retakeView = new ContentView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 40d
            };
            var retakeFrame = new CustomFrame
            {
                Style = (Style)GetStaticResource("ButtonWithRedBorderCustomFrameStyle"),
                BackgroundColor = Color.Transparent,
                Padding = new Thickness(0d),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var retakeLabel = new Label
            {
                Text = "RETAKE",
                Style = (Style)GetStaticResource("ButtonWhiteLabelStyle"),
                BackgroundColor = Color.Transparent
            };
            var retakeTap = new TapGestureRecognizer();
            retakeTap.SetBinding(TapGestureRecognizer.CommandProperty, "TakeVideoPopupRetake_ClickCommand");
            retakeLabel.GestureRecognizers.Add(retakeTap);
            retakeFrame.Content = retakeLabel;
            retakeView.Content = retakeFrame;
            popupStack.Children.Add(retakeView);

            // Done
            var doneView = new ContentView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HeightRequest = 40d
            };
            // The DONE row's visibility follows btnFinishTourIsVisible, the same flag as the
            // finish-tour section, and not the popup flag.
            doneView.SetBinding(VisualElement.IsVisibleProperty, "btnFinishTourIsVisible");
            var doneFrame = new CustomFrame
            {
                Style = (Style)GetStaticResource("EntryCustomFrameStyle"),
                Padding = new Thickness(0d)
            };
            var doneLabel = new Label
            {
                Text = "DONE",
                Style = (Style)GetStaticResource("ButtonWhiteLabelStyle")
            };
            var doneTap = new TapGestureRecognizer();
            // DONE runs the same command as tapping the overlay.
            doneTap.SetBinding(TapGestureRecognizer.CommandProperty, "TakeVideoPopupDone_ClickCommand");
            doneLabel.GestureRecognizers.Add(doneTap);
            doneFrame.Content = doneLabel;
            doneView.Content = doneFrame;
            popupStack.Children.Add(doneView);

            // The panel is the last child added, so it draws above both the main stack and the
            // overlay.
            root.Children.Add(popupStack);

            // The finished tree replaces the page content in one assignment. It is done after the
            // rooms list has been detached and re-parented above.
            PageContent = root;
        }



    }
}
