// Stand-in of the phone for running the app's shared code on net10.0 (no phone, no emulator): not a rebuilt platform.
// The phone's side of the app's DependencyService interfaces: plain stand-ins that print what the phone would do.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RenmeTo.Helpers;
using RenmeTo.Models.Common;

namespace Phone
{
    public sealed class PhoneApp : IApp
    {
        /// <summary>The number on the app icon's badge: no icon is drawn here.</summary>
        public void UpdateBedge(int count) { }

        public void Dial(string number) => Console.Out.WriteLine("> call " + number);

        public Task<bool> SetGPSService() => Task.FromResult(true);

        /// <summary>
        /// The address book: the JSON list of contacts in the file DEVICE_CONTACTS names; none without it.
        /// As a phone's address book, each contact has an id and an index letter (its first name's).
        /// </summary>
        public Task<ObservableCollection<ContactsListModel>> GetContacts()
        {
            var path = PhoneSettings.Contacts;
            var contacts = path != null && File.Exists(path)
                ? JsonConvert.DeserializeObject<ObservableCollection<ContactsListModel>>(File.ReadAllText(path))
                : new ObservableCollection<ContactsListModel>();
            for (int i = 0; i < contacts.Count; i++)
            {
                contacts[i].ContactId ??= (i + 1).ToString();
                contacts[i].NameSort ??= string.IsNullOrEmpty(contacts[i].FirstName) ? "#" : contacts[i].FirstName.Substring(0, 1).ToUpperInvariant();
            }
            return Task.FromResult(contacts);
        }
    }

    /// <summary>The phone's rotation lock: nothing turns on a text screen.</summary>
    public sealed class PhoneOrientation : IOrientation
    {
        public void LockOrientation(bool isLandscape) { }

        public void UnlockOrientation() { }
    }

    public sealed class PhoneFileSystem : IFileSystem
    {
        public int GetByteCounts(string path) => (int)new FileInfo(path).Length;
    }
}
