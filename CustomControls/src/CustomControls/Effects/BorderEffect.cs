/*
 * Declares an attached bool, HasNoBorder, which defaults to false and has static get and set
 * accessors, plus a routing effect that Xamarin.Forms resolves by the id LanriNor.BorderEffect, so
 * platform code has to export an effect under that group and name.
 */
using Xamarin.Forms;

namespace CustomControls.Effects
{
    public class BorderEffect : RoutingEffect
    {
        public static readonly BindableProperty HasNoBorderProperty = BindableProperty.CreateAttached("HasNoBorder", typeof(bool), typeof(BorderEffect), false);

        public BorderEffect() : base("LanriNor.BorderEffect")
        {
        }

        public static bool GetHasNoBorder(BindableObject view) => (bool)view.GetValue(HasNoBorderProperty);

        public static void SetHasNoBorder(BindableObject view, bool value) => view.SetValue(HasNoBorderProperty, value);
    }
}
