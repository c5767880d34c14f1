/*
 * A command that sets a harness wire's primary color. It writes the numeric value to Color and the
 * display name to PrimaryColorString.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    public class SetHarnessWireColorCommand : EditObjectCommand
    {
        private uint Color { get; }
        public string ColorName { get; }

        /// <inheritdoc cref="SetHarnessWireColorCommand" />
        public SetHarnessWireColorCommand(Layer2Id wireId, uint color, string colorName) : base(wireId)
        {
            Color = color;
            ColorName = colorName;
        }
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // Nothing is written unless the id resolves to a HarnessWire. When it does, the value
            // and the name are set together.
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is HarnessWire harnessWire)
            {
                harnessWire.Color = Color;
                harnessWire.PrimaryColorString = ColorName;
            }
        }
    }
}
