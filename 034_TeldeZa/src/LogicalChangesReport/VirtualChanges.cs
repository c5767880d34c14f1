/*
 * Change entry with no base or current object, carrying only kind, handle, display text and an
 * ObjectKindStr supplied by the caller.
 */
using TeldeZa.Contracts.Report;
using RT_Comparison.Interfaces;
namespace TeldeZa.LogicalChangesReport
{
    public class VirtualChanges : ObjectChanges
    {
        public VirtualChanges(TCMP_ChangesKind changesKind, IChangesContainer owner, string handle, string displayText, string objectKindStr)
            : base(null, null, changesKind, owner, null, handle, displayText)
        {
            ObjectKindStr = objectKindStr;
        }
        
        public override string ObjectKindStr { get; }
    }
}
