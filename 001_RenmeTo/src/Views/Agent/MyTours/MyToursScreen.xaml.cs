using Xamarin.Forms;
using RenmeTo.ViewModels;
using RenmeTo.Models;
using CarouselView.FormsPlugin.Abstractions;
using RenmeTo.Helpers;
using RenmeTo.Views;
using RenmeTo.Navigators;

namespace RenmeTo.Views.Agent.MyTours
{
	public partial class MyToursScreen : MyToursScreenXaml
	{
    }
}
