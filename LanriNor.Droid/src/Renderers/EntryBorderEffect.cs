/*
 * Android side of the shared BorderEffect: when the element's HasNoBorder flag is set, the native
 * control gets a transparent background and fixed padding; detaching restores nothing.
 */
using CustomControls.Effects;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportEffect(typeof(LanriNor.Droid.Renderers.EntryBorderEffect), nameof(BorderEffect))]

namespace LanriNor.Droid.Renderers
{
    public class EntryBorderEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            try
            {
                if (BorderEffect.GetHasNoBorder(this.Element))
                {
                    Control.SetBackgroundColor(Color.Transparent.ToAndroid());
                    // The padding values are raw pixels (left, top, right, bottom), so they don't
                    // scale with screen density.
                    Control.SetPadding(0, 10, 0, 5);
                }
            }
            catch (Exception ex)
            {

                System.Console.WriteLine("Cannot set property on attached control. Error: {0}", ex.Message);
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
