/*
 * Presents one graph node to the view by reading its name from the node label and its link and
 * role from the attached node data, then mapping the role to a colour brush and a symbol string.
 * Every property except IsSelected is read-only and is worked out from Node on each get, so a role
 * set through TopologyGraphViewModel.SetTopologyNodeRole shows on the next read. Node must be
 * assigned before any of these properties is read.
 */
using System.Windows.Media;
using Melnotro.Controls.Wpf.Dialogs;
using Microsoft.Msagl.Drawing;
using ConstraintsManager.RT_SchConstraintsManager;
using ConstraintsManager.UI.Controls.XSignalEditors.Infrastructure;
using Melnotro.Controls.Wpf.Resources;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.Controls.XSignalEditors.ViewModels
{
    public class TopologyNodeViewModel : ViewModelBase, ITopologyNodeViewModel
    {
        #region ITopologyNodeViewModel implementation

        public Node Node { get; set; }

        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; } 
            set { Set(ref isSelected, value);  }
        }

        public string Name
        {
            get { return Node.LabelText; }
        }

        public string Link
        {
            get { return Node.NodeData.Link; }
        }

        public TConstraintFromToRole Role
        {
            // Role lives on ITopologyNodeData rather than INodeData, so this getter casts, while
            // Link reads INodeData directly.
            get { return (Node.NodeData as ITopologyNodeData).Role; }
        }

        private const string SourceNodeBrushStr = "#FFDB354A";
        /// <summary>
        /// Each brush is static, so all instances share one brush per role. It stays null until the
        /// first Brush read for that role, is then built once from the hex string by
        /// BrushConverter, and is reused after that.
        /// </summary>
        private static Brush sourceNodeBrush;

        private const string DiscreteNodeBrushStr = "#FF66C562";
        private static Brush discreteNodeBrush;

        private const string DestinationNodeBrushStr = "#FF3077E3";
        private static Brush destinationNodeBrush;

        public Brush Brush
        {
            get
            {
                ITopologyNodeData nodeData = Node.NodeData as ITopologyNodeData;
                if (nodeData != null)
                {
                    // From, None and To each map to one cached brush. Any other role, or node data
                    // that is not ITopologyNodeData, falls through to the inactive icon brush.
                    switch (nodeData.Role)
                    {
                        case TConstraintFromToRole.eConstraintFromToRole_From:
                            return sourceNodeBrush ?? (sourceNodeBrush = new BrushConverter().ConvertFromString(SourceNodeBrushStr) as Brush);
                        case TConstraintFromToRole.eConstraintFromToRole_None:
                            return discreteNodeBrush ?? (discreteNodeBrush = new BrushConverter().ConvertFromString(DiscreteNodeBrushStr) as Brush);
                        case TConstraintFromToRole.eConstraintFromToRole_To:
                            return destinationNodeBrush ?? (destinationNodeBrush = new BrushConverter().ConvertFromString(DestinationNodeBrushStr) as Brush);
                    }
                }

                return DynamicResource.InactiveIconBrush;
            }
        }

        public string Symbol
        {
            get
            {
                ITopologyNodeData nodeData = Node.NodeData as ITopologyNodeData;
                if (nodeData != null)
                {
                    // Uses the same role mapping as Brush, but to symbol strings from the project
                    // resources. Unmatched cases give an empty string.
                    switch (nodeData.Role)
                    {
                        case TConstraintFromToRole.eConstraintFromToRole_From:
                            return Resources.SourceNodeSymbol;
                        case TConstraintFromToRole.eConstraintFromToRole_None:
                            return Resources.DiscreteNodeSymbol;
                        case TConstraintFromToRole.eConstraintFromToRole_To:
                            return Resources.DestinationNodeSymbol;
                    }
                }

                return string.Empty;
            }
        }

        #endregion
    }
}
