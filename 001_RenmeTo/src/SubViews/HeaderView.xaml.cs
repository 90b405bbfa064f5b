/*
 * A header bar view with an upper-cased title, a left and right image, and a command run when
 * either image is tapped. The constructor first builds the XAML elements, then sets the iOS bar
 * height by OS version and attaches tap handlers. Each bindable property's change callback pushes
 * its new value into a named element (headertext, LeftImage, RightImage). The tap handlers read
 * LeftCommand and RightCommand when the tap happens, so commands bound after construction still
 * run.
 */
using System;
using Plugin.DeviceInfo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HeaderView : ContentView
    {
        public HeaderView()
        {
                // Must run before anything else here, because mainGrid, SpacingView and the image
                // views are created by it.
                InitializeComponent();

                // Only iOS is resized; on other platforms the heights stay as the XAML sets them.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // Below 11.0 the bar is 70 tall with a 20-high spacer, and from 11.0 on it is
                    // 50 with no spacer. For example, 10.3 gives 70 and 20, while 12.1 gives 50
                    // and 0.
                    if (CrossDeviceInfo.Current.VersionNumber < Version.Parse("11.0")) {
                        // This branch runs only on iOS, so these conditional expressions always
                        // pick 70 here and 20 on the next line.
                        mainGrid.HeightRequest = Device.RuntimePlatform == Device.iOS ? 70 : 50;
                        SpacingView.HeightRequest = Device.RuntimePlatform == Device.iOS ? 20 : 0;
                    } else {
                        mainGrid.HeightRequest = 50;
                        SpacingView.HeightRequest = 0;
                    }
                }

            var tapRecognizer = new TapGestureRecognizer();
            // The command is read at tap time, so a null command makes the tap do nothing. The
            // view itself is passed as the command parameter.
            tapRecognizer.Tapped += (sender, e) =>
            {
                if (RightCommand != null)
                {
                    RightCommand.Execute(this);
                }
            };
            // The tap handler is attached to RightImageView, while the picture source goes to
            // RightImage through RightImageSource.
            RightImageView.GestureRecognizers.Add(tapRecognizer);

            var tapRecognizer2 = new TapGestureRecognizer();
            tapRecognizer2.Tapped += (sender, e) =>
            {
                if (LeftCommand != null)
                {
                    LeftCommand.Execute(this);
                }
            };
            LeftImageView.GestureRecognizers.Add(tapRecognizer2);
        }


        #region RightCommand



        /// <summary>
        /// Callers must supply a Command, and the value flows one way from the source into the view
        /// by default.
        /// </summary>
        public static BindableProperty RightCommandProperty = BindableProperty.Create(
            propertyName: "RightCommand",
            returnType: typeof(Command),
            declaringType: typeof(HeaderView),
            defaultValue: default(Command),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnRightCommandChanged);

        /// <summary>
        /// Writes the new value back into the property that just changed; the tap handler reads it
        /// from the property.
        /// </summary>
        private static void OnRightCommandChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            (bindable as HeaderView).RightCommand = (Command)newvalue;

        }

        public Command RightCommand
        {
            get { return (Command)GetValue(RightCommandProperty); }
            set { SetValue(RightCommandProperty, value); }
        }

        #endregion


        #region LeftCommand


        public static BindableProperty LeftCommandProperty = BindableProperty.Create(
            propertyName: "LeftCommand",
            returnType: typeof(Command),
            declaringType: typeof(HeaderView),
            defaultValue: default(Command),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnLeftCommandChanged);

        private static void OnLeftCommandChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            (bindable as HeaderView).LeftCommand = (Command)newvalue;

        }

        public Command LeftCommand
        {
            get { return (Command)GetValue(LeftCommandProperty); }
            set { SetValue(LeftCommandProperty, value); }
        }

        #endregion


        //HeaderText

        public static BindableProperty HeaderTextProperty = BindableProperty.Create(
            propertyName: "HeaderText",
            returnType: typeof(string),
            declaringType: typeof(HeaderView),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnHeaderTextChanged);

        /// <summary>
        /// The label shows the text capitalised; it is filled by hand because no binding links it
        /// to HeaderText. HeaderText itself is not set again, which would drop the page's binding.
        /// </summary>
        private static void OnHeaderTextChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // This is the static callback, so the instance comes from bindable.
            var control = bindable as HeaderView;
            string newvalString = (string)newvalue;
            // The new value must be a non-null string, because ToUpper is called on it directly.
            // For example, "settings" is shown as "SETTINGS", and the change is made only on the
            // label.
            control.headertext.Text = (newvalString).ToUpper();
        }

        /// <summary>
        /// Returns the text as set, not the upper-cased form shown on screen.
        /// </summary>
        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }


        //LeftImageSource

        public static BindableProperty LeftImageSourceProperty = BindableProperty.Create(
            propertyName: "LeftImageSource",
            returnType: typeof(ImageSource),
            declaringType: typeof(HeaderView),
            defaultValue: default(ImageSource),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnLeftImageSourceChanged);

        /// <summary>
        /// Besides storing the value, it copies the source into LeftImage. Without that copy, the
        /// picture would not change.
        /// </summary>
        private static void OnLeftImageSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            (bindable as HeaderView).LeftImageSource = (ImageSource)newvalue;
            (bindable as HeaderView).LeftImage.Source = (ImageSource)newvalue;

        }

        public ImageSource LeftImageSource
        {
            get { return (ImageSource)GetValue(LeftImageSourceProperty); }
            set { SetValue(LeftImageSourceProperty, value); }
        }


        //RightImageSource

        public static BindableProperty RightImageSourceProperty = BindableProperty.Create(
            propertyName: "RightImageSource",
            returnType: typeof(ImageSource),
            declaringType: typeof(HeaderView),
            defaultValue: default(ImageSource),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnRightImageSourceChanged);

        /// <summary>
        /// Same as the left side: the source is stored and also copied into RightImage, so the
        /// picture follows the binding.
        /// </summary>
        private static void OnRightImageSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            (bindable as HeaderView).RightImageSource = (ImageSource)newvalue;
            (bindable as HeaderView).RightImage.Source = (ImageSource)newvalue;

        }

        public ImageSource RightImageSource
        {
            get { return (ImageSource)GetValue(RightImageSourceProperty); }
            set { SetValue(RightImageSourceProperty, value); }
        }

    }

}
