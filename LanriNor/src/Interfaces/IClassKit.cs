/*
 * Contract with two SetupClassKitContexts overloads, an async one over concrete model lists and a
 * synchronous one over interface lists. It also has calls that start an activity, update its
 * progress, add a score and stop it, each addressed by an identifier path given as a string list
 * or array.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Models.Implementations;
using DAL.Models.Interfaces;

namespace LanriNor.Interfaces
{
    public interface IClassKit
    {
        Task SetupClassKitContexts(List<AreaModel> areasToAdd, List<TopicModel> topicsToAdd, List<MaterialModel> materialsToAdd, List<LevelTypeModel> levelTypes);
        void SetupClassKitContexts(List<IAreaModel> areasToAdd, List<ITopicModel> topicsToAdd, List<IMaterialModel> materialsToAdd, List<ILevelTypeModel> levelTypes);
        void StartActivity(List<string> identifierPath, bool asNew = false);
        void UpdateProgress(string[] identifierPath, double progress);
        void AddScore(string[] identifierPath, double score, double maxScore, string title, bool primary = false);
        void StopActivity(string[] identifierPath);
    }
}
