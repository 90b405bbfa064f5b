using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;
using System;

namespace RenmeTo.Popups
{
    /// <summary>
    /// Рамка для отображения прогресса загрузки и действий
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressView : PopupPage
    {
        public ProgressView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The XAML background tap names this handler; it stays empty so tapping does nothing.
        /// </summary>
        public void OnBackGroundTapped(object sender, EventArgs e)
        {
        }
    }
}
