/*
 * Empty class that implements the empty IAreaModel interface.
 */
using DAL.Models.Interfaces;

namespace DAL.Models.Implementations
{
    public class AreaModel : IAreaModel
    {
    }
}
