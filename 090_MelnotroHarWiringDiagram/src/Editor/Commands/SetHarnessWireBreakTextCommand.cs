/*
 * A command that replaces a harness wire break's text with the string given at construction.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    public class SetHarnessWireBreakTextCommand : EditObjectCommand
    {
        private string Text { get; }

        /// <inheritdoc cref="SetHarnessWireBreakTextCommand" />
        public SetHarnessWireBreakTextCommand(Layer2Id wireBreakId, string text) : base(wireBreakId)
        {
            Text = text;
        }
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // This runs only when the id resolves to a HarnessWireBreak. Any other object, or no
            // object, is left untouched.
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is HarnessWireBreak harnessWireBreak)
            {
                harnessWireBreak.Text = Text;
            }
        }
    }
}
