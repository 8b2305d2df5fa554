/*
 * Contract that saves and reads back a RateResult and an int enter number, and asynchronously
 * loads an AppDataModel holding both.
 */
using System.Threading.Tasks;
using Common.Enums;
using LanriNor.Models;

namespace Common.Interfaces
{
    public interface IAccountDataStoreManager
    {
        void SaveUserRateResult(RateResult result);
        Task<AppDataModel> GetAccount();
        void SaveEnterNumber(int enterNumber);
        RateResult GetUserRateResult();
        int GetEnterNumber();
    }
}
