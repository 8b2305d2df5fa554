/*
 * Contract whose Compose takes a Xamarin.Essentials EmailMessage and a text string.
 */
using Xamarin.Essentials;

namespace LanriNor.Interfaces
{
    public interface IEmailSender
    {
        void Compose(EmailMessage message, string textMessage);
    }
}
