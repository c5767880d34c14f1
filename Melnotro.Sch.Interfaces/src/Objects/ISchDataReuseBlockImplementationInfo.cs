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
        void SetBlockNameProvider(Func<string> getter, Action<string> setter);
        void SetParametersProvider(Func<IEnumerable<KeyValuePair<string, string>>> getter);
        void Dissolve();
        string? ReuseBlockId { get; }
        string? BlockName { get; }
        string? BlockServerName { get; }
        string? BlockDescription { get; }
        string? DesignItemId { get; }
        string? BlockVaultGuid { get; }
        string? BlockItemGuid { get; }
        string? BlockItemRevisionGuid { get; }
        string? SchSnippetVaultGuid { get; }
        string? SchSnippetItemGuid { get; }
        string? SchSnippetItemRevisionGuid { get; }
        string? PcbSnippetVaultGuid { get; }
        string? PcbSnippetItemGuid { get; }
        string? PcbSnippetItemRevisionGuid { get; }
        bool IsDissolved { get; }
        void SetRevisionFileMappingsAsString(string? value);
        IEnumerable<KeyValuePair<string, string>> Parameters { get; }
        void AddParameter(string name, string value);
    }
}
