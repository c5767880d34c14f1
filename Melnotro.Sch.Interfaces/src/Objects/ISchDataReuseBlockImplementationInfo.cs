/*
 * Records a placed reuse block: IDs and GUIDs for the block and its schematic and PCB snippets,
 * the unique IDs of its objects, document file-name mappings, parameters and a dissolved flag. The
 * block name and parameters can come from delegates.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_SystemDesign;
using System.Collections.Generic;
using System;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ReuseBlockImplementationInfo object (implemented by Melnotro.Sch.DataModel's SchDataReuseBlockImplementationInfo).
    /// </summary>
    public interface ISchDataReuseBlockImplementationInfo : ISchDataGraphicalObject
    {
        List<string> ObjectsUniqueId { get; }
        Dictionary<string, string> DocsFileNamesMappings { get; }
        /// <summary>
        /// Takes a Func getter and an Action setter for the name, while the parameter provider
        /// takes a getter only.
        /// </summary>
        void SetBlockNameProvider(Func<string> getter, Action<string> setter);
        void SetParametersProvider(Func<IEnumerable<KeyValuePair<string, string>>> getter);
        void Dissolve();
        /// <summary>
        /// All identifier properties are nullable strings, so readers must handle null.
        /// </summary>
        string? ReuseBlockId { get; set; }
        string? BlockName { get; set; }
        string? BlockServerName { get; set; }
        string? BlockDescription { get; set; }
        string? DesignItemId { get; set; }
        string? BlockVaultGuid { get; set; }
        string? BlockItemGuid { get; set; }
        string? BlockItemRevisionGuid { get; set; }
        string? SchSnippetVaultGuid { get; set; }
        string? SchSnippetItemGuid { get; set; }
        string? SchSnippetItemRevisionGuid { get; set; }
        string? PcbSnippetVaultGuid { get; set; }
        string? PcbSnippetItemGuid { get; set; }
        string? PcbSnippetItemRevisionGuid { get; set; }
        bool IsDissolved { get; set; }
        void SetRevisionFileMappingsAsString(string? value);
        /// <summary>
        /// A sequence of pairs rather than a dictionary, so the type lets a name appear more than
        /// once; DocsFileNamesMappings is a Dictionary with unique keys.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> Parameters { get; }
        void AddParameter(string name, string value);
        void ResetParameters();
    }
}
