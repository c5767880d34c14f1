using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.LayoutDrawing.Editor.Commands;

/// <summary>
/// Sets a bundle's length, in design units; any other object is ignored.
/// </summary>
public class SetHarnessBundleLengthCommand : EditObjectCommand
{
    private long Length { get; }

    public SetHarnessBundleLengthCommand(Layer2Id bundleId, long length)
        : base(bundleId)
    {
        Length = length;
    }

    public override void Execute(ModelEditHandler modelEditHandler)
    {
        if (modelEditHandler.GetObject(CoreCanvasObjectId) is Design.HarnessBundle harnessBundle)
        {
            harnessBundle.Length = Length;
        }
    }
}
