/*
 * A command that sets a harness wire break's secondary color, writing the numeric value and its
 * display name together so the two stay matched.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    public class SetHarnessWireBreakSecondaryColorCommand : EditObjectCommand
    {
        private uint Color { get; }
        public string ColorName { get; }

        /// <inheritdoc cref="SetHarnessWireBreakSecondaryColorCommand" />
        public SetHarnessWireBreakSecondaryColorCommand(Layer2Id wireBreakId, uint color, string colorName) : base(wireBreakId)
        {
            Color = color;
            ColorName = colorName;
        }
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // If the id does not resolve to a HarnessWireBreak, the command leaves everything
            // unchanged.
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is HarnessWireBreak harnessWireBreak)
            {
                harnessWireBreak.SecondaryColor = Color;
                harnessWireBreak.SecondaryColorString = ColorName;
            }
        }
    }
}
