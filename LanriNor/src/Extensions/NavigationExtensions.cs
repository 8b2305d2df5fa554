/*
 * Wraps INavigation: it pushes a new MaterialView for a material id or a new AboutView, pops one
 * page, or pops back to the root. Each call returns the navigation task so that callers can await
 * it.
 */
using System.Threading.Tasks;
using LanriNor.Views;
using Xamarin.Forms;

namespace LanriNor.Extensions
{
    public static class NavigationExtensions
    {
        public static Task GoToMaterial(this INavigation navigation, int materialId) => navigation.PushAsync(new MaterialView(materialId));

        public static Task MoveToHome(this INavigation navigation) => navigation.PopToRootAsync();

        public static Task MoveToAbout(this INavigation navigation) => navigation.PushAsync(new AboutView());

        public static Task MoveBack(this INavigation navigation) => navigation.PopAsync();
    }
}
