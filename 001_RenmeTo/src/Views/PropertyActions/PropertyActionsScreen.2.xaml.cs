using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.PropertyActions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PropertyActionsScreen : PropertyActionsScreenXaml
    {
    }
}
