/*
 * Contract with three parameterless calls: Landscape, All and Portrait.
 */
namespace Common.Interfaces
{
    public interface IOrientationService
    {
        void Landscape();
        void All();
        void Portrait();
    }
}
