/*
 * Resolves an arc item's radius by passing the template radius through the same unit converter
 * used for coordinates, so radius and points scale alike.
 */
using AutoMapper;
using Melnotro.Designer.Templates.Primitives;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates.Resolvers
{
    public class RadiusResolver : BaseTemplateResolver<ArcTemplatePrimitive, ArcDocumentItem, double>
    {
        public override double Resolve(ArcTemplatePrimitive primitive, ArcDocumentItem destination, double destMember, ResolutionContext context)
        {
            return GetCoordinateConverter(context)(primitive.Radius);
        }
    }
}
