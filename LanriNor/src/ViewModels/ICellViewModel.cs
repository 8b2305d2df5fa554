/*
 * Read-only contract for a cell: an icon path, a name, a completion text and a done flag.
 */
namespace LanriNor.ViewModels
{
    public interface ICellViewModel
    {
        string IconPath { get; }
        string Name { get; }
        string CompletionString { get; }
        bool IsDone { get; }
    }
}
