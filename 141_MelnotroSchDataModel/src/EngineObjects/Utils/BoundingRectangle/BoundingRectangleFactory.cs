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
                case TBoundingRectangleType.brAllEnabledChildren:
                    return new BrAllEnabledChildren(grafObject);
                case TBoundingRectangleType.brAllSelectedChildren:
                    return new BrAllSelectedChildren(grafObject);
                case TBoundingRectangleType.brAllSelectedObjectsAndTheirChildrenForPainting:
                    return new BrAllSelectedObjectsAndTheirChildrenForPainting(grafObject);
                case TBoundingRectangleType.brAllVisibleChildren:
                    return new BrAllVisibleChildren(grafObject);
                // Only the two exclude modes read objectSet; every other mode ignores it, so
                // callers of those may pass any set.
                case TBoundingRectangleType.brExcludeObjectSet:
                    // The set is passed by value into the constructor, so later changes to the
                    // caller's ref argument do not reach the created rectangle.
                    return new BrExcludeObjectSet(grafObject, objectSet);
                case TBoundingRectangleType.brExcludeObjectSetAndHiddenObjects:
                    return new BrExcludeObjectSetAndHiddenObjects(grafObject, objectSet);
                case TBoundingRectangleType.brNonAccessibleChildren:
                    return new BrNonAccessibleChildren(grafObject);
                case TBoundingRectangleType.brNoParameter:
                    return new BrNoParameter(grafObject);
                case TBoundingRectangleType.brNoParameterNoHiddenObject:
                    return new BrNoParameterNoHiddenObject(grafObject);
                case TBoundingRectangleType.brNoPinNoParameter:
                    return new BrNoPinNoParameter(grafObject);
                case TBoundingRectangleType.brNoTemplateNoHiddenParameter:
                    return new BrNoTemplateNoHiddenParameter(grafObject);
                case TBoundingRectangleType.brPainting:
                    return new BrPainting(grafObject);
                case TBoundingRectangleType.brVisibleChildrenNoParameter:
                    return new BrVisibleChildrenNoParameter(grafObject);
                case TBoundingRectangleType.brVisibleChildrenNoPinNoParameter:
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
