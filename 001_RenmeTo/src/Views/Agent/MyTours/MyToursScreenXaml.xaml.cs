/*
 * Defines a page that passes MyToursViewModel to its generic base and adds no behaviour of its
 * own.
 */
using RenmeTo.ViewModels.Agent;
using RenmeTo.Views.BaseViews;


namespace RenmeTo.Views.Agent.MyTours
{
    public class MyToursScreenXaml : BaseContentPage<MyToursViewModel>
    {

        public MyToursScreenXaml()
        {
        }

    }
}
