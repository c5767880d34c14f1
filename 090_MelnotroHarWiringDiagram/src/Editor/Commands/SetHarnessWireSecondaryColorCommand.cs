/*
 * A command that sets a harness wire's secondary color, writing the numeric value and its display
 * name together so the two stay matched.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    public class SetHarnessWireSecondaryColorCommand : EditObjectCommand
    {
        private uint Color { get; }
        public string ColorName { get; }

        /// <inheritdoc cref="SetHarnessWireSecondaryColorCommand" />
        public SetHarnessWireSecondaryColorCommand(Layer2Id wireId, uint color, string colorName) : base(wireId)
        {
            Color = color;
            ColorName = colorName;
        }
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // If the id does not resolve to a HarnessWire, the command leaves everything
            // unchanged.
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is HarnessWire harnessWire)
            {
                harnessWire.SecondaryColor = Color;
                harnessWire.SecondaryColorString = ColorName;
            }
        }
    }
}
