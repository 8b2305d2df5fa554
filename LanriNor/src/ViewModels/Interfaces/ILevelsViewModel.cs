/*
 * Read-only contract that exposes Levels, a list of IMaterialModel.
 */
using System.Collections.Generic;
using DAL.Models.Interfaces;

namespace LanriNor.ViewModels.Interfaces
{
    public interface ILevelsViewModel
    {
        IList<IMaterialModel> Levels { get; }
    }
}
