/*
 * A command that sets a harness wire break's tertiary color, writing the numeric value and its
 * display name together so the two stay matched.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    public class SetHarnessWireBreakTertiaryColorCommand : EditObjectCommand
    {
        private uint Color { get; }
        public string ColorName { get; }

        /// <inheritdoc cref="SetHarnessWireBreakTertiaryColorCommand" />
        public SetHarnessWireBreakTertiaryColorCommand(Layer2Id wireBreakId, uint color, string colorName) : base(wireBreakId)
        {
            Color = color;
            ColorName = colorName;
        }
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // If the id does not resolve to a HarnessWireBreak, neither property is written.
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is HarnessWireBreak harnessWireBreak)
            {
                harnessWireBreak.TertiaryColor = Color;
                harnessWireBreak.TertiaryColorString = ColorName;
            }
        }
    }
}
