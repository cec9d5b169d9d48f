/*
 * The web API: resource downloads made conditional on an ETag, and logging in.
 */
using System.Threading.Tasks;

namespace NorviBex
{
    public interface INorviBexWebService
    {
        Task<JsonServiceResult> GetResourceJson(string etag, string resource);
        Task<AuthenticationResult> Login(string userName, string password);
    }
}
