/*
 * Declares a settable flag for whether an image is being picked.
 */
namespace Common.Interfaces
{
    public interface IApplicationParamsProvider
    {
        bool IsPickImage { get; set; }
    }
}
