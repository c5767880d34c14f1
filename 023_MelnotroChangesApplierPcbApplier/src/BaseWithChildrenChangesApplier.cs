/*
 * Routes the nested differences of a parent object to child appliers. Derived classes fill
 * ChildrenAppliers in RegisterChildrenAppliers, which the base constructor calls.
 * GetChildrenChanges lists and sorts the child differences, and ProcessChildren then applies each
 * one with the first child applier whose object kind matches.
 */
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System.Collections.Generic;
using System.Linq;
using PCBInterfaces;
using RT_ClientServerInterface;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class BaseWithChildrenChangesApplier : BaseChangesApplier
    {
        protected List<BaseChangesApplier> ChildrenAppliers { get; } = new List<BaseChangesApplier>();

        public BaseWithChildrenChangesApplier(IClient client, ILogger logger = null) : base(client, logger)
        {
            // This is a virtual call made from the constructor, so an override runs before the
            // derived constructor's own body.
            RegisterChildrenAppliers();
        }

        protected virtual void RegisterChildrenAppliers()
        {
            ChildrenAppliers.Clear();
        }

        protected virtual List<ICMP_ObjectDifference> GetChildrenChanges(ICMP_ObjectDifference parentChanges)
        {
            var childrenChanges = DiffHelper.EnumerateObjectDifferences(parentChanges, false, false).ToList();
            SortChanges(childrenChanges);

            return childrenChanges;
        }

        protected void ProcessChildren(List<ICMP_ObjectDifference> childrenChanges, object parentObject)
        {
            for (int i = 0; i < childrenChanges.Count; i++)
            {
                var childChange = childrenChanges[i];
                // The first matching applier wins, so registration order decides overlaps. A child
                // with no matching applier is skipped without any log.
                var childApplier = ChildrenAppliers.FirstOrDefault(applier => applier.IsSupportedObjectKind(childChange.GetObjectKind()));
                if (childApplier != null)
                {
                    childApplier.Callback = Callback;
                    childApplier.ApplyChanges(DestinationBoard, childChange, parentObject);
                    // A flush happens only at the end of a run of same-kind children. For kinds
                    // [A, A, B], A's applier is flushed after index 1 and B's after index 2.
                    if (i == childrenChanges.Count - 1 || childChange.GetObjectKind() != childrenChanges[i + 1].GetObjectKind())
                    {
                        childApplier.Flush();
                    }
                }
            }
        }
    }
}
