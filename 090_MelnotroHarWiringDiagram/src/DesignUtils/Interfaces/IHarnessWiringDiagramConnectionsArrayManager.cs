using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.Design;

namespace Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;

/// <summary>
///   Allows you to add objects to the array of connections to the connection.
/// </summary>
public interface IHarnessWiringDiagramConnectionsArrayManager : IHarnessDocumentConnectionsArrayManager
{
    /// <summary>
    ///   Adds wire to the array of connections to the connection.
    /// </summary>
    /// <param name="wire">
    ///   The wire to add.
    /// </param>
    void AddConnectionsFromWire(HarnessWire wire);
}
