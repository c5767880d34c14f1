/*
 * Removes a wire label's links to wires and mirrors each removal on the wire side. Given a wire
 * id, it unlinks just that wire. Given Layer2Id.Empty, which is what the one-argument constructor
 * passes, it unlinks every wire. In both cases it runs
 * DisconnectHarnessWireCommand.CreateWithWireLabelId for each wire that was unlinked.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;
using System.Linq;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    /// <summary>
    /// When executed, this will disconnect a wire label from all objects to which it is currently sprouting.
    /// </summary>
    public class DisconnectHarnessWireLabelCommand : Base.Editor.Commands.DisconnectObjectCommand
    {
        #region Constructors
        /// <inheritdoc cref="DisconnectHarnessWireLabelCommand"/>
        public DisconnectHarnessWireLabelCommand(Layer2Id wireLabelId) : this(wireLabelId, Layer2Id.Empty)
        {

        }

        /// <inheritdoc cref="DisconnectHarnessWireLabelCommand"/>
        public DisconnectHarnessWireLabelCommand(Layer2Id wireLabelId, Layer2Id wireId) : base(wireLabelId)
        {
            WireId = wireId;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Id of wire to which the label is currently sprouting.
        /// </summary>
        private Layer2Id WireId { get; }
        #endregion

        #region Implementation of a Command
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            var wireLabel = modelEditHandler.GetObject(CoreCanvasObjectId) as HarnessWireLabel;
            // If the id is missing or resolves to something other than a label, the command ends
            // without any change.
            if (wireLabel is null)
            {
                return;
            }
            if (WireId != Layer2Id.Empty)
            {
                // The wire command runs only when the label reports that a link was actually
                // removed, so a wire the label was not attached to triggers no wire-side edit.
                if (wireLabel.DisconnectWire(WireId))
                {
                    DisconnectHarnessWireCommand.CreateWithWireLabelId(WireId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
            else
            {
                // DisconnectWires returns the ids it removed, and an empty result means no wire
                // commands run.
                var wireIds = wireLabel.DisconnectWires();
                foreach (var wireId in wireIds)
                {
                    DisconnectHarnessWireCommand.CreateWithWireLabelId(wireId, CoreCanvasObjectId).Execute(modelEditHandler);
                }
            }
        }
        #endregion
    }
}
