using System;
using Rt_Schematic;
using SCHInterfaces;

// ReSharper disable once CheckNamespace
namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle
{
    /// <summary>
    /// Factory class for creating BoundingRectangles
    /// </summary>
    public class BoundingRectangleFactory : IBoundingRectangleFactory
    {
        /// <summary>
        /// This is an empty class to prevent calling the constructor.
        /// Prevent calling the class constructor make this class static. Since all the original methods are also static
        /// it will be more compatible.
        /// </summary>
        private BoundingRectangleFactory() { }

        /// <summary>
        /// Singelton instance of the factory
        /// </summary>
        public static BoundingRectangleFactory Instance { get; } = new BoundingRectangleFactory();

        /// <summary>
        /// Factory method to create <see cref="BoundingRectangle"/>
        /// </summary>
        /// <param name="boundingRectangleTypeType">Type of bounding rectangle</param>
        /// <param name="grafObject">Object to create the BoundingRectangle.</param>
        /// <param name="objectSet">Set of objects which should be excluded</param>
        /// <returns>The requested BoundingRectangle <param name="boundingRectangleTypeType"/>.</returns>
        public IBoundingRectangle Create(TBoundingRectangleType boundingRectangleTypeType, IGraphicalObject grafObject,
            ref TObjectSet objectSet)
        {
            // Each mode maps to exactly one subclass; the subclass decides which descendants feed
            // the rectangle, so adding a mode means adding both a case here and a class.
            switch (boundingRectangleTypeType)
            {
                case TBoundingRectangleType.eBR_AllEnabledChildren:
                    return new BrAllEnabledChildren(grafObject);
                case TBoundingRectangleType.eBR_AllSelectedChildren:
                    return new BrAllSelectedChildren(grafObject);
                case TBoundingRectangleType.eBR_AllSelectedObjectsAndTheirChildrenForPainting:
                    return new BrAllSelectedObjectsAndTheirChildrenForPainting(grafObject);
                case TBoundingRectangleType.eBR_AllVisibleChildren:
                    return new BrAllVisibleChildren(grafObject);
                // Only the two exclude modes read objectSet; every other mode ignores it, so
                // callers of those may pass any set.
                case TBoundingRectangleType.eBR_ExcludeObjectSet:
                    // The set is passed by value into the constructor, so later changes to the
                    // caller's ref argument do not reach the created rectangle.
                    return new BrExcludeObjectSet(grafObject, objectSet);
                case TBoundingRectangleType.eBR_ExcludeObjectSetAndHiddenObjects:
                    return new BrExcludeObjectSetAndHiddenObjects(grafObject, objectSet);
                case TBoundingRectangleType.eBR_NonAccessibleChildren:
                    return new BrNonAccessibleChildren(grafObject);
                case TBoundingRectangleType.eBR_NoParameter:
                    return new BrNoParameter(grafObject);
                case TBoundingRectangleType.eBR_NoParameterNoHiddenObject:
                    return new BrNoParameterNoHiddenObject(grafObject);
                case TBoundingRectangleType.eBR_NoPinNoParameter:
                    return new BrNoPinNoParameter(grafObject);
                case TBoundingRectangleType.eBR_NoTemplateNoHiddenParameter:
                    return new BrNoTemplateNoHiddenParameter(grafObject);
                case TBoundingRectangleType.eBR_Painting:
                    return new BrPainting(grafObject);
                case TBoundingRectangleType.eBR_VisibleChildrenNoParameter:
                    return new BrVisibleChildrenNoParameter(grafObject);
                case TBoundingRectangleType.eBR_VisibleChildrenNoPinNoParameter:
                    return new BrVisibleChildrenNoPinNoParameter(grafObject);
                // An enum value without a case here fails fast instead of returning a rectangle
                // with the wrong object selection.
                default:
                    throw new ArgumentOutOfRangeException(nameof(boundingRectangleTypeType),
                        boundingRectangleTypeType, null);
            }
        }
    }
}
