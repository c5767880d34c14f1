/*
 * Presents a linked property of a drawing item as a named drawing parameter. Name and Value are
 * read through the base LinkedPropertySourceAdapter. SetName writes through the linked property's
 * path on its source object, as a property-change command tagged LinkedProperty.
 */
using Melnotro.Designer.SystemDesign.Common;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.DrawingObjects.Core;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.DrawingObjects.Parameters;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.DrawingObjects.ParameterSets;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.ParameterSets;
using Melnotro.Infrastructure.Helpers;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters
{
    /// <summary>
    /// Adapter for <see cref="IDrawingObjectParameter"/>.
    /// </summary>
    /// <seealso cref="Rt_SystemDesign.IDrawingObjectParameter" />
    public class DrawingObjectParameterAdapter<TSource> : LinkedPropertySourceAdapter<DrawingDocumentItem, TSource>, IDrawingObjectParameter, IDrawingParameter
        where TSource : class
    {
        public DrawingObjectParameterAdapter(LinkedPropertyDocumentItem property) : base(property)
        {
        }

        public string GetName()
        {
            // Null when the adapter has no linked property.
            return Property?.Name;
        }

        public void SetName(string value)
        {
            // Without a linked property the call does nothing.
            if (Property != null)
            {
                object source = Property.GetSource();
                // The path is turned into an expression against the source object. That object
                // must be a TSource, or the cast throws InvalidCastException.
                var expression = ExpressionHelper.ToExpression<TSource, string>(Property.PropertyNamePath, (TSource)source);
                ExecutePropertyChangeCommand((TSource)source, expression, value, DrawingDocumentItemType.LinkedProperty);
            }
        }

        public string Name => GetName();

        public string Value => GetValue();
    }
}
