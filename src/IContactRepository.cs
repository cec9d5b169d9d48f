/*
 * The contacts store: its ETag, saving a download, and reading the contacts.
 */
namespace NorviBex
{
    public interface IContactRepository
    {
        string GetEtag();
        void StoreContacts(string contactsJson, string etag);
        Contact[] GetContacts();
    }
}
