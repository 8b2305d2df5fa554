/*
 * Contract whose only method, GetEmail, returns a string asynchronously.
 */
using System.Threading.Tasks;

namespace Common.Interfaces
{
    public interface INativeAccountManager
    {
        Task<string> GetEmail();
    }
}
