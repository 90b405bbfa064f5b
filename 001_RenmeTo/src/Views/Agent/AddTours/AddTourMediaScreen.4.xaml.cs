using RenmeTo.ViewModels.AgentViewModels.AddTour;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.Agent.AddTours
{
    [XamlFilePath("Views/Agent/AddTours/AddTourMediaScreen.xaml")]
    public partial class AddTourMediaScreen : AddTourMediaScreenXaml
    {
        public AddTourMediaScreen()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Closes the generic page type so the XAML root element can name it without type arguments.
    /// </summary>
    public abstract class AddTourMediaScreenXaml : KeyboardUpAwareContentPage<UploadVideoViewModel> { }
}
