/*
 * Stores the contacts JSON and its ETag in one ContactStore row, reusing that row on every store.
 * It parses the JSON into Contact objects on the first read and keeps the array until the next
 * StoreContacts clears it.
 */
using System.Linq;
using Newtonsoft.Json;

namespace NorviBex
{
    public class Contact
    {
        public string Name { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// Keeps the club's contacts as one JSON row, parsed once until the next store.
    /// </summary>
    public class ContactRepository : IContactRepository
    {
        private ILocalDb localDb;
        /// <summary>
        /// The parsed cache; null means the stored JSON has not been read yet.
        /// </summary>
        private Contact[] contacts;

        public ContactRepository(ILocalDb localDb)
        {
            this.localDb = localDb;
        }

        public string GetEtag()
        {
            var contactStore = localDb.ReturnTable<ContactStore>().FirstOrDefault();

            // No row yet, so the caller gets a null ETag and GetResourceJson sends no
            // If-None-Match, which forces a full download.
            if (contactStore == null)
            {
                return null;
            }

            return contactStore.Etag;
        }

        public void StoreContacts(string contactsJson, string etag)
        {
            var contactStore = localDb.ReturnTable<ContactStore>().FirstOrDefault();

            // A new row has Id zero, so SaveItem inserts it; after that the same row is updated,
            // which keeps the table to one row.
            if (contactStore == null)
            {
                contactStore = new ContactStore();
            }

            contactStore.Content = contactsJson;
            contactStore.Etag = etag;

            localDb.SaveItem(contactStore);

            // Dropping the cache makes the next GetContacts parse the JSON just stored.
            contacts = null;
        }

        public Contact[] GetContacts()
        {
            if (contacts == null)
            {
                var contactStore = localDb.ReturnTable<ContactStore>().FirstOrDefault();

                // The empty result is not cached, so each call checks the database again until
                // contacts are stored.
                if (contactStore == null || contactStore.Content == null)
                {
                    return new Contact[] { };
                }

                contacts = JsonConvert.DeserializeObject<Contact[]>(contactStore.Content);
            }

            return contacts;
        }
    }
}
