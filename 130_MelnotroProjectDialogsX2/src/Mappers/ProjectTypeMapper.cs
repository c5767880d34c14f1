/*
 * Translates between the project-type strings stored on managed projects and the ProjectType enum,
 * using one lookup table and its inversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.Interfaces.Mappers;

namespace Melnotro.ProjectDialogs.X2.Mappers
{
    /// <summary>
    /// The string keys are matched case-insensitively. ToString returns the constant exactly as
    /// listed, such as "SystemDesign" for ProjectType.SystemDesign.
    /// </summary>
    public class ProjectTypeMapper : IProjectTypeMapper
    {
        private static IReadOnlyDictionary<string, ProjectType> ConstantToEnumMap { get; } =
            new Dictionary<string, ProjectType>(StringComparer.OrdinalIgnoreCase)
            {
                { "PCBPROJECT", ProjectType.Pcb },
                { "SystemDesign", ProjectType.SystemDesign },
                { "INTEGRATEDLIBRARY", ProjectType.IntegratedLibrary },
                { "SCRIPTPROJECT", ProjectType.Script },
                { "HarnessDesign", ProjectType.Harness },
            };

        /// <summary>
        /// Built by swapping keys and values at type initialisation. ToDictionary throws there if
        /// two strings map to the same enum value, so each enum value may appear only once in the
        /// table above.
        /// </summary>
        private static IReadOnlyDictionary<ProjectType, string> EnumToConstantMap { get; } =
            ConstantToEnumMap.ToDictionary(pair => pair.Value, pair => pair.Key);

        public ProjectType ToEnum(string kind)
        {
            // Null and empty strings return early because TryGetValue on a Dictionary throws for a
            // null key.
            if (string.IsNullOrEmpty(kind))
            {
                return ProjectType.OtherOrNone;
            }

            // For example "pcbproject" gives ProjectType.Pcb, while "PcbProject2" falls through to
            // OtherOrNone.
            if (ConstantToEnumMap.TryGetValue(kind, out var result))
            {
                return result;
            }

            return ProjectType.OtherOrNone;
        }

        public string ToString(ProjectType type)
        {
            if (EnumToConstantMap.TryGetValue(type, out var result))
            {
                return result;
            }

            // Enum values absent from the table, including OtherOrNone, give an empty string
            // rather than null.
            return string.Empty;
        }
    }
}
