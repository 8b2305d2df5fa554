using Xamarin.Forms;

namespace CustomControls.Buttons
{
    /// <summary>
    /// A level button: a tap executes Command with CommandParameter.
    /// </summary>
    public class HexagonButton : Button
    {
        public bool IsDrawTick { get; set; }
    }
}
