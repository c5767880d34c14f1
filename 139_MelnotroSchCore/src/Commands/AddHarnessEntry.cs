/*
 * Attaches a harness entry to the harness connector found by id through the edit handler, then
 * passes the changed connector back to the handler with AddOrUpdateObject.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands
{
    public class AddHarnessEntry : Command
    {
        private readonly HarnessEntry harnessEntry;
        private readonly Layer2Id harnessConnectorId;

        public AddHarnessEntry(HarnessEntry harnessEntry, Layer2Id harnessConnectorId)
        {
            this.harnessEntry = harnessEntry;
            this.harnessConnectorId = harnessConnectorId;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            // An id that resolves to nothing or to another type makes this command a silent no-op.
            if (editHandler.GetObject(harnessConnectorId) is HarnessConnector harnessConnector)
            {
                harnessConnector.AddHarnessEntry(harnessEntry);
                editHandler.AddOrUpdateObject(harnessConnector);
            }
        }
    }
}
