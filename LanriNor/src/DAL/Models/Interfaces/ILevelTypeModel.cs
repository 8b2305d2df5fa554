/*
 * Interface with no members, implemented by LevelTypeModel.
 */
namespace DAL.Models.Interfaces
{
    public interface ILevelTypeModel
    {
    }
}
