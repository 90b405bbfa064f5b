using Xamarin.Forms;
using CarouselView.FormsPlugin.Abstractions;
using RenmeTo.Helpers;

namespace RenmeTo.Views.Agent.MyTours
{
	public partial class MyToursScreen : MyToursScreenXaml
	{
		public MyToursScreen()
		{
			InitializeComponent();
			// Each row is built by CreateMyTourCell, whose taps bind through MyToursListView.
			MyToursListView.ItemTemplate = new DataTemplate(CreateMyTourCell);
		}
    }
}
