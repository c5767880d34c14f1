/*
 * Holds the editable data of a harness cable on top of the bundle sub-line data of its base class:
 * three text fields, a list of connected wire unique ids and a component kind. Every setter turns
 * null into an empty string or the shared empty list, so readers never need null checks.
 * CopyFieldsTo and SetDefault both call the base first and then copy or reset the same five
 * values, so a field added here must be handled in both.
 */
using RT_Log;
using RT_SchDataModel;
using RT_Workspace;
using RT_TFile.RT_IFF.Contracts;
using System.Collections.Generic;
using RT_Memberwise;
using RT_Memberwise.Enums;
using RT_Workspace.Enums;

using Rt_Schematic;

using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects.Harness;


namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public sealed class SchDataHarnessCableData : SchDataHarnessBundleSubLineData, ISchDataHarnessCableData
    {
        string designator = string.Empty;
        string comment = string.Empty;
        string description = string.Empty;
        IReadOnlyList<string> connectedWiresUniqueIds = ListUtils.EmptyStringList;
        TComponentKind componentKind;

        public string Designator
        {
            get { return designator; }
            set { designator = value ?? string.Empty; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value ?? string.Empty; }
        }

        public string Description
        {
            get { return description; }
            set { description = value ?? string.Empty; }
        }    
        
        public IReadOnlyList<string> ConnectedWiresUniqueIds
        {
            get { return connectedWiresUniqueIds; }
            set { connectedWiresUniqueIds = value ?? ListUtils.EmptyStringList; }
        }

        public SchDataHarnessCableData(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }

        /// <summary>
        /// Looks only at the stored id list, not at whether those wires still exist, so a list
        /// holding one id that matches no wire still gives true.
        /// </summary>
        public bool IsConnectedToAnyWire()
        {
            return ConnectedWiresUniqueIds.Count > 0;
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);

            if (dataObject is ISchDataHarnessCableData cableData)
            {
                cableData.Designator = Designator;
                cableData.Comment = Comment;
                cableData.Description = Description;
                cableData.ConnectedWiresUniqueIds = ConnectedWiresUniqueIds;
                // The component kind has no property, so it is carried over through its get and
                // set methods instead.
                cableData.SetComponentKind(GetComponentKind());
            }
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);

            Designator = string.Empty;
            Comment = string.Empty;
            Description = string.Empty;
            ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
            // The component kind goes back to the enum's default value, the member with underlying
            // value zero.
            componentKind = default(TComponentKind);
        }

        public TComponentKind GetComponentKind()
        {
            return componentKind;
        }

        public void SetComponentKind(TComponentKind value)
        {
            componentKind = value;
        }
    }
}
