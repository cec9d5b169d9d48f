/*
 * Refreshes the stored content library; MainPageViewModel awaits it before it reads the stored
 * data.
 */
using System.Threading.Tasks;

namespace NorviBex
{
    public interface IUpdateContentLibrary
    {
        Task<bool> ExecuteAsync();
    }
}
