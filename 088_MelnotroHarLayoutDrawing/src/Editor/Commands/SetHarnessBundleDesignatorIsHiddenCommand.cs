/*
 * Shows or hides a harness bundle's designator by setting one flag on the bundle. If the id
 * resolves to anything other than a harness bundle, the command does nothing.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.LayoutDrawing.Editor.Commands;

public class SetHarnessBundleDesignatorIsHiddenCommand : EditObjectCommand
{
    private bool DesignatorIsHidden { get; }

    public SetHarnessBundleDesignatorIsHiddenCommand(Layer2Id wireId, bool designatorIsHidden)
        : base(wireId)
    {
        DesignatorIsHidden = designatorIsHidden;
    }

    public override void Execute(ModelEditHandler modelEditHandler)
    {
        if (modelEditHandler.GetObject(CoreCanvasObjectId) is Design.HarnessBundle harnessBundle)
        {
            harnessBundle.DesignatorIsHidden = DesignatorIsHidden;
        }
    }
}
