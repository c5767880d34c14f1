using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessWireData object (implemented by Melnotro.Sch.DataModel's SchDataHarnessWireData).
    /// </summary>
    public interface ISchDataHarnessWireData : ISchDataHarnessBundleSubLineData
    {
        uint Color { get; }
        string Name { get; }
        string Comment { get; }
        string Description { get; }
        string EndVertex1ConnectedObjectUniqueId { get; }
        string EndVertex2ConnectedObjectUniqueId { get; }
        IReadOnlyList<string> ConnectedShieldsUniqueIds { get; }
        IReadOnlyList<string> ConnectedTwistsUniqueIds { get; }
        IReadOnlyList<string> ConnectedCablesUniqueIds { get; }
        IReadOnlyList<string> ConnectedInlineSplicesUniqueIds { get; }
        string GetColorName();
        bool IsEndVertex1ConnectedToAnyObject();
        bool IsEndVertex2ConnectedToAnyObject();
        bool IsConnectedToAnyShield();
        bool IsConnectedToAnyTwist();
        bool IsConnectedToAnyCable();
        bool IsConnectedToAnyInlineSplice();
        TComponentKind GetComponentKind();
        void SetComponentKind(TComponentKind value);
        ISchDataObject GetEndVertex1ConnectedObject();
        ISchDataObject GetEndVertex2ConnectedObject();
        ISchDataObject GetConnectedCable(int index);
        ISchDataObject GetConnectedTwist(int index);
        string GetParameterDisplayStringOverride(ISchDataParameter parameter);
    }
}
