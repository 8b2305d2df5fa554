using Xamarin.Forms;

namespace CustomControls.LayoutControls
{
    /// <summary>
    /// A StackLayout that the Android renderer draws with rounded corners and a border.
    /// </summary>
    public class RoundedBoxView : StackLayout
    {
    }
}
