/*
 * Exposes an arc object through the IArcImplementation interface by forwarding each property
 * accessor and operation to the ArcImplementation returned by GetAdaptedObject, so the adapter
 * keeps no arc state of its own. Reads and writes pass straight through, with no validation or
 * conversion at this layer. The native-side wrapper comes from NativeWrapperFactory.Instance, so
 * SetFactory must have run before CreateNativeWrapper is called.
 */
using static Melnotro.Pcb.Common.BaseGeometry;
using static Melnotro.Pcb.Common.DistanceGeometry;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using ContainedObject_intf;
using Arcobj_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    /// <summary>
    /// Adapted-object storage and GetAdaptedObject come from KeepoutPrimitiveImplementationAdapter,
    /// and every member here asks it for an ArcImplementation.
    /// </summary>
    internal sealed class ArcImplementationAdapter : KeepoutPrimitiveImplementationAdapter, IArcImplementation
    {
        /// <summary>
        /// The object goes to the base class unchanged; nothing is checked or stored here.
        /// </summary>
        public ArcImplementationAdapter(BaseImplementation adaptedObject)
            : base(adaptedObject)
        {
        }

        /// <summary>
        /// This adapter itself is passed to the factory's arc-specific creator and the result is
        /// returned as an nint; because Instance starts as null, this throws NullReferenceException
        /// if NativeWrapperFactory.SetFactory has not been called.
        /// </summary>
        protected override nint CreateNativeWrapper()
        {
            return NativeWrapperFactory.Instance.CreateArcWrapper(this);
        }

        /// <summary>
        /// Angles are returned and stored as doubles exactly as the adapted arc holds them; no
        /// normalization happens here, unlike NormalizeAngle1 and NormalizeAngle2 below.
        /// </summary>
        public double GetProperty_Angle1()
        {
            return GetAdaptedObject<ArcImplementation>().Angle1;
        }

        public void SetProperty_Angle1(double aValue)
        {
            GetAdaptedObject<ArcImplementation>().Angle1 = aValue;
        }

        public double GetProperty_Angle2()
        {
            return GetAdaptedObject<ArcImplementation>().Angle2;
        }

        public void SetProperty_Angle2(double aValue)
        {
            GetAdaptedObject<ArcImplementation>().Angle2 = aValue;
        }

        /// <summary>
        /// The integer properties from here down follow one pattern: the getter reads, and the
        /// setter writes, the adapted object's member of the same name.
        /// </summary>
        public int GetProperty_Ex()
        {
            return GetAdaptedObject<ArcImplementation>().Ex;
        }

        public void SetProperty_Ex(int aValue)
        {
            GetAdaptedObject<ArcImplementation>().Ex = aValue;
        }

        public int GetProperty_Ey()
        {
            return GetAdaptedObject<ArcImplementation>().Ey;
        }

        public void SetProperty_Ey(int aValue)
        {
            GetAdaptedObject<ArcImplementation>().Ey = aValue;
        }

        public int GetProperty_LineWidth()
        {
            return GetAdaptedObject<ArcImplementation>().LineWidth;
        }

        public void SetProperty_LineWidth(int aValue)
        {
            GetAdaptedObject<ArcImplementation>().LineWidth = aValue;
        }

        public int GetProperty_Radius()
        {
            return GetAdaptedObject<ArcImplementation>().Radius;
        }

        public void SetProperty_Radius(int aValue)
        {
            GetAdaptedObject<ArcImplementation>().Radius = aValue;
        }

        public int GetProperty_Sx()
        {
            return GetAdaptedObject<ArcImplementation>().Sx;
        }

        public void SetProperty_Sx(int aValue)
        {
            GetAdaptedObject<ArcImplementation>().Sx = aValue;
        }

        public int GetProperty_Sy()
        {
            return GetAdaptedObject<ArcImplementation>().Sy;
        }

        public void SetProperty_Sy(int aValue)
        {
            GetAdaptedObject<ArcImplementation>().Sy = aValue;
        }

        public int GetProperty_x()
        {
            return GetAdaptedObject<ArcImplementation>().x;
        }

        public void SetProperty_x(int aValue)
        {
            GetAdaptedObject<ArcImplementation>().x = aValue;
        }

        public int GetProperty_y()
        {
            return GetAdaptedObject<ArcImplementation>().y;
        }

        public void SetProperty_y(int aValue)
        {
            GetAdaptedObject<ArcImplementation>().y = aValue;
        }

        /// <summary>
        /// The cast to IBaseImplementation throws InvalidCastException if p does not implement that
        /// interface; the result is then resolved to its managed ContainedObject wrapper, so the
        /// adapted arc receives a managed object rather than the interface.
        /// </summary>
        public void CopyPrimitiveData(IContainedObjectImplementation p, RT_PCB.TCopyMode copyMode)
        {
            GetAdaptedObject<ArcImplementation>().CopyPrimitiveData(
                BaseWrapper.GetManagedWrapper<ContainedObject>((IBaseImplementation)p),
                copyMode);
        }

        /// <summary>
        /// Because mx and my are ref parameters, callers must pass initialized variables, and the
        /// adapted arc writes the middle point into them.
        /// </summary>
        public void GetMiddlePoint(ref int mx, ref int my)
        {
            GetAdaptedObject<ArcImplementation>().GetMiddlePoint(ref mx, ref my);
        }

        public RT_PCB.TCoordPointWrapper GetStartPoint()
        {
            return GetAdaptedObject<ArcImplementation>().GetStartPoint();
        }

        public RT_PCB.TCoordPointWrapper GetEndPoint()
        {
            return GetAdaptedObject<ArcImplementation>().GetEndPoint();
        }

        /// <summary>
        /// Conversions to the BaseGeometry thin arc and the DistanceGeometry low arc, and back from
        /// a thin arc, are handed to the adapted arc without change.
        /// </summary>
        public Melnotro.Pcb.Common.BaseGeometry.ThinArcType CreatePCBThinArc()
        {
            return GetAdaptedObject<ArcImplementation>().CreatePCBThinArc();
        }

        public void FromThinArc(Melnotro.Pcb.Common.BaseGeometry.ThinArcType thinArc)
        {
            GetAdaptedObject<ArcImplementation>().FromThinArc(thinArc);
        }

        public Melnotro.Pcb.Common.DistanceGeometry.TLowArc CreatePCBLowArc()
        {
            return GetAdaptedObject<ArcImplementation>().CreatePCBLowArc();
        }

        public void SetState_EndPoints()
        {
            GetAdaptedObject<ArcImplementation>().SetState_EndPoints();
        }

        public bool IsFullCircle()
        {
            return GetAdaptedObject<ArcImplementation>().IsFullCircle();
        }

        public void AngleSwap()
        {
            GetAdaptedObject<ArcImplementation>().AngleSwap();
        }

        public void ReverseEndpoints()
        {
            GetAdaptedObject<ArcImplementation>().ReverseEndpoints();
        }

        public double NormalizeAngle1()
        {
            return GetAdaptedObject<ArcImplementation>().NormalizeAngle1();
        }

        public double NormalizeAngle2()
        {
            return GetAdaptedObject<ArcImplementation>().NormalizeAngle2();
        }

        public int GetSegmentLength()
        {
            return GetAdaptedObject<ArcImplementation>().GetSegmentLength();
        }

        public bool IsArcCenterInBoundingRectangle()
        {
            return GetAdaptedObject<ArcImplementation>().IsArcCenterInBoundingRectangle();
        }

        /// <summary>
        /// All four bounds are ref parameters that the adapted arc fills in, so callers must pass
        /// initialized variables.
        /// </summary>
        public void GetState_BoundingRectangleIncludeArcCenters(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            GetAdaptedObject<ArcImplementation>().GetState_BoundingRectangleIncludeArcCenters(
                ref lowX, ref lowY, ref highX, ref highY);
        }
    }
}
