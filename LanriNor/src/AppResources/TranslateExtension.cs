using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanriNor.AppResources
{
    /// <summary>
    /// Gives the StringResource string whose key is Text.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider) => StringResource.ResourceManager.GetString(Text, StringResource.Culture);
    }
}
