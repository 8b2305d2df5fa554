/*
 * Interface with no members, implemented by TopicModel.
 */
namespace DAL.Models.Interfaces
{
    public interface ITopicModel
    {
    }
}
