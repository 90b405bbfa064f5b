/*
 * Builds the add-tours screen from XAML, then links its seller name and email fields.
 */
using RenmeTo.Helpers;
using Xamarin.Forms;

namespace RenmeTo.Views.Agent.AddTours
{
    public partial class AddToursScreen : AddToursScreenXaml
    {
        public AddToursScreen()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates these named fields.
            txtSellerName.NextView = txtSellerEmail;
        }
    }
}
