/*
 * Fixes the keyboard-aware page base to AddToursViewModel, adding no members.
 */
using RenmeTo.ViewModels.Agent;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Agent.AddTours
{
    public class AddTourMediaScreenXaml : KeyboardUpAwareContentPage<AddToursViewModel>
    {
    }
}
