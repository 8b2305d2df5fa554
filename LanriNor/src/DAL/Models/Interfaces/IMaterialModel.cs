/*
 * Contract for MaterialID and ShortName, implemented by MaterialModel and listed by
 * ILevelsViewModel.
 */
namespace DAL.Models.Interfaces
{
    public interface IMaterialModel
    {
        int MaterialID { get; set; }
        string ShortName { get; set; }
    }
}
