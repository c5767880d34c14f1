/*
 * Turns grouped project-category parameters into file-parameter view models for display. The "Type
 * of project" parameter is left out of the output, and its value only feeds the schematic icon
 * caption. For each remaining parameter, a leading file count is parsed from its value. Its name
 * selects a document kind and a caption, and the icon provider is asked for a medium-size icon
 * path for that kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.Reporting;
using Melnotro.ProjectDialogs.UI.ViewModels.Shared;
using Microsoft.WindowsAPICodePack.Shell;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities.ProjectParameters
{
    public class FilesParametersFactory
    {
        private const char EnDash = '–';

        private readonly IIconProvider iconProvider;

        public FilesParametersFactory(IIconProvider iconProvider)
        {
            this.iconProvider = iconProvider;
        }

        public IEnumerable<FilesParameterViewModel> FromProjectCategoryParameters(
            IEnumerable<GroupedParameterViewModel> projectCategoryParameters)
        {
            // If no parameter has this name, the result is null, nothing is excluded, and the
            // schematic caption's project type part is empty.
            GroupedParameterViewModel projectTypeParameter = projectCategoryParameters.FirstOrDefault(
                param => param.Name == "Type of project");

            // This projection is deferred, so an unhandled parameter name throws ArgumentException
            // only when the caller enumerates the result.
            return projectCategoryParameters
                .Where(param => param != projectTypeParameter)
                .Select(param => CreateFilesParameter(param, projectTypeParameter?.Value));
        }

        private FilesParameterViewModel CreateFilesParameter(GroupedParameterViewModel param, 
            string? projectTypeParameterValue)
        {
            int fileCount = GetFileCount(param);
            GetIconInfo(param.Name, projectTypeParameterValue, fileCount, out string iconPath, out string iconText);

            return new FilesParameterViewModel
            {
                Name = param.Name,
                Value = param.Value,
                FileCount = fileCount.ToString(),
                Source = param.Source,
                IconPath = iconPath,
                IconText = iconText
            };
        }

        /// <summary>
        /// Reads a leading integer from values such as "3 files", which yields 3. A value of "3",
        /// "three files", null or empty yields 0, because at least one space-separated word must
        /// follow the number.
        /// </summary>
        private int GetFileCount(GroupedParameterViewModel param)
        {
            int fileCount = 0;

            if (!string.IsNullOrEmpty(param.Value))
            {
                string[] splitted = param.Value.Split(' ');

                if (splitted.Length > 1 && int.TryParse(splitted[0], out int result))
                {
                    fileCount = result;
                }
            }

            return fileCount;
        }

        private void GetIconInfo(string parameterName, string? projectTypeParameterValue, int fileCount,
            out string iconPath, out string iconText)
        {
            string kindName;
            switch (parameterName)
            {
                case "SCH files":
                    kindName = "SCH";
                    // Builds the count caption, then an en dash, then the project type in lower
                    // case.
                    iconText =
                        $"{new PluralText($"{fileCount} schematic file", fileCount)} {EnDash} {projectTypeParameterValue?.ToLower()} type";
                    
                    break;

                case "PCB files":
                    kindName = "PCB";
                    iconText = new PluralText($"{fileCount} PCB file", fileCount).ToString();
                    break;

                case "OUTPUTJOB files":
                    kindName = "OUTPUTJOB";
                    iconText = new PluralText($"{fileCount} output job file", fileCount).ToString();
                    break;

                case "BOM files":
                    kindName = "BOM";
                    iconText = new PluralText($"{fileCount} BOM file", fileCount).ToString();
                    break;

                default:
                    // Any name outside the four handled kinds stops the whole enumeration.
                    throw new ArgumentException(nameof(parameterName));
            }

            // Each branch that does not throw assigns kindName, so the provider only ever receives
            // one of the four kinds.
            iconPath = iconProvider.GetIconPathByDocumentKind(kindName, Melnotro.Dxp.Interfaces.ImageSize.Medium);
        }
    }
}
