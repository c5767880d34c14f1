/*
 * Holds one topology node's name, link, from/to role and grid row and column, and serves as both
 * ITopologyNodeData and INodeData so a graph node can carry it.
 */
using AutomaticGraphLayout.Drawing.LayoutEditing;
using ConstraintsManager.UI.Controls.XSignalEditors.Infrastructure;
using ConstraintsManager.RT_SchConstraintsManager;

namespace ConstraintsManager.UI.Controls.XSignalEditors.Models
{
    public class TopologyNodeData : ITopologyNodeData, INodeData
    {
        public string Name { get; set; }

        public string Link { get; set; }

        public TConstraintFromToRole Role { get; set; }

        public int GridRowIndex { get; set; }

        public int GridColumnIndex { get; set; }

        /// <summary>
        /// Passing -1 for either grid index leaves it for TopologyGraphViewModel.AddTopologyNode to
        /// fill with a free cell near the middle row.
        /// </summary>
        public TopologyNodeData(string name, string link, TConstraintFromToRole role, int gridRowIndex, int gridColumnIndex)
        {
            Name = name;
            Link = link;
            Role = role;
            GridRowIndex = gridRowIndex;
            GridColumnIndex = gridColumnIndex;
        }
    }
}
