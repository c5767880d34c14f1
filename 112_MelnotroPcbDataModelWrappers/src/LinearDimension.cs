/*
 * Specialises Dimension with a linear-dimension implementation object. The constructors create it
 * through NativeImplementationFactory and then initialise it, Angle is a double pass-through, and
 * the arrow, line and extension track getters map the implementation's tracks back to managed
 * Track wrappers with BaseWrapper.GetManagedWrapper.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class LinearDimension : Dimension
    {
        /// <summary>
        /// Chains through Dimension's non-creating constructor, so only the linear implementation
        /// is made here; it is then initialised with defaults.
        /// </summary>
        public LinearDimension(): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Uses the same order, but initialises the new implementation from the given data-model
        /// primitive.
        /// </summary>
        public LinearDimension(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected LinearDimension(bool dummy1, bool dummy2): base(false, false)
        {
        }

        /// <summary>
        /// The new modifier hides Dimension.CreateDefault so the call returns this subtype; the
        /// instance comes from the protected constructor, so no implementation is created in this
        /// class.
        /// </summary>
        internal static new LinearDimension CreateDefault()
        {
            return new LinearDimension(false, false);
        }

        /// <summary>
        /// Overrides Dimension's factory choice with the linear-dimension method, passing
        /// IntPtr.Zero. The result is stored in the inherited field and linked back to this wrapper
        /// before it is returned.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateLinearDimensionImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        private double GetProperty_Angle()
        {
            return Implementation.GetProperty_Angle();
        }

        private void SetProperty_Angle(double aValue)
        {
            Implementation.SetProperty_Angle(aValue);
        }

        public Track Arrow1_Track1()
        {
            return BaseWrapper.GetManagedWrapper<Track>(Implementation.Arrow1_Track1());
        }

        public Track Arrow1_Track2()
        {
            return BaseWrapper.GetManagedWrapper<Track>(Implementation.Arrow1_Track2());
        }

        public Track Arrow2_Track1()
        {
            return BaseWrapper.GetManagedWrapper<Track>(Implementation.Arrow2_Track1());
        }

        public Track Arrow2_Track2()
        {
            return BaseWrapper.GetManagedWrapper<Track>(Implementation.Arrow2_Track2());
        }

        /// <summary>
        /// Line_Track1 and Line_Track2 wrap the line tracks, members this class has where
        /// AngularDimension exposes arcs instead.
        /// </summary>
        public Track Line_Track1()
        {
            return BaseWrapper.GetManagedWrapper<Track>(Implementation.Line_Track1());
        }

        public Track Line_Track2()
        {
            return BaseWrapper.GetManagedWrapper<Track>(Implementation.Line_Track2());
        }

        public Track Extension1_Track()
        {
            return BaseWrapper.GetManagedWrapper<Track>(Implementation.Extension1_Track());
        }

        public Track Extension2_Track()
        {
            return BaseWrapper.GetManagedWrapper<Track>(Implementation.Extension2_Track());
        }

        /// <summary>
        /// Angle is a double forwarded unchanged in both directions, with no unit conversion or
        /// normalisation here.
        /// </summary>
        public double Angle
        {
            get
            {
                return GetProperty_Angle();
            }

            set
            {
                SetProperty_Angle(value);
            }
        }

        /// <summary>
        /// Casts the shared implementation field on every access, so any other implementation type
        /// in that field throws InvalidCastException.
        /// </summary>
        internal Dimenobj_intf.ILinearDimensionImplementation Implementation
        {
            get
            {
                return (Dimenobj_intf.ILinearDimensionImplementation)implementation;
            }
        }
    }
}
