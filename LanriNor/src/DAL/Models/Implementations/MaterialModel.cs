/*
 * SQLite row type that LevelsViewModel reads as a level; MaterialID is the primary key and
 * ShortName a column.
 */
using DAL.Models.Interfaces;
using SQLite;

namespace DAL.Models.Implementations
{
    public class MaterialModel : IMaterialModel
    {
        [PrimaryKey]
        public int MaterialID { get; set; }

        public string ShortName { get; set; }
    }
}
