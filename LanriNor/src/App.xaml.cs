/*
 * Starts the app on a navigation stack rooted at LevelsView, whose view model reads the levels
 * through the platform's ISQLite service; Sleep only wraps Task.Delay.
 */
using System.Threading.Tasks;
using LanriNor.Interfaces;
using LanriNor.ViewModels;
using LanriNor.Views;
using Xamarin.Forms;

namespace LanriNor
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            MainPage = new NavigationPage(new LevelsView(new LevelsViewModel(DependencyService.Get<ISQLite>())));
        }

        public static Task Sleep(int milliseconds) => Task.Delay(milliseconds);
    }
}
