/*
 * Page whose title and single label both come from StringResource strings.
 */
using LanriNor.AppResources;
using Xamarin.Forms;

namespace LanriNor.Views
{
    public class AboutView : ContentPage
    {
        public AboutView()
        {
            Title = StringResource.AboutViewHeaderString;
            Content = new Label { Text = StringResource.AboutString };
        }
    }
}
