/*
 * A command that renames a harness wire to the string given at construction.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    public class SetHarnessWireNameCommand : EditObjectCommand
    {
        private string Name { get; }

        /// <inheritdoc cref="SetHarnessWireNameCommand" />
        public SetHarnessWireNameCommand(Layer2Id wireId, string name) : base(wireId)
        {
            Name = name;
        }
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // The name is set only when the id resolves to a HarnessWire. Otherwise nothing
            // changes.
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is HarnessWire harnessWire)
            {
                harnessWire.Name = Name;
            }
        }
    }
}
