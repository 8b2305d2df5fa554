using System.IO;
using LanriNor.AppResources;
using Xamarin.Forms;

namespace LanriNor.Views
{
    /// <summary>
    /// Shows a material's default HTML page from the pages folder.
    /// </summary>
    public class MaterialView : ContentPage
    {
        public MaterialView(int materialId)
        {
            var pagesPath = DependencyService.Get<IFilesPath>().PagesPath;
            Content = new WebView { Source = "file://" + Path.Combine(pagesPath, materialId.ToString(), StringResource.DefaultPage) };
        }
    }
}
