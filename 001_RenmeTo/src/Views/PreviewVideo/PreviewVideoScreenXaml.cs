/*
 * Fixes the preview video page's view model as PreviewVideoPopupViewModel via BaseContentPage's
 * generic argument.
 */
using RenmeTo.Popup;
using RenmeTo.Views.BaseViews;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.PreviewVideo
{
	public class PreviewVideoScreenXaml : BaseContentPage<PreviewVideoPopupViewModel>
	{
		#region Properties





		#endregion
	}
}
