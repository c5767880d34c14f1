/*
 * Reads a reuse block's ID, dissolved flag, block and snippet GUIDs and part infos, and compares
 * the block against an ID and three full item GUIDs.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ReuseBlockInfo object (implemented by Melnotro.Sch.DataModel's SchDataReuseBlockInfo).
    /// </summary>
    public interface ISchDataReuseBlockInfo
    {
        /// <summary>
        /// Get-only here, unlike the read-write IsDissolved on
        /// ISchDataReuseBlockImplementationInfo.
        /// </summary>
        bool IsDissolved { get; }
        string GetId();
        string GetBlockVaultGuid();
        string GetBlockItemGuid();
        string GetBlockItemRevisionGuid();
        string GetSchSnippetVaultGuid();
        string GetSchSnippetItemGuid();
        string GetSchSnippetItemRevisionGuid();
        string GetPcbSnippetVaultGuid();
        string GetPcbSnippetItemGuid();
        string GetPcbSnippetItemRevisionGuid();
        /// <summary>
        /// Only the PCB snippet GUIDs have setters; the block and schematic snippet GUIDs are
        /// read-only through this contract.
        /// </summary>
        void SetPcbSnippetVaultGuid(string value);
        void SetPcbSnippetItemGuid(string value);
        void SetPcbSnippetItemRevisionGuid(string value);
        List<ISchDataReuseBlockPartInfo> GetPartInfoList();
        bool Compare( string id, RT_CommonInterfaces.IFullItemGUID blockGUID, RT_CommonInterfaces.IFullItemGUID schGUID, RT_CommonInterfaces.IFullItemGUID pcbGUID);
    }
}
