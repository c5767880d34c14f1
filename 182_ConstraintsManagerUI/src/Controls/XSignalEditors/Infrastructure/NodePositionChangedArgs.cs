/*
 * Carries a single MSAGL viewer node, fixed at construction, for the handlers that receive this
 * argument.
 */
using Microsoft.Msagl.Core.Geometry;
using Microsoft.Msagl.Drawing;

namespace ConstraintsManager.UI.Controls.XSignalEditors.Infrastructure
{
    public class NodePositionChangedArgs
    {
        public IViewerNode Node { get; }

        public NodePositionChangedArgs(IViewerNode node)
        {
            Node = node;
        }
    }
}
