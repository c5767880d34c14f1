/*
 * Resolves a drawing item's point from a template line's start point. It mirrors PointResolverEnd
 * and scales each coordinate by the sheet's unit converter.
 */
using System.Windows;
using AutoMapper;
using Melnotro.Designer.Templates.Primitives;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates.Resolvers
{
    public class PointResolverStart : BaseTemplateResolver<LineTemplatePrimitive, DrawingDocumentItem, Point>
    {
        public override Point Resolve(LineTemplatePrimitive source, DrawingDocumentItem destination, Point destMember, ResolutionContext context)
        {
            var startPoint = source.StartPoint;
            // The converter is looked up per call. For an Imperial sheet, a start Y of 100 becomes
            // MilsToPoints(100).
            var convertCoordinateToDwgUnits = GetCoordinateConverter(context);
            return new Point(convertCoordinateToDwgUnits(startPoint.X), convertCoordinateToDwgUnits(startPoint.Y));
        }
    }
}
