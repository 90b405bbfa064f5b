using RenmeTo.Helpers;
using RenmeTo.Renderer;
using RenmeTo.SubViews;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Plugin.Geolocator;
using Rg.Plugins.Popup.Extensions;
using RenmeTo.Entities;
using CarouselView.FormsPlugin.Abstractions;
using RenmeTo.WS;
using RenmeTo.CustomControls;

namespace RenmeTo.Views.Agent.PublicTours
{
	public partial class PublicToursScreen : PublicToursScreenXaml
	{
		public PublicToursScreen()
		{
			// Builds the page from the XAML; mapView, VirtualToursListView and other named
			// elements are null until this runs.
			InitializeComponent();
		}
    }
}
