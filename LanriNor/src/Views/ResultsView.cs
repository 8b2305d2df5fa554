/*
 * Page that only sets its title from StringResource.ResultHeaderString.
 */
using LanriNor.AppResources;
using Xamarin.Forms;

namespace LanriNor.Views
{
    public class ResultsView : ContentPage
    {
        public ResultsView()
        {
            Title = StringResource.ResultHeaderString;
        }
    }
}
