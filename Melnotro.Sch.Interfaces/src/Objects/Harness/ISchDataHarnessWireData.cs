/*
 * Holds wire data in a bundle sub-line record: colour and colour name, name, comment, description,
 * end object ids and lists of connected shields, twists, cables and inline splices. Besides the
 * string ids it offers lookups that return the connected objects themselves, for each end and by
 * index for cables and twists.
 */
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
        uint Color { get; set; }
        string Name { get; set; }
        string Comment { get; set; }
        string Description { get; set; }
        string EndVertex1ConnectedObjectUniqueId { get; set; }
        string EndVertex2ConnectedObjectUniqueId { get; set; }
        /// <summary>
        /// All four lists take a whole IReadOnlyList on set, so through this interface a list
        /// changes only by assigning a new one.
        /// </summary>
        IReadOnlyList<string> ConnectedShieldsUniqueIds { get; set; }
        IReadOnlyList<string> ConnectedTwistsUniqueIds { get; set; }
        IReadOnlyList<string> ConnectedCablesUniqueIds { get; set; }
        IReadOnlyList<string> ConnectedInlineSplicesUniqueIds { get; set; }
        string GetColorName();
        bool IsEndVertex1ConnectedToAnyObject();
        bool IsEndVertex2ConnectedToAnyObject();
        bool IsConnectedToAnyShield();
        bool IsConnectedToAnyTwist();
        bool IsConnectedToAnyCable();
        bool IsConnectedToAnyInlineSplice();
        TComponentKind GetComponentKind();
        void SetComponentKind(TComponentKind value);
        /// <summary>
        /// Returns the object at the first end, while EndVertex1ConnectedObjectUniqueId gives only
        /// its id string.
        /// </summary>
        ISchDataObject GetEndVertex1ConnectedObject();
        ISchDataObject GetEndVertex2ConnectedObject();
        ISchDataObject GetConnectedCable(int index);
        ISchDataObject GetConnectedTwist(int index);
        string GetParameterDisplayStringOverride(ISchDataParameter parameter);
    }
}
