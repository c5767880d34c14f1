/*
 * Records one reuse block's identity: an id plus vault, item and revision identifiers for the
 * block and its schematic and PCB snippets. Only the three PCB snippet values can change after
 * construction. It keeps a list of part entries that callers fill through GetPartInfoList, and it
 * derives IsDissolved from their presence flags. Compare checks the whole identity against three
 * IFullItemGUID values without building a new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataReuseBlockInfo : ISchDataReuseBlockInfo
    {
        private readonly string id;
        private readonly string blockVaultGuid;
        private readonly string blockItemGuid;
        private readonly string blockItemRevisionGuid;
        private readonly string schSnippetVaultGuid;
        private readonly string schSnippetItemGuid;
        private readonly string schSnippetItemRevisionGuid;
        private string pcbSnippetVaultGuid;
        private string pcbSnippetItemGuid;
        private string pcbSnippetItemRevisionGuid;
        /// <summary>
        /// Never replaced; callers add and remove entries through the reference that
        /// GetPartInfoList returns.
        /// </summary>
        private readonly List<ISchDataReuseBlockPartInfo> partInfoList = new List<ISchDataReuseBlockPartInfo>();

        /// <summary>
        /// True as soon as any part is missing. With an empty list Any returns false, so a block
        /// with no recorded parts counts as not dissolved. For parts flagged true, false, true, the
        /// result is true.
        /// </summary>
        public bool IsDissolved => this.partInfoList.Any(partInfo => !partInfo.IsPresent);

        /// <summary>
        /// Stores the ten strings as given, without checks; a null value kept here compares equal
        /// only to null in Compare.
        /// </summary>
        public SchDataReuseBlockInfo(
            string id,
            string blockVaultGuid,
            string blockItemGuid,
            string blockItemRevisionGuid,
            string schSnippetVaultGuid,
            string schSnippetItemGuid,
            string schSnippetItemRevisionGuid,
            string pcbSnippetVaultGuid,
            string pcbSnippetItemGuid,
            string pcbSnippetItemRevisionGuid)
        {
            this.id = id;
            this.blockVaultGuid = blockVaultGuid;
            this.blockItemGuid = blockItemGuid;
            this.blockItemRevisionGuid = blockItemRevisionGuid;
            this.schSnippetVaultGuid = schSnippetVaultGuid;
            this.schSnippetItemGuid = schSnippetItemGuid;
            this.schSnippetItemRevisionGuid = schSnippetItemRevisionGuid;
            this.pcbSnippetVaultGuid = pcbSnippetVaultGuid;
            this.pcbSnippetItemGuid = pcbSnippetItemGuid;
            this.pcbSnippetItemRevisionGuid = pcbSnippetItemRevisionGuid;
        }

        /// <summary>
        /// Unpacks each IFullItemGUID into its vault, item and revision parts. Every argument is
        /// dereferenced, so none may be null.
        /// </summary>
        public SchDataReuseBlockInfo(
            string id,
            RT_CommonInterfaces.IFullItemGUID blockGUID,
            RT_CommonInterfaces.IFullItemGUID schGUID,
            RT_CommonInterfaces.IFullItemGUID pcbGUID)
        {
            this.id = id;
            this.blockVaultGuid = blockGUID.GetVaultGUID();
            this.blockItemGuid = blockGUID.GetItemGUID();
            this.blockItemRevisionGuid = blockGUID.GetItemRevisionGUID();
            this.schSnippetVaultGuid = schGUID.GetVaultGUID();
            this.schSnippetItemGuid = schGUID.GetItemGUID();
            this.schSnippetItemRevisionGuid = schGUID.GetItemRevisionGUID();
            this.pcbSnippetVaultGuid = pcbGUID.GetVaultGUID();
            this.pcbSnippetItemGuid = pcbGUID.GetItemGUID();
            this.pcbSnippetItemRevisionGuid = pcbGUID.GetItemRevisionGUID();
        }

        public string GetId() => this.id;
        public string GetBlockVaultGuid() => this.blockVaultGuid;
        public string GetBlockItemGuid() => this.blockItemGuid;
        public string GetBlockItemRevisionGuid() => this.blockItemRevisionGuid;
        public string GetSchSnippetVaultGuid() => this.schSnippetVaultGuid;
        public string GetSchSnippetItemGuid() => this.schSnippetItemGuid;
        public string GetSchSnippetItemRevisionGuid() => this.schSnippetItemRevisionGuid;
        public string GetPcbSnippetVaultGuid() => this.pcbSnippetVaultGuid;
        public string GetPcbSnippetItemGuid() => this.pcbSnippetItemGuid;
        public string GetPcbSnippetItemRevisionGuid() => this.pcbSnippetItemRevisionGuid;

        /// <summary>
        /// The PCB snippet identifiers are the only ones with setters; the other seven strings are
        /// readonly.
        /// </summary>
        public void SetPcbSnippetVaultGuid(string value) => this.pcbSnippetVaultGuid = value;
        public void SetPcbSnippetItemGuid(string value) => this.pcbSnippetItemGuid = value;
        public void SetPcbSnippetItemRevisionGuid(string value) => this.pcbSnippetItemRevisionGuid = value;

        /// <summary>
        /// Matches the id and all nine identifiers against the arguments, ignoring case, and stops
        /// at the first mismatch. A block built from the same id and IFullItemGUID values therefore
        /// compares true.
        /// </summary>
        public bool Compare(
            string id,
            RT_CommonInterfaces.IFullItemGUID blockGUID,
            RT_CommonInterfaces.IFullItemGUID schGUID,
            RT_CommonInterfaces.IFullItemGUID pcbGUID)
        {
            return
                string.Equals(this.GetId(), id, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.GetBlockVaultGuid(), blockGUID.GetVaultGUID(), StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.GetBlockItemGuid(), blockGUID.GetItemGUID(), StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.GetBlockItemRevisionGuid(), blockGUID.GetItemRevisionGUID(), StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.GetSchSnippetVaultGuid(), schGUID.GetVaultGUID(), StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.GetSchSnippetItemGuid(), schGUID.GetItemGUID(), StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.GetSchSnippetItemRevisionGuid(), schGUID.GetItemRevisionGUID(), StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.GetPcbSnippetVaultGuid(), pcbGUID.GetVaultGUID(), StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.GetPcbSnippetItemGuid(), pcbGUID.GetItemGUID(), StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.GetPcbSnippetItemRevisionGuid(), pcbGUID.GetItemRevisionGUID(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the live list, not a copy, so additions and IsPresent changes made by callers
        /// show up in IsDissolved.
        /// </summary>
        public List<ISchDataReuseBlockPartInfo> GetPartInfoList() => this.partInfoList;
    }
}
