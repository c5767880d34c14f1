using Melnotro.Sch.DataModel.EngineObjects.Utils;
using System.Drawing;
using rt_basic;
using SCHInterfaces;
using static Melnotro.Sch.DataModel.EngineObjects.Utils.GeometryUtils;

namespace Melnotro.Sch.DataModel.CoveringPathCalculator.Legacy
{
    /// <summary>
    /// Base class for all segment data types
    /// </summary>
    [System.Obsolete]
    public abstract class PathItemBase
    {
        /// <summary>/// defines the Line /// </summary>
        [System.Obsolete]
        public Line Line { get; protected set; }
        /// <summary>/// defines the CanBeAtBeginningOrEnd /// </summary>
        [System.Obsolete]
        public virtual bool CanBeAtBeginningOrEnd => false;

        /// <summary>/// defines the Owner /// </summary>
        [System.Obsolete]
        public IGraphicalObject Owner { get; }

        /// <summary>
        /// The owner is stored as given, and subclasses cast it to their expected type.
        /// </summary>
        protected PathItemBase(IGraphicalObject owner)
        {
            Owner = owner;
        }

        /// <summary>/// The MinDistanceToPoint /// </summary>
        /// <param name="point">TLocation</param>
        /// <param name="nearestPoint">Point</param>
        /// <returns>The <see cref="int"/></returns>
        [System.Obsolete]
        public int MinDistanceToPoint(TLocation point, out Point nearestPoint)
        {
            // Distance from the point to this item's Line, with the nearest point returned.
            return GeometryUtils.DistancePointToLine(new PointD(point), Line, out nearestPoint);
        }
    }
}
