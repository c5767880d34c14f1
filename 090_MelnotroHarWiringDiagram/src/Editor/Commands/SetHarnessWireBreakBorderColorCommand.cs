/*
 * A command that writes a numeric border color and its display name onto a harness wire break in
 * one step, so the value and the name stay in step.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    public class SetHarnessWireBreakBorderColorCommand : EditObjectCommand
    {
        private uint Color { get; }
        public string ColorName { get; }

        /// <inheritdoc cref="SetHarnessWireBreakBorderColorCommand" />
        public SetHarnessWireBreakBorderColorCommand(Layer2Id wireBreakId, uint color, string colorName) : base(wireBreakId)
        {
            Color = color;
            ColorName = colorName;
        }
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // If the id does not resolve to a HarnessWireBreak, nothing changes. Otherwise both
            // border properties are set, never just one of them.
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is HarnessWireBreak harnessWireBreak)
            {
                harnessWireBreak.BorderColor = Color;
                harnessWireBreak.BorderColorString = ColorName;
            }
        }
    }
}
