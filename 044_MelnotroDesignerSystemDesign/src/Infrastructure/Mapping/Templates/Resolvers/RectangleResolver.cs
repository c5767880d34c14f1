/*
 * Resolves a drawing item's rectangle from a sheet template primitive. The source is either a
 * property named by the constructor's path or the primitive's own Rect. Both corners are then
 * converted into drawing units and the rectangle is rebuilt from them.
 */
using System.Windows;
using AutoMapper;
using Melnotro.Designer.Templates;
using Melnotro.Designer.SdDrawing.Interfaces.Render;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Helpers;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates.Resolvers
{
    public class RectangleResolver : BaseTemplateResolver<SheetTemplatePrimitive, DrawingDocumentItem, Rect>
    {
        private readonly string propertyPath;

        public RectangleResolver(string propertyPath)
        {
            this.propertyPath = propertyPath;
        }

        public override Rect Resolve(SheetTemplatePrimitive primitive, DrawingDocumentItem destination, Rect destMember, ResolutionContext context)
        {
            Rect rect;
            // A null or empty path means the primitive's Rect is used. A path whose value is null
            // returns default(Rect) without any unit conversion.
            if (!string.IsNullOrEmpty(propertyPath))
            {
                object value = ObjectHelper.GetPropertyValue(primitive, propertyPath);
                if (value == null)
                {
                    return default(Rect);
                }
                // The cast unboxes, so the property at the path must hold a Rect.
                rect = (Rect)value;
            }
            else
            {
                rect = primitive.Rect;
            }

            var convertCoordinateToDwgUnits = GetCoordinateConverter(context);

            var topLeft = new Point(convertCoordinateToDwgUnits(rect.TopLeft.X), convertCoordinateToDwgUnits(rect.TopLeft.Y));
            var bottomRight = new Point(convertCoordinateToDwgUnits(rect.BottomRight.X), convertCoordinateToDwgUnits(rect.BottomRight.Y));

            // Converting each corner coordinate separately scales width and height by the same
            // factor as positions. For example, (0,0)-(10,5) on a non-Imperial sheet becomes the
            // MmsToPoints of each value.
            return new Rect(topLeft, bottomRight);
        }
    }
}
