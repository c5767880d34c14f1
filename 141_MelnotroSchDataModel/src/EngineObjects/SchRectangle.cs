using System;
using System.Collections.Generic;

using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;

using Basic;

using Rt_Schematic;

using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// Axis-aligned rectangle stored as Location plus Corner. The geometry operations normalise the
    /// pair so Location is the low corner.
    /// </summary>
    public class SchRectangle : SchGraphicalObject, ISch_Rectangle, IRectangle
    {
        /// <summary>
        /// Lower bound that keeps a zero or negative ratio from causing division by zero or sign
        /// flips in ApplyRatio.
        /// </summary>
        private const double MinimumRatio = 0.0001;

        #region Constructors
        /// <summary>DO NOT use directly. Method for internal usage. Use method <see cref = "Create(SchDataRectangle)"/> instead.</summary>
        protected SchRectangle(SchDataRectangle dataObject) : base(dataObject)
        {
            // The argument is used if given. A null argument falls back to whatever data object
            // the base class holds.
            DataObject = dataObject ?? GetDataObject() as SchDataRectangle;
        }

        #endregion

        #region Create
        /// <summary>Method for internal usage. DO NOT use directly.</summary>
        /// <param name="dataObject">the rtschdatamodel object to wrap</param>
        public static new SchRectangle Create(SchDataRectangle dataObject)
        {
            var o = new SchRectangle(dataObject);
            o.Init();
            return o;
        }
        #endregion

        #region Property region
        /// <summary>
        /// With the snap grid on, the smallest size is one grid step. Otherwise it falls back to
        /// 1000000 internal units.
        /// </summary>
        private int MinimumWidth
        {
            get
            {
                var sheet = GetState_OwnerSchDocument();
                if (sheet != null && sheet.GetState_SnapGridOn())
                {
                    return sheet.GetState_SnapGridSize();
                }
                return 1000000;
            }
        }

        private int MinimumHeight
        {
            get
            {
                var sheet = GetState_OwnerSchDocument();
                if (sheet != null && sheet.GetState_SnapGridOn())
                {
                    return sheet.GetState_SnapGridSize();
                }
                return 1000000;
            }
        }

        /// <remarks>Data Object is special for Sch Objects, it contains the embedded underlying data of the object in the Sch Data Model.
        /// This property should always return the same instance as GetData_Object().</remarks>
        private SchDataRectangle DataObject { get; }
        #endregion

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataRectangle);
        }

        protected override void Init()
        {
            base.Init();
            this.SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // Non-short-circuit "|" makes every key get processed. The result is true if any
            // handler, including the base one, consumed a parameter.
            return base.SetFromParameters(parameters)
                | ParameterUtils.Process(parameters, "Corner.X", v =>
                {
                    // Each axis of the corner is replaced alone, keeping the other axis as
                    // currently stored.
                    DataObject.SetCorner(new TLocation
                    {
                        X = v,
                        Y = DataObject.GetCorner().Y
                    });
                })
                | ParameterUtils.Process(parameters, "Corner.Y", v =>
                {
                    DataObject.SetCorner(new TLocation
                    {
                        X = DataObject.GetCorner().X,
                        Y = v
                    });
                })
                | ParameterUtils.Process(parameters, "LineWidth", (int v) =>
                {
                    DataObject.SetLineWidth((TSize)v);
                })
                | ParameterUtils.Process(parameters, "LineStyle", (int v) =>
                {
                    SetState_LineStyle((TLineStyle)v);
                })
                | ParameterUtils.Process(parameters, "AreaColor", DataObject.SetAreaColor)
                | ParameterUtils.Process(parameters, "IsSolid", DataObject.SetIsSolid, DataObject.GetIsSolid)
                | ParameterUtils.Process(parameters, "Transparent", DataObject.SetTransparent, DataObject.GetTransparent);
        }

        public void SetState_Corner(TLocation location)
        {
            DataObject.SetCorner(location);
        }

        public void SetState_LineStyle(TLineStyle value)
        {
            DataObject.SetLineStyle(value);
        }

        public void SetState_LineWidth(TSize size)
        {
            DataObject.SetLineWidth(size);
        }

        public void SetState_IsSolid(bool b)
        {
            DataObject.SetIsSolid(b);
        }

        public void SetState_Transparent(bool b)
        {
            DataObject.SetTransparent(b);
        }

        public TLocation GetState_Corner()
        {
            return DataObject.GetCorner();
        }

        public TLineStyle GetState_LineStyle()
        {
            return DataObject.GetLineStyle();
        }

        public TSize GetState_LineWidth()
        {
            return DataObject.GetLineWidth();
        }

        public bool GetState_IsSolid()
        {
            return DataObject.GetIsSolid();
        }

        public bool GetState_Transparent()
        {
            return DataObject.GetTransparent();
        }

        /// <summary>
        /// For center handles, the drag only measures half the span from the fixed edge's midpoint,
        /// so that dimension is doubled. For example, a drag 300 from center gives 600.
        /// </summary>
        public void SetState_SizeChanged(TLocation newLocation, TLocation secondCorner, TSizeChangeDirection sizeChangeDirection)
        {
            var newWidth = Math.Abs(newLocation.X - secondCorner.X);
            var newHeight = Math.Abs(newLocation.Y - secondCorner.Y);

            if (sizeChangeDirection == TSizeChangeDirection.cdTop
                || sizeChangeDirection == TSizeChangeDirection.cdBottom)
            {
                newWidth *= 2;
            }
            else if (sizeChangeDirection == TSizeChangeDirection.cdRight
                || sizeChangeDirection == TSizeChangeDirection.cdLeft)
            {
                newHeight *= 2;
            }

            ApplyResizingRatio(sizeChangeDirection, ref newWidth, ref newHeight);

            // Starting from the fixed second corner, each case shifts it back by the new size so
            // that it becomes the low Location. Directions not listed keep the second corner as
            // the origin.
            var newCorner = secondCorner;

            switch (sizeChangeDirection)
            {
                case TSizeChangeDirection.cdBottomLeft:
                    newCorner.X -= newWidth;
                    newCorner.Y -= newHeight;
                    break;
                case TSizeChangeDirection.cdLeftTop:
                    newCorner.X -= newWidth;
                    break;
                case TSizeChangeDirection.cdRightBottom:
                    newCorner.Y -= newHeight;
                    break;
                case TSizeChangeDirection.cdBottom:
                    newCorner.Y = newLocation.Y;
                    break;
                case TSizeChangeDirection.cdLeft:
                    newCorner.X = newLocation.X;
                    break;
            }

            // Location must be set before the size is added, because the same variable is reused
            // to compute the opposite corner.
            DataObject.SetLocation(newCorner);
            newCorner.X += newWidth;
            newCorner.Y += newHeight;
            DataObject.SetCorner(newCorner);
        }

        public void SetState_IppSizeChanged(TLocation newLocation, TLocation secondCorner, TSizeChangeDirection sizeChangeDirection)
        {
            var newWidth = Math.Abs(newLocation.X - secondCorner.X);
            var newHeight = Math.Abs(newLocation.Y - secondCorner.Y);

            ApplyResizingRatio(sizeChangeDirection, ref newWidth, ref newHeight);

            // The lower of each coordinate becomes Location, so the stored corner is always up and
            // to the right.
            var newLocation2 = new TLocation
            {
                X = newLocation.X < secondCorner.X ? newLocation.X : secondCorner.X,
                Y = newLocation.Y < secondCorner.Y ? newLocation.Y : secondCorner.Y
            };

            DataObject.SetLocation(newLocation2);
            newLocation2.X += newWidth;
            newLocation2.Y += newHeight;
            DataObject.SetCorner(newLocation2);
        }

        /// <summary>
        /// The base class applies no aspect constraint, and width and height pass through
        /// unchanged.
        /// </summary>
        protected virtual void ApplyResizingRatio(TSizeChangeDirection sizeChangeDirection, ref int width, ref int height)
        {
            // subclasses override
        }

        /// <summary>
        /// Forces width/height equal to ratio. Both sizes are computed in long to avoid overflow.
        /// For example, with ratio 2 and height 500, ratioWidth is 1000.
        /// </summary>
        protected void ApplyRatio(TSizeChangeDirection sizeChangeDirection, ref int width, ref int height, double ratio)
        {
            ratio = Math.Max(ratio, MinimumRatio);
            var ratioWidth = (long)(height * ratio);
            var ratioHeight = (long)(width / ratio);

            // If either derived size falls below the minimum, both are rebuilt from the minimums.
            // The larger side is derived from the smaller minimum so the ratio holds.
            if (ratioWidth < MinimumWidth || ratioHeight < MinimumHeight)
            {
                if (ratio > 1)
                {
                    ratioWidth = (long)Math.Max(MinimumHeight * ratio, MinimumWidth);
                    ratioHeight = (long)Math.Max(ratioWidth / ratio, MinimumHeight);
                }
                else
                {
                    ratioHeight = (long)Math.Max(MinimumWidth / ratio, MinimumHeight);
                    ratioWidth = (long)Math.Max(ratioHeight * ratio, MinimumWidth);
                }

                width = (int)ratioWidth;
                height = (int)ratioHeight;
            }
            else if (sizeChangeDirection == TSizeChangeDirection.cdTop
                || sizeChangeDirection == TSizeChangeDirection.cdBottom)
            {
                width = (int)ratioWidth;
            }
            else if (sizeChangeDirection == TSizeChangeDirection.cdRight
                || sizeChangeDirection == TSizeChangeDirection.cdLeft)
            {
                height = (int)ratioHeight;
            }
            else if (width * ratioHeight < ratioWidth * height)
            {
                width = (int)ratioWidth;
            }
            else
            {
                height = (int)ratioHeight;
            }
        }

        public override bool Import_FromUser()
        {
            throw new NotImplementedException(GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// The base rotates Location. Only Corner is rotated here, then the pair is re-sorted,
        /// because rotation can put Corner below or left of Location.
        /// </summary>
        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            base.RotateBy90(centerLocation, rotateBy);
            var modifyLocationCorner = DataObject.GetCorner();
            var modifyLocationLocation = DataObject.GetLocation();

            modifyLocationCorner = GeometryUtils.RotateLocation(centerLocation, rotateBy, modifyLocationCorner);

            GeometryUtils.ConvertToPositiveSlope(ref modifyLocationLocation, ref modifyLocationCorner);

            DataObject.SetCorner(modifyLocationCorner);
            DataObject.SetLocation(modifyLocationLocation);
        }

        public override void Mirror(TLocation axisLocation)
        {
            base.Mirror(axisLocation);
            var modifyLocationCorner = DataObject.GetCorner();
            var modifyLocationLocation = DataObject.GetLocation();

            modifyLocationCorner = GeometryUtils.MirrorCoords(axisLocation, modifyLocationCorner);

            GeometryUtils.ConvertToPositiveSlope(ref modifyLocationLocation, ref modifyLocationCorner);

            DataObject.SetCorner(modifyLocationCorner);
            DataObject.SetLocation(modifyLocationLocation);
        }

        /// <summary>
        /// Re-normalises the stored pair so Location and Corner keep the positive-slope order.
        /// </summary>
        public override void SetState_xSizeySize()
        {
            var modifyLocationLocation = DataObject.GetLocation();
            var modifyLocationCorner = DataObject.GetCorner();
            GeometryUtils.ConvertToPositiveSlope(ref modifyLocationLocation, ref modifyLocationCorner);
            DataObject.SetCorner(modifyLocationCorner);
            DataObject.SetLocation(modifyLocationLocation);
        }

        public override string GetState_IdentifierString()
        {
            var units = SchInterfaces.GetOwnerDocumentUnit(this);
            return DataObject.GetLocation().GetDisplayStringFromLocation(units) + DataObject.GetCorner().GetDisplayStringFromLocation(units);
        }

        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            return new TCoordRect
            {
                Location1 = DataObject.GetLocation(),
                Location2 = DataObject.GetCorner()
            };
        }

        /// <summary>
        /// The field names match the SetFromParameters keys, so hashed fields line up with settable
        /// ones.
        /// </summary>
        public override void AddFieldsToHash(IList<string> parameters)
        {
            base.AddFieldsToHash(parameters);
            this.AddFieldToHash(parameters, "Corner.X", DataObject.GetCorner().X);
            this.AddFieldToHash(parameters, "Corner.Y", DataObject.GetCorner().Y);
            this.AddFieldToHash(parameters, "IsSolid", DataObject.GetIsSolid());
            this.AddFieldToHash(parameters, "Transparent", DataObject.GetTransparent());
            this.AddFieldToHash(parameters, "LineWidth", (int)DataObject.GetLineWidth());
            this.AddFieldToHash(parameters, "LineStyle", (int)DataObject.GetLineStyle());
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eRectangle;
        }
    }
}
