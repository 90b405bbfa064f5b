using RenmeTo.Classes;
using RenmeTo.Classes.Requests;
using RenmeTo.Helpers;
using RenmeTo.Views.PopupPages;
using Plugin.Share;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace RenmeTo.Views.AgentsInYourArea
{
    public partial class AgentsInYourAreaScreen : AgentsInYourAreaScreenXaml
    {
        
    }
}
