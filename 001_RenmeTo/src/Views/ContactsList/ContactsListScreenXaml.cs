/*
 * Declares a page class typed to ContactsListViewModel through the generic BaseContentPage, adding
 * no members of its own.
 */
using RenmeTo.ViewModels.ContactsList;
using RenmeTo.Views.BaseViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenmeTo.Views.ContactsList
{
    public class ContactsListScreenXaml : BaseContentPage<ContactsListViewModel>
    {
        /// <summary>
        /// Does nothing beyond the implicit call to the parameterless base constructor.
        /// </summary>
        public ContactsListScreenXaml()
        {
      
        }
    }
}
