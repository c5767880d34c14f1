using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Infrastructure.Commands.PropertySets;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using RT_SystemDesign.ECO;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools
{
    /// <summary>
    /// Keeps the state of the items a drawing tool changes, saved before the change, so the tool can
    /// put them back when cancelled and its editor can make the change's commands.
    /// </summary>
    public class DrawingToolsBuilder
    {
        private readonly IPropertyAccessorProvider propertyAccessorProvider;
        private readonly Dictionary<DrawingDocumentItem, IPropertySet> savedStates = new Dictionary<DrawingDocumentItem, IPropertySet>();

        public DrawingToolsBuilder(IPropertyAccessorProvider propertyAccessorProvider)
        {
            this.propertyAccessorProvider = propertyAccessorProvider;
        }

        /// <summary>
        /// A connection point's position, direction and pin (what the tools move it by); saving an
        /// item again keeps its first state.
        /// </summary>
        public void SaveItem(ConnectionPointDocumentItem point)
        {
            if (savedStates.ContainsKey(point))
            {
                return;
            }

            PropertySet<ConnectionPointDocumentItem> state = propertyAccessorProvider.CreatePropertySet<ConnectionPointDocumentItem>();
            state.Trace(p => p.Position);
            state.Trace(p => p.Direction);
            state.Trace(p => p.PinItem);
            state.Store(point);
            savedStates.Add(point, state);
        }

        /// <summary>
        /// An item whose own properties the tools do not set: it is only counted among the changed items.
        /// </summary>
        public void SaveItem(DrawingDocumentItem item)
        {
            if (item is ConnectionPointDocumentItem point)
            {
                SaveItem(point);
                return;
            }

            if (!savedStates.ContainsKey(item))
            {
                savedStates.Add(item, propertyAccessorProvider.CreatePropertySet<DrawingDocumentItem>());
            }
        }

        /// <summary>
        /// Puts every saved item back in its saved state.
        /// </summary>
        public void Restore()
        {
            foreach (var savedState in savedStates)
            {
                savedState.Value.ApplyTo(savedState.Key);
            }
        }

        public DrawingToolResult GetResult() => new DrawingToolResult(savedStates.ToDictionary(s => s.Key, s => s.Value));

        /// <summary>
        /// A connection point a tool draws with (not yet in the document, so without an id of its
        /// own, as the tools' other preview items): at the position, facing the direction, pinned to
        /// the item when a point can be pinned to it, in the group when one is given.
        /// </summary>
        public ConnectionPointDocumentItem CreateConnectionPoint(Point position, Vector direction, DrawingDocumentItem pinItem,
            ConnectionDrawingItemTypes connectionItemType, ConnectionGroupDrawingDocumentItem group, TSdConnectionType connectionType)
        {
            var point = new ConnectionPointDocumentItem(0, position, connectionItemType)
            {
                IsCreating = true,
                ConnectionType = connectionType,
                Direction = direction,
            };

            if (pinItem != null && point.CanPin(pinItem))
                point.PinItem = pinItem;
            if (group != null)
                point.Parent = group;

            return point;
        }

        /// <summary>
        /// A connection line a tool draws between two of its points (not yet in the document; setting
        /// its ends tells each point of it), in the group when one is given.
        /// </summary>
        public ConnectionDocumentItem CreateConnectionLine(ConnectionPointDocumentItem firstPoint, ConnectionPointDocumentItem secondPoint,
            ConnectionDrawingItemTypes connectionItemType, ConnectionGroupDrawingDocumentItem group)
        {
            var line = new ConnectionDocumentItem(0, connectionItemType, isCreatingNew: true)
            {
                FirstPoint = firstPoint,
                SecondPoint = secondPoint,
            };

            if (group != null)
                line.Parent = group;

            return line;
        }
    }
}
