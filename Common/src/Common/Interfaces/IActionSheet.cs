/*
 * Contract that takes a page, title, cancel text and button texts, and returns a string
 * asynchronously.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Common.Interfaces
{
    public interface IActionSheet
    {
        Task<string> UseActionSheet(Page p, string title, string cancel, params string[] buttons);
    }
}
