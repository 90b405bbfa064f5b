/*
 * Declares a page whose generic base is typed to AgentsInYourAreaViewModel; it adds no logic
 * itself.
 */
using RenmeTo.ViewModels.AgentsInYourArea;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.AgentsInYourArea
{
    public class AgentsInYourAreaScreenXaml : BaseContentPage<AgentsInYourAreaViewModel>
    {
        /// <summary>
        /// Empty body, so only the implicit base constructor call runs.
        /// </summary>
        public AgentsInYourAreaScreenXaml()
        {

        }
    }
}
