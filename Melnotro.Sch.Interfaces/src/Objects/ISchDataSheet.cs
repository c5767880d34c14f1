/*
 * Extends the schematic document contract with what a sheet records about reuse blocks, both
 * dissolved ones and the info list, plus a flag for unsaved unique id changes, a post-import
 * fix-up step, net color caching and the sheet number parameter.
 */
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Sheet object (implemented by Melnotro.Sch.DataModel's SchDataSheet).
    /// </summary>
    public interface ISchDataSheet : ISchDataDocument
    {
        string ReuseBlockRevisionGuid { get; set; }
        IEnumerable<ISchDataReuseBlockImplementationInfo> DissolvedReuseBlocks { get; }
        void FixPropertiesAfterImport();
        bool GetHasUnsavedUniqueIdsChanges();
        void SetHasUnsavedUniqueIdsChanges(bool value);
        void ResetPartsGeneralField();
        bool IsManagedByDDM();
        void AddDissolvedReuseBlockInfo(string dissolvedReuseBlockId, ISchDataReuseBlockImplementationInfo dissolvedReuseBlock);
        /// <summary>
        /// Fills a list the caller supplies rather than returning a new one.
        /// </summary>
        void FillDissolvedReuseBlocksListForSave(ISchDataObjectList list);
        List<ISchDataReuseBlockInfo> GetReuseBlockInfoList();
        void SetNetColorsCache(Compilation.INetColorsCache value);
        ISchDataParameter GetSheetNumberParameter();
    }
}
