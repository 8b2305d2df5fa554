/*
 * Interface with no members, implemented by AreaModel.
 */
namespace DAL.Models.Interfaces
{
    public interface IAreaModel
    {
    }
}
