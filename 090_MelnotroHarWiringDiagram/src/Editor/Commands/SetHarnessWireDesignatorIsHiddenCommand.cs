/*
 * A command that sets a harness wire's DesignatorIsHidden property to the flag stored at
 * construction.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    public class SetHarnessWireDesignatorIsHiddenCommand : EditObjectCommand
    {
        private bool DesignatorIsHidden { get; }

        /// <inheritdoc cref="SetHarnessWireDesignatorIsHiddenCommand" />
        public SetHarnessWireDesignatorIsHiddenCommand(Layer2Id wireId, bool designatorIsHidden)
            : base(wireId)
        {
            DesignatorIsHidden = designatorIsHidden;
        }
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // The same flag is written every time the command runs, so running it twice has the
            // same result as running it once. An id that does not resolve to a wire makes the
            // command do nothing.
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is HarnessWire harnessWire)
            {
                harnessWire.DesignatorIsHidden = DesignatorIsHidden;
            }
        }
    }
}
