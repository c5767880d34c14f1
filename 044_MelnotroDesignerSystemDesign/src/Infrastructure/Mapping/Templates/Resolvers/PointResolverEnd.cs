/*
 * Resolves a drawing item's point from a template line's end point. X and Y are each converted
 * with the sheet's unit converter from the base resolver.
 */
using System.Windows;
using AutoMapper;
using Melnotro.Designer.Templates.Primitives;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates.Resolvers
{
    public class PointResolverEnd : BaseTemplateResolver<LineTemplatePrimitive, DrawingDocumentItem, Point>
    {
        public override Point Resolve(LineTemplatePrimitive source, DrawingDocumentItem destination, Point destMember, ResolutionContext context)
        {
            var endPoint = source.EndPoint;
            // The converter comes from this mapping's context. For a non-Imperial sheet, an end X
            // of 10 becomes MmsToPoints(10).
            var convertCoordinateToDwgUnits = GetCoordinateConverter(context);
            return new Point(convertCoordinateToDwgUnits(endPoint.X), convertCoordinateToDwgUnits(endPoint.Y));
        }
    }
}
