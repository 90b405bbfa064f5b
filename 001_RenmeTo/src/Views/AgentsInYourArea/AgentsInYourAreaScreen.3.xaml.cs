using RenmeTo.Helpers;
using Plugin.Share;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace RenmeTo.Views.AgentsInYourArea
{
    public partial class AgentsInYourAreaScreen : AgentsInYourAreaScreenXaml
    {
        
    }
}
