/*
 * Defines a page typed on SignUpViewModel through BaseContentPage, whose constructor adds no setup
 * of its own.
 */
using Xamarin.Forms;
using RenmeTo.ViewModels.SignUp;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.SignUp 
{
    public class ConnectLenderOrAgentScreenXaml : BaseContentPage<SignUpViewModel>
    {
        public ConnectLenderOrAgentScreenXaml() 
        {
            
        }
    }
}
