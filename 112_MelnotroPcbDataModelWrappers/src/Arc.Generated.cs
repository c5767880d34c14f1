/*
 * Exposes an arc primitive as a managed object whose methods and properties each forward to an arc
 * implementation reached through the Implementation cast. The public properties route through
 * private GetProperty_ and SetProperty_ pairs, so the wrapper holds no arc state of its own.
 * Centre, radius, angles, endpoint coordinates and line width all live behind Implementation. The
 * public constructors create that object with InvokeCreateImplementation before calling
 * InitAfterCreation on it. Wrapper arguments are unwrapped to their Implementation, and null is
 * passed on as null.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class Arc : KeepoutPrimitive
    {
        /// <summary>
        /// Creates the implementation and then initialises it with no source data.
        /// InitAfterCreation is reached through Implementation, which only reads the stored
        /// implementation field, so it has to come after InvokeCreateImplementation.
        /// </summary>
        public Arc()
            : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Runs the same sequence as the parameterless constructor, but initialises the
        /// implementation from an existing data-model primitive. That primitive is passed on
        /// unchanged and is not checked for null here.
        /// </summary>
        public Arc(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
            : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Runs only the base constructor, so no implementation is created and InitAfterCreation is
        /// not called. The two flags are never read; they only give this overload a distinct
        /// signature.
        /// </summary>
        protected Arc(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        /// <summary>
        /// Returns an Arc built through the protected constructor. Neither
        /// InvokeCreateImplementation nor InitAfterCreation has run on it.
        /// </summary>
        internal static Arc CreateDefault()
        {
            return new Arc(false, false);
        }

        /// <summary>
        /// Each private GetProperty_/SetProperty_ method is a one-line forward, and the public
        /// properties below call them. A value is therefore read from or written to the
        /// implementation on every access and never cached here. For example, setting Radius to 500
        /// and then reading it returns whatever the implementation reports back.
        /// </summary>
        private double GetProperty_Angle1()
        {
            return this.Implementation.GetProperty_Angle1();
        }

        private void SetProperty_Angle1(double aValue)
        {
            this.Implementation.SetProperty_Angle1(aValue);
        }

        private double GetProperty_Angle2()
        {
            return this.Implementation.GetProperty_Angle2();
        }

        private void SetProperty_Angle2(double aValue)
        {
            this.Implementation.SetProperty_Angle2(aValue);
        }

        private int GetProperty_Ex()
        {
            return this.Implementation.GetProperty_Ex();
        }

        private void SetProperty_Ex(int aValue)
        {
            this.Implementation.SetProperty_Ex(aValue);
        }

        private int GetProperty_Ey()
        {
            return this.Implementation.GetProperty_Ey();
        }

        private void SetProperty_Ey(int aValue)
        {
            this.Implementation.SetProperty_Ey(aValue);
        }

        private int GetProperty_LineWidth()
        {
            return this.Implementation.GetProperty_LineWidth();
        }

        private void SetProperty_LineWidth(int aValue)
        {
            this.Implementation.SetProperty_LineWidth(aValue);
        }

        private int GetProperty_Radius()
        {
            return this.Implementation.GetProperty_Radius();
        }

        private void SetProperty_Radius(int aValue)
        {
            this.Implementation.SetProperty_Radius(aValue);
        }

        private int GetProperty_Sx()
        {
            return this.Implementation.GetProperty_Sx();
        }

        private void SetProperty_Sx(int aValue)
        {
            this.Implementation.SetProperty_Sx(aValue);
        }

        private int GetProperty_Sy()
        {
            return this.Implementation.GetProperty_Sy();
        }

        private void SetProperty_Sy(int aValue)
        {
            this.Implementation.SetProperty_Sy(aValue);
        }

        private int GetProperty_x()
        {
            return this.Implementation.GetProperty_x();
        }

        private void SetProperty_x(int aValue)
        {
            this.Implementation.SetProperty_x(aValue);
        }

        private int GetProperty_y()
        {
            return this.Implementation.GetProperty_y();
        }

        private void SetProperty_y(int aValue)
        {
            this.Implementation.SetProperty_y(aValue);
        }

        /// <summary>
        /// Asks the managed factory for an arc implementation and passes this wrapper to it. Unlike
        /// the native-backed wrappers in this namespace, it neither writes the implementation field
        /// nor calls SetManagedWrapper; it only returns the new object. The Implementation property
        /// therefore depends on that return value being stored by the caller of this method.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            return ManagedImplementationFactory.Instance.CreateArcImplementation(this);
        }

        public void CopyPrimitiveData(ContainedObject p, RT_PCB.TCopyMode copyMode)
        {
            // The source wrapper is unwrapped to its implementation before copying, and a null
            // source is handed on as null. The effect of the copy mode is decided by the
            // implementation.
            this.Implementation.CopyPrimitiveData((p == null) ? null : (p.Implementation), copyMode);
        }

        /// <summary>
        /// Both values are ref parameters, so the caller must assign them before the call.
        /// Afterwards they hold whatever the implementation leaves in them.
        /// </summary>
        public void GetMiddlePoint(ref int mx, ref int my)
        {
            this.Implementation.GetMiddlePoint(ref mx, ref my);
        }

        public RT_PCB.TCoordPointWrapper GetStartPoint()
        {
            return this.Implementation.GetStartPoint();
        }

        public RT_PCB.TCoordPointWrapper GetEndPoint()
        {
            return this.Implementation.GetEndPoint();
        }

        public Melnotro.Pcb.Common.BaseGeometry.ThinArcType CreatePCBThinArc()
        {
            return this.Implementation.CreatePCBThinArc();
        }

        public void FromThinArc(Melnotro.Pcb.Common.BaseGeometry.ThinArcType thinArc)
        {
            this.Implementation.FromThinArc(thinArc);
        }

        public Melnotro.Pcb.Common.DistanceGeometry.TLowArc CreatePCBLowArc()
        {
            return this.Implementation.CreatePCBLowArc();
        }

        /// <summary>
        /// Nothing in this wrapper ties Sx, Sy, Ex and Ey to x, y, Radius and the angles. Any
        /// recalculation, such as the one this call requests, happens inside the implementation.
        /// </summary>
        public void SetState_EndPoints()
        {
            this.Implementation.SetState_EndPoints();
        }

        public bool IsFullCircle()
        {
            return this.Implementation.IsFullCircle();
        }

        public void AngleSwap()
        {
            this.Implementation.AngleSwap();
        }

        public void ReverseEndpoints()
        {
            this.Implementation.ReverseEndpoints();
        }

        public double NormalizeAngle1()
        {
            return this.Implementation.NormalizeAngle1();
        }

        public double NormalizeAngle2()
        {
            return this.Implementation.NormalizeAngle2();
        }

        public int GetSegmentLength()
        {
            return this.Implementation.GetSegmentLength();
        }

        public bool IsArcCenterInBoundingRectangle()
        {
            return this.Implementation.IsArcCenterInBoundingRectangle();
        }

        public void GetState_BoundingRectangleIncludeArcCenters(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            this.Implementation.GetState_BoundingRectangleIncludeArcCenters(ref lowX, ref lowY, ref highX, ref highY);
        }

        public int x
        {
            get
            {
                return this.GetProperty_x();
            }
            set
            {
                this.SetProperty_x(value);
            }
        }

        public int y
        {
            get
            {
                return this.GetProperty_y();
            }
            set
            {
                this.SetProperty_y(value);
            }
        }

        public int Radius
        {
            get
            {
                return this.GetProperty_Radius();
            }
            set
            {
                this.SetProperty_Radius(value);
            }
        }

        public double Angle1
        {
            get
            {
                return this.GetProperty_Angle1();
            }
            set
            {
                this.SetProperty_Angle1(value);
            }
        }

        public double Angle2
        {
            get
            {
                return this.GetProperty_Angle2();
            }
            set
            {
                this.SetProperty_Angle2(value);
            }
        }

        public int Sx
        {
            get
            {
                return this.GetProperty_Sx();
            }
            set
            {
                this.SetProperty_Sx(value);
            }
        }

        public int Sy
        {
            get
            {
                return this.GetProperty_Sy();
            }
            set
            {
                this.SetProperty_Sy(value);
            }
        }

        public int Ex
        {
            get
            {
                return this.GetProperty_Ex();
            }
            set
            {
                this.SetProperty_Ex(value);
            }
        }

        public int Ey
        {
            get
            {
                return this.GetProperty_Ey();
            }
            set
            {
                this.SetProperty_Ey(value);
            }
        }

        public int LineWidth
        {
            get
            {
                return this.GetProperty_LineWidth();
            }
            set
            {
                this.SetProperty_LineWidth(value);
            }
        }

        /// <summary>
        /// Casts the inherited implementation field to the arc interface on each access. A null
        /// field casts to null, and any forwarding call then throws NullReferenceException. A field
        /// holding an object without this interface makes the cast throw InvalidCastException.
        /// </summary>
        internal Arcobj_intf.IArcImplementation Implementation
        {
            get
            {
                return (Arcobj_intf.IArcImplementation)this.implementation;
            }
        }
    }
}
