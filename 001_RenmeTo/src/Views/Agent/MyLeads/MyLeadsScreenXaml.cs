/*
 * Declares a page whose view model type, MyLeadsViewModel, is fixed by the BaseContentPage generic
 * argument.
 */
using RenmeTo.Helpers;
using RenmeTo.ViewModels.Agent;
using RenmeTo.Views.BaseViews;
using FFImageLoading.Forms;
using Xamarin.Forms;
using View = Xamarin.Forms.View;

namespace RenmeTo.Views.Agent.MyLeads
{
    public class MyLeadsScreenXaml: BaseContentPage<MyLeadsViewModel>
    {
        /// <summary>
        /// Sets nothing itself; construction runs only the implicit parameterless BaseContentPage
        /// constructor.
        /// </summary>
        public MyLeadsScreenXaml()
        {
            
        }
    }
}
