/*
 * Holds a single string constant, RateAppTitle, for shared use.
 */
namespace Common
{
    public static class Settings
    {
        public const string RateAppTitle = "Do you like the app?";
    }
}
