/*
 * Declares a page tied to SignUpDetailViewModel, adding nothing beyond its generic base page.
 */
using RenmeTo.ViewModels.SignUpDetail;
using RenmeTo.Views.BaseViews;

namespace RenmeTo.Views.SignUpDetail
{
    public class SignUpDetailScreenXaml : BaseContentPage<SignUpDetailViewModel>
    {
        public SignUpDetailScreenXaml()
        {

        }
    }
}
