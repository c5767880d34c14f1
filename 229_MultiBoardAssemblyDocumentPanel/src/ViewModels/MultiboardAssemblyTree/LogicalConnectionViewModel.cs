/*
 * Tree item for a logical connection, captioned with its designator and a readable name for its
 * connection type. It casts the data object to LogicalConnectionDataObject once and keeps it.
 * UpdateObjectState copies the designator and type from the core connection model into that
 * object, then rebuilds the caption and announces the change.
 */
using MultiBoardAssembly.DocumentPanel.Contracts;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyTree;
using RT_MBA.DataModel;
using RT_SystemDesign.ECO;
using System.Collections.Generic;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyTree
{
    public class LogicalConnectionViewModel : AssemblyTreeItemViewModelBase
    {
        private LogicalConnectionDataObject logicalConnectionDataModel;

        public LogicalConnectionViewModel(IAssemblyTreeViewModel parentTreeViewModel, 
                                          Melnotro.Designer.MultiBoardAssembly.Contracts.IDataObject dataModel):
                base(parentTreeViewModel, dataModel)
        {
            // Needs a LogicalConnectionDataObject; with any other type the as-cast gives null and
            // building the caption on the next line throws.
            this.logicalConnectionDataModel = dataModel as LogicalConnectionDataObject;
            // The caption is built once here from the designator and the display text of the type,
            // for example "J1 (Cable)". UpdateObjectState rebuilds it when the data object changes.
            this.Caption = this.logicalConnectionDataModel.Designator + " (" + GetConnectionTypeDisplayText(this.logicalConnectionDataModel.ConnectionType) + ")";
        }

        public TSdConnectionType ConnectionType => this.logicalConnectionDataModel.ConnectionType;

        public override string Caption { get; set; }

        /// <summary>
        /// Shared map from connection type to display text; any type missing from it falls back to
        /// its enum name.
        /// </summary>
        private static readonly Dictionary<TSdConnectionType, string> displayConnectionType = 
            new Dictionary<TSdConnectionType, string>()
                {
                    { TSdConnectionType.sdctUnassigned, "Unassigned" },
                    { TSdConnectionType.sdctDirect, "Direct" },
                    { TSdConnectionType.sdctCable, "Cable" },
                    { TSdConnectionType.sdctHarness, "Harness" },
                    { TSdConnectionType.sdctWire, "Wire" },
                    { TSdConnectionType.sdctWireGroup, "WireGroup" }
                };

        private string GetConnectionTypeDisplayText(TSdConnectionType connectionType)
        {
            // For example, sdctCable gives "Cable", while a value not in the map gives its
            // ToString result.
            return !displayConnectionType.ContainsKey(connectionType) ? 
                                connectionType.ToString() : displayConnectionType[connectionType];
        }

        public override void UpdateObjectState(IMBA_CoreObjectDataModel source)
        {
            base.UpdateObjectState(source);

            // The source is expected to be an IMBA_ConnectionDataModel; for any other type the
            // cast yields null and the next line throws.
            var srcLogicalConnection = source as IMBA_ConnectionDataModel;

            this.logicalConnectionDataModel.Designator = srcLogicalConnection.GetECOProperties().GetDesignator();
            this.logicalConnectionDataModel.ConnectionType = srcLogicalConnection.GetConnectionType();
            this.Caption = this.logicalConnectionDataModel.Designator + " (" + GetConnectionTypeDisplayText(this.logicalConnectionDataModel.ConnectionType) + ")";
            // Caption is an auto-property whose setter raises nothing, so the change is announced
            // explicitly here.
            OnPropertyChanged(nameof(Caption));
        }
    }
}
