/*
 * A command that, when run, writes a numeric border color and its display name onto a harness wire
 * together, so the value and the name stay in step.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    public class SetHarnessWireBorderColorCommand : EditObjectCommand
    {
        private uint Color { get; }
        public string ColorName { get; }

        /// <inheritdoc cref="SetHarnessWireBorderColorCommand" />
        public SetHarnessWireBorderColorCommand(Layer2Id wireId, uint color, string colorName) : base(wireId)
        {
            Color = color;
            ColorName = colorName;
        }
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // If the id no longer resolves to a HarnessWire, neither value is written and the
            // command does nothing.
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is HarnessWire harnessWire)
            {
                harnessWire.BorderColor = Color;
                harnessWire.BorderColorString = ColorName;
            }
        }
    }
}
