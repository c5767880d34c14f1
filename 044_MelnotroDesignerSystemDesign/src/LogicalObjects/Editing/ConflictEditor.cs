/*
 * Removes pin-net-name conflicts from a document when they touch any of the given objects. A
 * conflict matches if its Pin, or any of its RelatedObjects, is in the set. Matches are copied to
 * an array before the Remove commands for the document's Conflicts are queued, one command per
 * conflict.
 */
using Melnotro.Designer.SystemDesign.Eco.ConflictManage;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing
{
    internal class ConflictEditor : BaseLogicalObjectEditor
    {
        internal ConflictEditor(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer = null) : base(propertyCommandService, commandOutputer)
        {
        }

        internal void RemoveConflictsByObjects(IEnumerable<BaseLogicalObject> objects, LogicalDocument document)
        {
            var hashset = new HashSet<BaseLogicalObject>(objects);
            foreach (var conflict in document.Conflicts.OfType<ConflictPinNetName>().Where(c => hashset.Contains(c.Pin) || c.RelatedObjects.Any(ro=> hashset.Contains(ro))).Distinct().ToArray())
            {
                RemoveItem<ConflictBase>(document, conflict, "Conflicts");
            }
        }
    }
}
