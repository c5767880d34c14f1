/*
 * Records external-net-name conflicts when pins are edited. Pin changes go through a lazily
 * created PinEditor. When two pins that are both on nets swap names, each gets a
 * ConflictPinNetName in the logical document's Conflicts. Before a new conflict is added, any
 * conflict the document finds for that pin is removed, and its original value is carried forward.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.Eco.ConflictManage
{
    internal class ConflictManager : BaseLogicalObjectEditor
    {
        internal ConflictManager(IPropertyCommandService propertyCommandService, System.Action<ICommand> commandOutputer = null)
         : base(propertyCommandService, commandOutputer)
        {
        }

        #region Editors
        private PinEditor pinEditor;
        /// <summary>
        /// Created on first use and given this editor's AddCommand, so its edits go through the
        /// same AddCommand as this manager's own.
        /// </summary>
        private PinEditor PinEditor
        {
            get
            {
                if (this.pinEditor is null)
                {
                    this.pinEditor = new PinEditor(this.PropertyCommandService, this.AddCommand);
                }

                return this.pinEditor;
            }
        }
        #endregion

        #region Add Logical Object Conflicts

        /// <summary>
        /// The cast assumes that any conflict the document finds for this pin is a
        /// ConflictPinNetName.
        /// </summary>
        private void AddExternalNetNameConflict(Pin pin, string newNetName, params BaseLogicalObject[] relatedObjects)
        {
            LogicalDocument doc = pin.Document;
            ConflictPinNetName existingConflictEco = (ConflictPinNetName)doc.FindConflictByObject(pin);
            string existingExtNetName = pin.ExternalNetName;

            if (existingConflictEco is not null)
            {
                this.RemoveItem<ConflictBase>(doc, existingConflictEco, nameof(LogicalDocument.Conflicts));

                // Restore original object value
                if (existingConflictEco.IsValid && !existingConflictEco.IsResolved)
                {
                    // Example: A changed to B gives a conflict with OldValue A. Changing B to C
                    // then removes that conflict and, while it is valid and unresolved, reuses A,
                    // so the new conflict spans the whole chain.
                    existingExtNetName = existingConflictEco.OldValue;
                }

                // Skip if nothing changed
                if (string.Equals(existingExtNetName, newNetName))
                {
                    // The old conflict is already removed at this point, so a pin changed back to
                    // its original value ends up with no conflict.
                    return;
                }
            }

            var conflict = new ConflictPinNetName(doc.GenObjectId())
            {
                Obj = pin,
                OldValue = existingExtNetName,
            };
            // The conflict becomes invalid once any of these related objects leaves the document.
            conflict.AddRelatedObjects(relatedObjects);

            this.AddItem<ConflictBase>(doc, conflict, nameof(LogicalDocument.Conflicts));
        }

        #endregion

        #region External Net Name

        internal void SwapPins(Pin pin1, Pin pin2)
        {
            string extNetName1 = pin1.ExternalNetName;
            string extNetName2 = pin2.ExternalNetName;

            if (string.Equals(extNetName1, extNetName2))
            {
                return;
            }

            // Both names are read before either set, so pin2 receives pin1's original name.
            this.PinEditor.SetExternalNetName(pin1, extNetName2);
            this.PinEditor.SetExternalNetName(pin2, extNetName1);

            // Conflicts are recorded only when both pins have a net; otherwise the swap is applied
            // without them.
            if (pin1.GetNet() is not null && pin2.GetNet() is not null)
            {
                this.AddExternalNetNameConflict(pin1, extNetName2, pin2);
                this.AddExternalNetNameConflict(pin2, extNetName1, pin1);
            }
        }

        /// <summary>
        /// Renames the harness pin directly and records no conflict.
        /// </summary>
        internal void SetHarnessPin(Pin harnessPin, string netName)
        {
            this.PinEditor.SetExternalNetName(harnessPin, netName);
        }
        #endregion
    }
}
