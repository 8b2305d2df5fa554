/*
 * Keeps one AppDataModel as JSON in Xamarin.Essentials secure storage under the ServiceId key.
 * Each save loads the current model, changes one field, clears secure storage and writes the whole
 * model back. The getters load the model and block the calling thread until the read finishes.
 */
using System;
using System.Threading.Tasks;
using LanriNor.Models;
using Common.Enums;
using Common.Interfaces;
using Newtonsoft.Json;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.AccountDataStoreManager))]
namespace LanriNor.Droid
{
    public class AccountDataStoreManager : IAccountDataStoreManager
    {
        private const string ServiceId = "D5C00E71-A0F0-4285-93B8-FB95355D2A3F";

        public async void SaveUserRateResult(RateResult result)
        {
            AppDataModel currentModel = await GetAccount();
            currentModel.RateResult = result;
            // RemoveAll clears every secure-storage entry of the app, not only ServiceId, so the
            // model written next is left as the only entry.
            DeleteCredentials();
            await SecureStorage.SetAsync(ServiceId, JsonConvert.SerializeObject(currentModel));
        }



        public async Task<AppDataModel> GetAccount()
        {
            // Any exception from reading or parsing is written to the console and replaced by a
            // new default AppDataModel, so callers get a model rather than an exception.
            try
            {
                var model = await SecureStorage.GetAsync(ServiceId);
                return JsonConvert.DeserializeObject<AppDataModel>(model);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return new AppDataModel();
            }
        }

        private AppDataModel GetAccountSync()
        {
            var account = GetAccount();
            account.Wait();
            return account.Result;
        }

        public async void SaveEnterNumber(int enterNumber)
        {
            AppDataModel currentModel = await GetAccount();
            currentModel.EnterNumber = enterNumber;
            DeleteCredentials();
            await SecureStorage.SetAsync(ServiceId, JsonConvert.SerializeObject(currentModel));

        }

        /// <summary>
        /// Ask is returned when no model comes back.
        /// </summary>
        public RateResult GetUserRateResult() => GetAccountSync()?.RateResult ?? RateResult.Ask;

        public int GetEnterNumber() => GetAccountSync().EnterNumber;

        private void DeleteCredentials()
        {
            try
            {
                SecureStorage.RemoveAll();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
