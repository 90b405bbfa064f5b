using RenmeTo.ViewModels.BaseViewModels;

namespace RenmeTo.ViewModels.AboutAgentTours
{
    /// <summary>
    /// AboutAgentToursScreen shows fixed text; it binds only the base members (ScreenTitle and
    /// the header's BackCommand).
    /// </summary>
    public class AboutAgentToursViewModel : BaseViewModel
    {
        public AboutAgentToursViewModel()
        {

        }
    }
}
