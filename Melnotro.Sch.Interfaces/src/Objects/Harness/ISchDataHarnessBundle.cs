/*
 * Declares a harness bundle, a designated cord that adds a stored length, a drawn length, a
 * manual-length flag and the unique ids of the connection points at its two end vertices, each
 * with its own connected check.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessBundle object (implemented by Melnotro.Sch.DataModel's SchDataHarnessBundle).
    /// </summary>
    public interface ISchDataHarnessBundle : ISchDataHarnessDesignatedCord
    {
        long Length { get; set; }
        long DrawnLength { get; set; }
        bool IsLengthSetManually { get; set; }
        bool ShowBreakSymbol { get; set; }
        /// <summary>
        /// OldLengthValue is an int while Length and DrawnLength are long, so copying a length into
        /// it needs an explicit narrowing cast and can lose values beyond int range.
        /// </summary>
        int OldLengthValue { get; set; }
        string EndVertex1ConnectedConnectionPointUniqueId { get; set; }
        string EndVertex2ConnectedConnectionPointUniqueId { get; set; }
        bool IsEndVertex1ConnectedToAnyConnectionPoint();
        bool IsEndVertex2ConnectedToAnyConnectionPoint();
        ISchDataParameter GetLengthParameter();
        /// <summary>
        /// The length is also reachable as a parameter object through this Get and Set pair, next
        /// to the plain long Length property.
        /// </summary>
        void SetLengthParameter(ISchDataParameter value);
    }
}
