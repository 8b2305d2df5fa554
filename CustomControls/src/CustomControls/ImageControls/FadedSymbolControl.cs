/*
 * Shows the image named by the Image property at 0.2 opacity. Each change of the bindable builds a
 * new Image and puts it in Content, so the view stays empty until Image first gets a non-null
 * value.
 */
using Xamarin.Forms;

namespace CustomControls.ImageControls
{
    public class FadedSymbolControl : ContentView
    {
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(string), typeof(FadedSymbolControl), propertyChanged: (bindable, oldValue, newValue) =>
            ((FadedSymbolControl)bindable).Content = new Xamarin.Forms.Image { Source = (string)newValue, Opacity = 0.2 });

        public string Image
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }
    }
}
