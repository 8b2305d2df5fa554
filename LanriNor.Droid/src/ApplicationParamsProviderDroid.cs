/*
 * Exposes the IsPickImage flag of MainApplication to shared code; both accessors cast the
 * application context, so it must be a MainApplication.
 */
using Common.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.ApplicationParamsProviderDroid))]
namespace LanriNor.Droid
{
    public class ApplicationParamsProviderDroid : IApplicationParamsProvider
    {
        public bool IsPickImage
        {
            get => ((MainApplication) Android.App.Application.Context).IsPickImage;
            set => ((MainApplication) Android.App.Application.Context).IsPickImage = value;
        }
    }
}
