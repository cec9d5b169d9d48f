/*
 * Refreshes the content library and then the contacts from the web service. Each request passes
 * that repository's stored etag, and a response is saved only when it is marked modified. The
 * result reflects only the contacts request, so a failed library request still lets contacts
 * update and can return true.
 */
using System;
using System.Threading.Tasks;

namespace NorviBex
{
    public class UpdateContentLibrary :IUpdateContentLibrary
    {
        IContentRepository contentRepository;
        IContactRepository contactRepository;
        INorviBexWebService webService;
        /// <summary>
        /// Set for the duration of ExecuteAsync so that overlapping runs are rejected.
        /// </summary>
        bool updating;

        public UpdateContentLibrary(INorviBexWebService webService, IContentRepository contentRepository, IContactRepository contactRepository)
        {
            this.webService = webService;
            this.contentRepository = contentRepository;
            this.contactRepository = contactRepository;
        }

        public async Task<bool> ExecuteAsync()
        {
            // A second call while one is running returns false at once.
            if (updating)
            {
                return false;
            }
            updating = true;
            var jsonServiceResult = await webService.GetResourceJson(contentRepository.GetEtag(), Constants.WebService.ContentLibraryResource);
            // Stores only a successful, modified response; otherwise the stored library stays as
            // it was.
            if (jsonServiceResult != null && jsonServiceResult.Success && jsonServiceResult.Modified)
            {
                contentRepository.StoreContentLibrary(jsonServiceResult.Json, jsonServiceResult.Etag);
            }
            jsonServiceResult = await webService.GetResourceJson(contactRepository.GetEtag(), Constants.WebService.ContactsResource);
            var success = jsonServiceResult != null && jsonServiceResult.Success;
            if (success && jsonServiceResult.Modified)
            {
                contactRepository.StoreContacts(jsonServiceResult.Json, jsonServiceResult.Etag);
            }
            updating = false;

            return success;
        }
    }
}
