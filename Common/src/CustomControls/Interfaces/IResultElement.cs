/*
 * Describes a named, colored result tied to a question ID.
 */
using Xamarin.Forms;
namespace CustomControls.Interfaces
{
    public interface IResultElement
    {
        string Name { get; set; }
        Color Color { get; set; }
        int QuestionID { get; set; }
    }
}
