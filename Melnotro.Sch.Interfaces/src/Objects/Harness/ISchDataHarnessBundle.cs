using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessBundle object (implemented by Melnotro.Sch.DataModel's SchDataHarnessBundle).
    /// </summary>
    public interface ISchDataHarnessBundle : ISchDataHarnessDesignatedCord
    {
        long Length { get; }
        long DrawnLength { get; }
        bool IsLengthSetManually { get; }
        bool ShowBreakSymbol { get; }
        int OldLengthValue { get; }
        string EndVertex1ConnectedConnectionPointUniqueId { get; }
        string EndVertex2ConnectedConnectionPointUniqueId { get; }
        bool IsEndVertex1ConnectedToAnyConnectionPoint();
        bool IsEndVertex2ConnectedToAnyConnectionPoint();
        ISchDataParameter GetLengthParameter();
        void SetLengthParameter(ISchDataParameter value);
    }
}
