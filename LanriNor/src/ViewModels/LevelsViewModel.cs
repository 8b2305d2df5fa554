/*
 * Supplies the levels page. The constructor reads every MaterialModel row once and then disposes
 * the connection, so later changes to the table do not reach Levels. The header image, background
 * image and header text are fixed values, the text taken from StringResource.
 */
using System.Collections.Generic;
using System.Linq;
using DAL.Models.Implementations;
using DAL.Models.Interfaces;
using LanriNor.AppResources;
using LanriNor.Interfaces;
using LanriNor.ViewModels.Interfaces;

namespace LanriNor.ViewModels
{
    /// <summary>
    /// The levels are the MaterialModel rows of the content database.
    /// </summary>
    public class LevelsViewModel : ILevelsViewModel
    {
        public LevelsViewModel(ISQLite sqlite)
        {
            using (var connection = sqlite.GetConnection())
                Levels = connection.Table<MaterialModel>().ToList<IMaterialModel>();
        }

        public IList<IMaterialModel> Levels { get; }

        public string HeaderImage => "emblem.png";

        public string HeaderText => StringResource.AreasOfStudyString;

        public string BackgroundImage => "background.png";
    }
}
