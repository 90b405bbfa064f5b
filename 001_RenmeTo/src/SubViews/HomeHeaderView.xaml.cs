/*
 * Header bar view whose height and top spacer are set by iOS version, and whose right-hand image
 * forwards taps to a bindable command. The bindable properties write their new values back into
 * the view. A RightImageSource change is also copied onto the RightImage element, while
 * RightCommand is read at tap time by the recognizer attached in the constructor.
 */
using System;
using Plugin.DeviceInfo;
using Xamarin.Forms;

namespace RenmeTo.SubViews
{
	public partial class HomeHeaderView : ContentView
	{
		public HomeHeaderView()
		{
			InitializeComponent();

			// Only iOS changes the heights here; on other platforms the sizes from the markup are
			// left as they are.
			if (Device.RuntimePlatform == Device.iOS)
			{

                // Before iOS 11 the grid is 70 high with a 20-high spacer above the content; from
                // 11.0 on it is 50 high with no spacer. Inside this branch the platform is always
                // iOS, so the ternaries resolve to 70 and 20.
                if (CrossDeviceInfo.Current.VersionNumber < Version.Parse("11.0"))
                {
                    mainGrid.HeightRequest = Device.RuntimePlatform == Device.iOS ? 70 : 50;
                    SpacingView.HeightRequest = Device.RuntimePlatform == Device.iOS ? 20 : 0;
                }
                else
                {
                    mainGrid.HeightRequest = 50;
                    SpacingView.HeightRequest = 0;
                }

			}

			// The command is read on each tap, so a binding set after construction still takes
			// effect. With no command bound the tap does nothing, and the view itself is passed as
			// the command parameter.
			var rightImageTapRecognizer = new TapGestureRecognizer();
			rightImageTapRecognizer.Tapped += (sender, e) =>
			{
				if (RightCommand != null)
			 	{
					RightCommand.Execute(this);
			 	}
			};
			RightImageView.GestureRecognizers.Add(rightImageTapRecognizer);
		}


		public static BindableProperty RightCommandProperty =
			BindableProperty.Create(propertyName: "RightCommand",
									returnType: typeof(Command),
									declaringType: typeof(HomeHeaderView),
									defaultValue: null,
									propertyChanged: OnRightCommandChanged);

		private static void OnRightCommandChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			var control = bindable as HomeHeaderView;
			control.RightCommand = (Command)newvalue;
		}

		public Command RightCommand
		{
			get
			{
				return (Command)GetValue(RightCommandProperty);
			}
			set
			{
				SetValue(RightCommandProperty, value);
			}
		}

		public static BindableProperty LeftCommandProperty =
			BindableProperty.Create(propertyName: "LeftCommand",
									returnType: typeof(Command),
									declaringType: typeof(HomeHeaderView),
									defaultValue: null,
									propertyChanged: OnLeftCommandChanged);

		private static void OnLeftCommandChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			var control = bindable as HomeHeaderView;
			control.LeftCommand = (Command)newvalue;
		}

		public Command LeftCommand
		{
			get
			{
				return (Command)GetValue(LeftCommandProperty);
			}
			set
			{
				SetValue(LeftCommandProperty, value);
			}
		}

		public static BindableProperty RightImageSourceProperty =
			BindableProperty.Create(propertyName: "RightImageSource",
									returnType: typeof(ImageSource),
									declaringType: typeof(HomeHeaderView),
									defaultValue: null,
									propertyChanged: OnRightImageSourceChanged);

		/// <summary>
		/// Besides storing the value, this pushes it to the RightImage element so the displayed
		/// image follows the binding.
		/// </summary>
		private static void OnRightImageSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			var control = bindable as HomeHeaderView;
			control.RightImageSource = (ImageSource)newvalue;
			control.RightImage.Source = (ImageSource)newvalue;
		}

		public ImageSource RightImageSource
		{
			get
			{
				return (ImageSource)GetValue(RightImageSourceProperty);
			}
			set
			{
				SetValue(RightImageSourceProperty, value);
			}
		}
	}
}
