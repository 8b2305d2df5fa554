/*
 * Declares three attached properties: BorderColor, which defaults to Color.Default, and
 * BorderThickness and RoundRadius, which both default to 0. Each has only a static getter, so in
 * code a value is written with SetValue and one of these properties. A view that never had a value
 * set returns the default, so the unboxing casts in the getters still succeed.
 */
using Xamarin.Forms;

namespace LanriNor.Effects
{
    public static class RoundedCornerProperties
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.CreateAttached("BorderColor", typeof(Color), typeof(RoundedCornerProperties), Color.Default);

        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.CreateAttached("BorderThickness", typeof(double), typeof(RoundedCornerProperties), 0d);

        public static readonly BindableProperty RoundRadiusProperty = BindableProperty.CreateAttached("RoundRadius", typeof(double), typeof(RoundedCornerProperties), 0d);

        public static Color GetBorderColor(BindableObject view) => (Color)view.GetValue(BorderColorProperty);

        public static double GetBorderThickness(BindableObject view) => (double)view.GetValue(BorderThicknessProperty);

        public static double GetRoundRadius(BindableObject view) => (double)view.GetValue(RoundRadiusProperty);
    }
}
