/*
 * Async result of an item revision read. It gives the found revisions as a count, by index, by
 * GUID or as a list.
 */
using System;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.VaultClient.Async
{
    internal sealed class UlbItemRevisionsResult : UlbResult<IULB_ItemRevision>, IULB_ItemRevisionsResult
    {
        public UlbItemRevisionsResult(IEDM_AsyncCallback callback, IEDM_AsyncContext context, string vaultGuid) : base(callback, context, vaultGuid)
        {
        }

        public bool GetFound() => Objects.Count != 0;

        public int GetItemRevisionCount() => Objects.Count;

        /// <summary>
        /// No range check here, so an index outside 0 to count minus one throws from the list.
        /// </summary>
        public IULB_ItemRevision GetItemRevision(int argIndex) => Objects[argIndex];

        public IULB_ItemRevision GetFirstItemRevision() => Objects.Count != 0 ? Objects[0] : null;

        /// <summary>
        /// GUIDs are compared ignoring case. Returns the first match, or null when nothing matches.
        /// </summary>
        public IULB_ItemRevision GetItemRevisionByGUID(string argGUID) => Objects.Find(r => string.Equals(r.GetGUID(), argGUID, StringComparison.OrdinalIgnoreCase));

        public rt_basic.IInterfaceList GetItemRevisions() => ToInterfaceList();
    }
}
