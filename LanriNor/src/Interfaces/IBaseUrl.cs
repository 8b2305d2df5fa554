/*
 * Contract whose only method, Get, takes nothing and returns a string.
 */
namespace LanriNor.Interfaces
{
    public interface IBaseUrl
    {
        string Get();
    }
}
