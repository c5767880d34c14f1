/*
 * Change entry for one object, holding its base and current versions, its change kind and child
 * entries such as parts, pins or parameters. DifferenceCount is zero, because differences are
 * counted by DocumentChanges through its handle index.
 */
using System.Diagnostics;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Report;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;
using RT_Workspace;
namespace TeldeZa.LogicalChangesReport
{
    [DebuggerDisplay("{ObjectKind} | {Handle} | {DisplayText} | {ChangesKind} | {NetItemChangesKind}")]
    public class ObjectChanges : ChangesContainer<IDMObject>, INetItemChanges
    {
        public ObjectChanges(IDMObject baseObject, IDMObject obj, TCMP_ChangesKind changesKind, IChangesContainer owner, string uniqueIdPath, string handle, string displayText)
            : base(baseObject, obj, changesKind, owner, uniqueIdPath, handle, displayText)
        {
        }

        public NetItemChangesKind NetItemChangesKind { get; set; }

        public override int DifferenceCount => 0;
    }
}
