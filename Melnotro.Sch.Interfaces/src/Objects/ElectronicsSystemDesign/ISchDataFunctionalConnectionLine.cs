/*
 * Declares a functional connection line as a designated harness cord with an instance label. Each
 * of its two end vertices records a connected object's unique id and can report any connection,
 * and line-end markers are read and set by index.
 */
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign
{
    /// <summary>
    /// The schematic data model's FunctionalConnectionLine object (implemented by Melnotro.Sch.DataModel's SchDataFunctionalConnectionLine).
    /// </summary>
    public interface ISchDataFunctionalConnectionLine : ISchDataHarnessDesignatedCord
    {
        string InstanceLabel { get; set; }
        string EndVertex1ConnectedObjectUniqueId { get; set; }
        string EndVertex2ConnectedObjectUniqueId { get; set; }
        bool IsEndVertex1ConnectedToAnyObject();
        bool IsEndVertex2ConnectedToAnyObject();
        string GetLineEndMarker(int idx);
        void SetLineEndMarker(int idx, string marker);
    }
}
