/*
 * Asks the user to rate the app through an action sheet on the top page of the navigation stack
 * and maps the answer to a RateResult.
 */
using System.Threading.Tasks;
using Common;
using Common.Enums;
using Common.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.RateAppAndroid))]
namespace LanriNor.Droid
{
    public class RateAppAndroid : IRateApp
    {
        IErrorLog logger = DependencyService.Get<IErrorLog>();

        public async Task<RateResult> RateApp()
        {
            logger.Log("Rate with popup");
            var index = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count - 1;
            var choice = await Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack[index]
            .DisplayActionSheet(
                Settings.RateAppTitle,
                null,
                 null,
                 "Rate Lanrinor", "Remind me later", "Don't remind me later"
                );

            // The cases must match the button texts exactly; choosing to rate opens the store page
            // before returning Rate.
            switch (choice)
            {
                case "Rate Lanrinor":
                    await Launcher.OpenAsync(new System.Uri(FilePathDroid.AppMarketUrl));

                    return RateResult.Rate;
                case "Remind me later":
                    return RateResult.Ask;
                case "Don't remind me later":
                    return RateResult.DontRate;

            }

            // A null or unmatched choice is treated as Ask.
            return RateResult.Ask;
        }
    }
}
