/*
 * Converts a Xamarin.Forms color to an NGraphics color, passing R, G, B and A through unchanged.
 */
namespace CustomControls.Extentions
{
    public static class ColorExtentions
    {
        public static NGraphics.Color ToNgraphicsColor(this Xamarin.Forms.Color color)
        {
            return new NGraphics.Color(color.R, color.G, color.B, color.A);
        }
    }
}
