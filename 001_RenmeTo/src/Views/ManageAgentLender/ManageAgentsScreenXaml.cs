/*
 * Declares a page class that adds no members to BaseContentPage with ManageAgentLenderViewModel as
 * its type argument.
 */
using RenmeTo.ViewModels.ManageAgentLender;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.ManageAgentLender
{
    public class ManageAgentsScreenXaml : BaseContentPage<ManageAgentLenderViewModel>
    {

    }
}
