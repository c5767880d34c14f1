namespace Melnotro.Sch.DataModel.EngineObjects
{
    using Melnotro.Sch.Base.Debug;
    using Melnotro.Sch.Base.Utils;
    using Melnotro.Sch.DataModel.EngineObjects.Utils;
    using Melnotro.Sch.DataModel.Objects;
    using Basic;
    using NLog;
    using RT_ProductFeatureInterfaces;
    using rt_basic;
    using Rt_Schematic;

    /// <summary>
    /// Base class for graphical objects with a text representation that cache their bounding rectangle.
    /// </summary>
    public abstract class SchTextObject : SchGraphicalObject
    {
        /// <summary>
        /// Subclasses supply CalculateBoundingRectangle. The cache is used only when the
        /// performance feature is on.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Gets a value indicating whether ExtraPerformanceOptimizations
        /// </summary>
        private static bool ExtraPerformanceOptimizations { get; } = IoCProvider.Resolve<ISchematicFeatures>().ExtraPerformanceOptimizations();

        /// <summary>
        /// Defines the boundingRectValid
        /// </summary>
        private bool boundingRectValid;

        /// <summary>
        /// Defines the boundingRect
        /// </summary>
        private TCoordRect boundingRect;

        /// <summary>
        /// The CalculateBoundingRectangle
        /// </summary>
        /// <returns>The <see cref="TCoordRect"/></returns>
        protected abstract TCoordRect CalculateBoundingRectangle();

        /// <summary>
        /// Initializes a new instance of the <see cref="SchTextObject"/> class.
        /// </summary>
        /// <param name="dataObject">The dataObject<see cref="SchDataGraphicalObject"/></param>
        protected SchTextObject(SchDataGraphicalObject dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// The CopyFieldsTo
        /// </summary>
        /// <param name="container">The container<see cref="SchBasicContainer"/></param>
        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);
            if (container is SchTextObject sch)
            {
                // A copy keeps the cached bounds together with their valid flag, so a clone does
                // not need to recalculate them.
                sch.boundingRectValid = this.boundingRectValid;
                sch.boundingRect = this.boundingRect;
            }
        }

        /// <summary>
        /// The InvalidateTextRect
        /// </summary>
        public override void InvalidateTextRect()
        {
            boundingRectValid = false;
        }

        /// <summary>
        /// The InvalidateBoundsRect
        /// </summary>
        /// <param name="withChildren">The withChildren<see cref="bool"/></param>
        public override void InvalidateBoundsRect(bool withChildren)
        {
            base.InvalidateBoundsRect(withChildren);
            this.boundingRectValid = false;
        }

        /// <inheritdoc />
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            // With optimizations off, the bounds are recalculated on every call and the cache is
            // only written.
            if (!boundingRectValid || !ExtraPerformanceOptimizations)
            {
                this.boundingRect = this.CalculateBoundingRectangle();
                this.boundingRectValid = true;
            }
            else
            {
                // In debug checking mode the cache is compared with a fresh calculation, any
                // difference is logged, and the fresh value is used.
                if (DebugAdapterBase.Instance.BoundingRectangleChecking)
                {
                    var boundingRectangle = this.CalculateBoundingRectangle();
                    if (!GeometryUtils.RectangleEqualRectangle(boundingRectangle, this.boundingRect))
                    {
                        Logger.Error($"Bounding rects are different. Current: ( {boundingRectangle.Left} , {boundingRectangle.Bottom} ) ; ( {boundingRectangle.Right} , {boundingRectangle.Top} ) cached: ( {this.boundingRect.Left} , {this.boundingRect.Bottom} ) ; ( {this.boundingRect.Right} , {this.boundingRect.Top} )");
                    }
                    this.boundingRect = boundingRectangle;
                }
            }
            return this.boundingRect;
        }

        /// <summary>
        /// The SetState_Location
        /// </summary>
        /// <param name="location">The location<see cref="TLocation"/></param>
        public override void SetState_Location(TLocation location)
        {
            // The cache is dropped only when the location really changes, and this happens before
            // the base call moves the object.
            if (!GeometryUtils.LocationsEqual(this.GetState_Location(), location))
            {
                this.InvalidateTextRect();
            }
            base.SetState_Location(location);
        }

        /// <summary>
        /// The RotateBy90
        /// </summary>
        /// <param name="centerLocation">The centerLocation<see cref="TLocation"/></param>
        /// <param name="rotateBy">The rotateBy<see cref="TRotationBy90"/></param>
        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);
            this.InvalidateTextRect();
        }

        /// <summary>
        /// The Mirror
        /// </summary>
        /// <param name="axisLocation">The axisLocation<see cref="TLocation"/></param>
        public override void Mirror(TLocation axisLocation)
        {
            base.Mirror(axisLocation);
            this.InvalidateTextRect();
        }

        /// <summary>
        /// The InvalidateTextRectIfNotEqual
        /// </summary>
        /// <param name="o1">The o1<see cref="object"/></param>
        /// <param name="o2">The o2<see cref="object"/></param>
        protected void InvalidateTextRectIfNotEqual(object o1, object o2)
        {
            // This is for subclasses' setters: pass the old and new value, and equal values keep
            // the cache.
            if (this.boundingRectValid && !object.Equals(o1, o2))
            {
                this.boundingRectValid = false;
            }
        }
    }
}
