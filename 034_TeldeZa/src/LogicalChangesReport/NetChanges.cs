/*
 * Change entry for one net that can hold nested object changes. It reports zero differences of its
 * own, and its AddItem only defers to the base container without indexing anything.
 */
using TeldeZa.Contracts.Report;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;
using RT_Workspace;
namespace TeldeZa.LogicalChangesReport
{
    public class NetChanges : ChangesContainer<INet>
    {
        public NetChanges(INet baseNet, INet net, TCMP_ChangesKind changesKind, IChangesContainer owner, string uniqueIdPath, string handle, string caption)
            : base(baseNet, net, changesKind, owner, uniqueIdPath, handle, caption)
        {
        }

        public INet BaseNet => BaseObject;
        public INet Net => Object;

        public override int DifferenceCount => 0;

        public override void AddItem(ObjectChanges item)
        {
            base.AddItem(item);
        }
    }
}
