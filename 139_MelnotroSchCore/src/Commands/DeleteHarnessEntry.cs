/*
 * Removes a harness entry from the harness connector that owns it, after PinBaseDisconnect; the
 * entry is not passed to DeleteObject.
 */
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class DeleteHarnessEntry : Command
    {
        private readonly Layer2Id harnessEntryId;

        public DeleteHarnessEntry(Layer2Id harnessEntryId)
        {
            this.harnessEntryId = harnessEntryId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // The null-conditional lets a missing id fall through, and an entry not owned by a
            // harness connector is skipped too.
            if (editHandler.GetObject(harnessEntryId)?.OwnerObject is HarnessConnector harnessConnector)
            {
                new PinBaseDisconnect(harnessEntryId).Execute(editHandler);
                harnessConnector.RemoveHarnessEntry(harnessEntryId);
            }
        }
    }
}
