/*
 * Extends the base harness-document connections array manager with one operation that adds
 * connections taken from a harness bundle.
 */
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;

namespace Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;

public interface IHarnessLayoutDrawingConnectionsArrayManager : IHarnessDocumentConnectionsArrayManager
{
    void AddConnectionsFromBundle(HarnessBundle bundle);
}
