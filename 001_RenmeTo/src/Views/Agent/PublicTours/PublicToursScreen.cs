/*
 * Builds a Xamarin.Forms page whose constructor only loads the layout declared in its markup.
 */
using RenmeTo.Helpers;
using RenmeTo.SubViews;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Plugin.Geolocator;
using CarouselView.FormsPlugin.Abstractions;
using RenmeTo.CustomControls;

namespace RenmeTo.Views.Agent.PublicTours
{
	public partial class PublicToursScreen : PublicToursScreenXaml
	{
		public PublicToursScreen()
		{
			// Named controls from the markup stay null until this runs.
			InitializeComponent();
		}
    }
}
