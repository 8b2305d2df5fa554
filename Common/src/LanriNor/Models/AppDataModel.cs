/*
 * Plain data holder that pairs a RateResult with an int EnterNumber.
 */
using Common.Enums;

namespace LanriNor.Models
{
    public class AppDataModel
    {
        public RateResult RateResult { get; set; }
        public int EnterNumber { get; set; }
    }
}
