/*
 * Declares a Xamarin.Forms page, typed by its base to AddToursViewModel, adding no behaviour
 * itself.
 */
using RenmeTo.ViewModels.Agent;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace RenmeTo.Views.Agent.AddTours
{
	public class AddTourMediaNextScreenXaml : BaseContentPage<AddToursViewModel>
	{
		public AddTourMediaNextScreenXaml()
		{
		}
	}
}
