/*
 * Checks a user name and password and reports the outcome.
 */
using System.Threading.Tasks;

namespace NorviBex
{
    public interface ILoginService
    {
        Task<AuthenticationResult> ValidateLogin(string userName, string password);
    }
}
