using RenmeTo.DependencyServices.Contracts;
using RenmeTo.Entities;
using RenmeTo.Utility.Services.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static RenmeTo.Utility.HelperMethods;

namespace RenmeTo.Views.PropertyActions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PropertyActionsScreen : PropertyActionsScreenXaml
    {
    }
}
