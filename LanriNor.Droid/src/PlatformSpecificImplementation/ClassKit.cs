/*
 * Satisfies the IClassKit contract on Android through the Xamarin.Forms dependency registration,
 * so callers resolving IClassKit can set up contexts, start and stop activities, and report
 * progress and scores without platform checks. No member keeps state or needs calls in any order.
 */
using LanriNor.Interfaces;
using DAL.Models.Implementations;
using DAL.Models.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.PlatformSpecificImplementation.ClassKit))]
namespace LanriNor.Droid.PlatformSpecificImplementation
{
    /// <summary>
    /// Every member is a no-op on Android.
    /// </summary>
    public class ClassKit : IClassKit
    {
        /// <summary>
        /// Returns a completed task so awaiting callers continue immediately.
        /// </summary>
        public Task SetupClassKitContexts(List<AreaModel> areasToAdd, List<TopicModel> topicsToAdd, List<MaterialModel> materialsToAdd, List<LevelTypeModel> levelTypes)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// This overload takes the interface model types and returns void, so callers can't await
        /// it as they can the Task overload.
        /// </summary>
        public void SetupClassKitContexts(List<IAreaModel> areasToAdd, List<ITopicModel> topicsToAdd, List<IMaterialModel> materialsToAdd, List<ILevelTypeModel> levelTypes)
        {

        }

        /// <summary>
        /// asNew is ignored because no activity is ever started.
        /// </summary>
        public void StartActivity(List<string> identifierPath, bool asNew = false)
        {
        }

        public void UpdateProgress(string[] identifierPath, double progress)
        {
        }

        public void AddScore(string[] identifierPath, double score, double maxScore, string title, bool primary = false)
        {
        }

        public void StopActivity(string[] identifierPath)
        {

        }
    }
}
