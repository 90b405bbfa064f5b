using System.Collections.ObjectModel;
using System.Threading.Tasks;
using RenmeTo.Models.Common;

namespace RenmeTo.Helpers
{
    /// <summary>
    /// What the app asks of the phone itself; each platform registers its own through DependencyService.
    /// </summary>
    public interface IApp
    {
        void UpdateBedge(int count);

        void Dial(string number);

        /// <summary>
        /// Opens the phone's location settings; true when location services are on afterwards.
        /// </summary>
        Task<bool> SetGPSService();

        /// <summary>
        /// The phone's address book.
        /// </summary>
        Task<ObservableCollection<ContactsListModel>> GetContacts();
    }
}
