/*
 * Extension methods that wrap Teigha objects for the RT_ExpImpDxf interfaces. WrapTypedEntity
 * picks the wrapper from the class name that WrapperAttributeReader gives for the entity's runtime
 * type, and anything unmatched gets a plain BaseEntityWrapper. Each returned wrapper holds the
 * object and disposes it along with itself.
 */
namespace Melnotro.Dxf.Tools
{
    using Melnotro.Dxf.EntityWrappers;
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    public static class EntityWrapper
    {
        public static IAcadArc WrapArc(this Arc original)
        {
            return new ArcWrapper(original);
        }
        public static IAcadLine WrapLine(this Line original)
        {
            return new LineWrapper(original);
        }

        /// <summary>
        /// Gives only layer, name and disposal, with no type-specific members.
        /// </summary>
        public static BaseEntityWrapper WrapEntity(this Entity original)
        {
            return new BaseEntityWrapper(original);
        }

        /// <summary>
        /// The returned BlockWrapper owns the record and disposes it in its own Dispose.
        /// </summary>
        public static BlockWrapper WrapBlock(this BlockTableRecord original)
        {
            return new BlockWrapper(original);
        }

        /// <summary>
        /// Dispatch is by name rather than by type: the name comes from the runtime type's
        /// WrapperAttribute, so an entity whose type carries no such attribute matches no case and
        /// ends up as a plain BaseEntityWrapper.
        /// </summary>
        public static BaseEntityWrapper WrapTypedEntity(this Entity entity)
        {
            string className = WrapperAttributeReader.GetEntityName(entity);
            switch (className)
            {
                case "AcDbLine":
                    return new LineWrapper(entity as Line);
                case "AcDbArc":
                    return new ArcWrapper(entity as Arc);
                case "AcDbCircle":
                    return new CircleWrapper(entity as Circle);
                case "AcDbSpline":
                    return new SplineWrapper(entity as Spline);
                case "AcDbPolyline":
                    return new LWPolylineWrapper(entity as Polyline);
                case "AcDbText":
                    return new TextWrapper(entity as DBText);
                case "AcDbPoint":
                    return new PointWrapper(entity as DBPoint);
                case "AcDbMText":
                    return new MTextWrapper(entity as MText);
                case "AcDbEllipse":
                    return new EllipseWrapper(entity as Ellipse);
                case "AcDbHatch":
                    return new HatchWrapper(entity as Hatch);
                case "AcDbTrace":
                    return new TraceWrapper(entity as Trace);
                case "AcDbSolid":
                    return new SolidWrapper(entity as Solid);
                case "AcDbRegion":
                    return new RegionWrapper(entity as Region);
                case "AcDbLeader":
                    return new LeaderWrapper(entity as Leader);
                case "AcDbMline":
                    return new MLineWrapper(entity as Mline);
                case "AcDb2dPolyline":
                    return new Polyline2dWrapper(entity as Polyline2d);
                case "AcDbWipeout":
                    return new WipeoutWrapper(entity as Wipeout);
                case "AcDbBlockReference":
                    return new BlockReferenceWrapper(entity as BlockReference);
                // Names not listed above are tested as dimensions by pattern before the plain
                // fallback.
                default:
                    if (IsDimension(className))
                    {
                        return new DimensionWrapper(entity as Dimension);
                    }
                    return WrapEntity(entity);
            }
        }

        /// <summary>
        /// Uses a case-insensitive prefix and suffix test: "AcDbRotatedDimension" and
        /// "AcDbAlignedDimension" pass, while "AcDbLine" does not.
        /// </summary>
        private static bool IsDimension(string entityName)
        {
            return entityName.StartsWith("ACDB", System.StringComparison.OrdinalIgnoreCase)
                    && entityName.EndsWith("DIMENSION", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
