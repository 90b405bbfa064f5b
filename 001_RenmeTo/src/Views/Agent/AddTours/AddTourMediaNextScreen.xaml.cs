/*
 * Xamarin.Forms page code-behind whose constructor builds the page's controls from its XAML
 * markup.
 */
using System;

using Xamarin.Forms;

namespace RenmeTo.Views.Agent.AddTours
{
  public partial class AddTourMediaNextScreen : AddTourMediaNextScreenXaml
  {
    public AddTourMediaNextScreen()
    {
      InitializeComponent();
    }

    void ReSelectRoomTapped(object sender,EventArgs e)
    {
    }
  }
}
