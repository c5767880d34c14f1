using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.LayoutDrawing.Editor.Commands;

/// <summary>
/// Sets a bundle's drawn length (the length of its segments), in design units; any other object is ignored.
/// </summary>
public class SetHarnessBundleDrawnLengthCommand : EditObjectCommand
{
    private long DrawnLength { get; }

    public SetHarnessBundleDrawnLengthCommand(Layer2Id bundleId, long drawnLength)
        : base(bundleId)
    {
        DrawnLength = drawnLength;
    }

    public override void Execute(ModelEditHandler modelEditHandler)
    {
        if (modelEditHandler.GetObject(CoreCanvasObjectId) is Design.HarnessBundle harnessBundle)
        {
            harnessBundle.DrawnLength = DrawnLength;
        }
    }
}
