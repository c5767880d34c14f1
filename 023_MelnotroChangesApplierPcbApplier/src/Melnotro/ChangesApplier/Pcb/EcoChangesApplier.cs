/*
 * Handles "ECODifference" items differently from the other appliers. Instead of editing board
 * objects, it takes the difference object stored in the tag, marks it as assigned to the source
 * changes, and runs its ECO action in default apply mode. Tags of any other type are ignored.
 */
using Melnotro.ChangesApplier.Pcb.Appliers;
using Melnotro.Implementation.PcbObjectModel;
using RT_Comparison.Interfaces;
using RT_PCB;
using RT_Workspace;

namespace Melnotro.ChangesApplier.Pcb;

internal class EcoChangesApplier : BaseChangesApplier
{
    public EcoChangesApplier(RT_ClientServerInterface.IClient client,
        RT_LoggerInterfaces.ILogger logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "ECODifference";
    }

    public override void ApplyChanges(IPCB_Board destBoard, ICMP_ObjectDifference changes,
        object parentObject = null)
    {
        if (changes.GetTag() is Differences.Interfaces.IDifference diff)
        {
            diff.SetSynchronizeDecision(Differences.Interfaces.TSynchronizeDecision
                .UserAssignedToSourceChanges);
            diff.DoEcoAction(TECO_Mode.eECOMode_Apply_Default );
        }
    }
}
