using Xamarin.Forms;

namespace CustomControls.ImageControls
{
    /// <summary>
    /// A StackLayout whose background is its BackImage drawable, tiled.
    /// </summary>
    public class TiledBackgroundContainer : StackLayout
    {
        public static readonly BindableProperty BackImageProperty = BindableProperty.Create(nameof(BackImage), typeof(string), typeof(TiledBackgroundContainer));

        public string BackImage
        {
            get { return (string)GetValue(BackImageProperty); }
            set { SetValue(BackImageProperty, value); }
        }
    }
}
