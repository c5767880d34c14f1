using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Infrastructure.Commands.PropertySets;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools
{
    /// <summary>
    /// What a drawing tool changed: the items it saved before changing them, each with its state
    /// from before.
    /// </summary>
    public class DrawingToolResult
    {
        private readonly Dictionary<DrawingDocumentItem, IPropertySet> originalStates;

        public DrawingToolResult(Dictionary<DrawingDocumentItem, IPropertySet> originalStates)
        {
            this.originalStates = originalStates;
        }

        public IEnumerable<DrawingDocumentItem> ChangedItems => originalStates.Keys;

        /// <summary>
        /// The item's state from before the tool changed it; the item must have been saved.
        /// </summary>
        public PropertySet<T> GetOriginalState<T>(T item) where T : DrawingDocumentItem => (PropertySet<T>)originalStates[item];
    }
}
