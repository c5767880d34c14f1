/*
 * A command that sets a harness wire's tertiary color, writing the numeric value and its display
 * name together so the two stay matched.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    public class SetHarnessWireTertiaryColorCommand : EditObjectCommand
    {
        private uint Color { get; }
        public string ColorName { get; }

        /// <inheritdoc cref="SetHarnessWireTertiaryColorCommand" />
        public SetHarnessWireTertiaryColorCommand(Layer2Id wireId, uint color, string colorName) : base(wireId)
        {
            Color = color;
            ColorName = colorName;
        }
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // If the id does not resolve to a HarnessWire, neither property is written.
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is HarnessWire harnessWire)
            {
                harnessWire.TertiaryColor = Color;
                harnessWire.TertiaryColorString = ColorName;
            }
        }
    }
}
