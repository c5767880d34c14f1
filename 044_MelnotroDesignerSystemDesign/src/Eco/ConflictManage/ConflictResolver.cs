/*
 * Applies conflict resolutions to the logical model: it marks conflicts resolved, renames pins
 * and, when a net has no defined name, the net as well, and swaps pins through a
 * PhysicalConnectionEditor. Both editors are built lazily and share this editor's property command
 * service and AddCommand. Net names set during this resolver's lifetime are remembered, so a net
 * is not renamed to the same value twice.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.Eco.ConflictManage
{
    internal class ConflictResolver : BaseLogicalObjectEditor
    {
        /// <summary>
        /// Per-instance map from each net to the name this resolver last gave it. It is never
        /// cleared, so it lasts as long as the resolver.
        /// </summary>
        private readonly Dictionary<BaseNet, string> newInternalNetNames = new();

        internal ConflictResolver(IPropertyCommandService propertyCommandService, System.Action<ICommand> commandOutputer = null)
             : base(propertyCommandService, commandOutputer)
        {
        }

        #region Editors

        private PinEditor pinEditor;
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
        
        private PhysicalConnectionEditor physicalConnectionEditor;
        private PhysicalConnectionEditor PhysicalConnectionEditor
        {
            get
            {
                if (this.physicalConnectionEditor is null)
                {
                    this.physicalConnectionEditor = new PhysicalConnectionEditor(this.PropertyCommandService, this.AddCommand);
                }

                return this.physicalConnectionEditor;
            }
        }

        #endregion

        #region Conflicts Resolving

        /// <summary>
        /// The conflict stays in the document. Once IsResolved is true, ConflictManager no longer
        /// restores OldValue from it.
        /// </summary>
        internal void Resolve(ConflictBase conflict)
        {
            this.SetProperty(conflict, c => c.IsResolved, true);
        }

        #endregion

        #region Internal Net Name

        private void SetInternalNetName(BaseNet net, string newName)
        {
            // Compared against the remembered name, not the net's current DefinedName, so only a
            // repeat from this resolver is skipped.
            if (this.newInternalNetNames.TryGetValue(net, out string alreadyNewName) && string.Equals(alreadyNewName, newName))
            {
                return;
            }

            this.SetProperty(net, n => n.DefinedName, newName);
            this.newInternalNetNames[net] = newName;
        }

        internal void SetExternalNetName(Pin pin, string newName, bool updateInternalNetNameIfNeeded = false)
        {
            // The net is renamed only when asked, and only when the pin has a net whose
            // DefinedName is null or empty. Example: setting two pins on such a net both to GND
            // renames the net once.
            if (updateInternalNetNameIfNeeded)
            {
                BaseNet net = pin.GetNet();
                if (net is not null && string.IsNullOrEmpty(net.DefinedName))
                {
                    this.SetInternalNetName(net, newName);
                }
            }

            // The pin is renamed whatever happened to the net.
            this.PinEditor.SetExternalNetName(pin, newName);
        }

        #endregion

        #region Swap Pins

        /// <summary>
        /// Both swaps are passed unchanged to the PhysicalConnectionEditor.
        /// </summary>
        internal void SwapMatedPins(Pin pin1, Pin pin2)
        {
            this.PhysicalConnectionEditor.SwapMatedPins(pin1, pin2);
        }

        internal void SwapPins(Pin pin1, Pin pin2)
        {
            this.PhysicalConnectionEditor.SwapPins(pin1, pin2);
        }

        #endregion

        #region Harness Pin

        /// <summary>
        /// Same direct pin rename as SetExternalNetName, without the net update.
        /// </summary>
        internal void SetHarnessPins(Pin harnessPin, string netName)
        {
            this.PinEditor.SetExternalNetName(harnessPin, netName);
        }

        #endregion
    }
}
