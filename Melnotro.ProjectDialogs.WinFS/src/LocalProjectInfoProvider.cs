using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.WinFS
{
    /// <summary>
    /// What a project file tells of its project: the managed project and vault it is linked to
    /// (its [Design] section's ManagedProjectGUID and VaultGUID) and when it was last written; the
    /// file extension of each project kind.
    /// </summary>
    internal class LocalProjectInfoProvider : ILocalProjectInfoProvider
    {
        internal static readonly IReadOnlyDictionary<ProjectType, string> Extensions = new Dictionary<ProjectType, string>
        {
            { ProjectType.Pcb, ".PrjPcb" },
            { ProjectType.Multiboard, ".PrjMbd" },
            { ProjectType.IntegratedLibrary, ".LibPkg" },
            { ProjectType.Script, ".PrjScr" },
            { ProjectType.Harness, ".PrjHar" },
        };

        /// <summary>The kind of a project file by its extension, whatever its case; null for another file.</summary>
        internal static ProjectType? TypeOf(string path)
        {
            var extension = Path.GetExtension(path);
            var match = Extensions.FirstOrDefault(e => string.Equals(e.Value, extension, StringComparison.OrdinalIgnoreCase));
            return match.Value == null ? (ProjectType?)null : match.Key;
        }

        public ProjectFileContents GetInfo(string path)
        {
            var design = ReadSection(path, "Design");
            return new ProjectFileContents
            {
                ManagedProjectGuid = design.TryGetValue("ManagedProjectGUID", out var project) ? project : string.Empty,
                VaultGuid = design.TryGetValue("VaultGUID", out var vault) ? vault : string.Empty,
                LastModified = File.GetLastWriteTime(path)
            };
        }

        public string GetProjectExtensionByType(ProjectType type) =>
            Extensions.TryGetValue(type, out var extension) ? extension : string.Empty;

        /// <summary>The keys and values of an INI file's section (names compared without case); empty without it.</summary>
        private static Dictionary<string, string> ReadSection(string path, string section)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var inSection = false;
            foreach (var raw in File.ReadLines(path))
            {
                var line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                var equals = line.IndexOf('=');
                if (inSection && equals > 0 && !values.ContainsKey(line.Substring(0, equals).Trim()))
                    values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return values;
        }
    }
}
