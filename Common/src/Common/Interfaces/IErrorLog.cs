/*
 * Contract in which Log takes a text and GetLog returns a string.
 */
namespace Common.Interfaces
{
    public interface IErrorLog
    {
        void Log(string text);
        string GetLog();
    }
}
