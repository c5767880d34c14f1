/*
 * Wraps an angular-dimension implementation object in a managed Dimension subclass. The
 * constructors create that object through NativeImplementationFactory and then initialise it, and
 * every member forwards to it through the Implementation cast. The Arc1/Arc2, arrow-track and
 * extension-track getters hand back the implementation's child objects as managed Arc and Track
 * wrappers through BaseWrapper.GetManagedWrapper. Radius and Sector are plain int pass-throughs,
 * and nothing is checked or cached on the managed side.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class AngularDimension : Dimension
    {
        /// <summary>
        /// Chains to Dimension's protected two-flag constructor, which creates nothing in Dimension
        /// itself, so the InvokeCreateImplementation call here makes the angular implementation. It
        /// must run before InitAfterCreation, which is called on its result and sets up defaults.
        /// </summary>
        public AngularDimension() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Follows the same create-then-initialise order, but seeds the new implementation from an
        /// existing data-model primitive instead of defaults.
        /// </summary>
        public AngularDimension(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        protected AngularDimension(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Builds the instance through the protected constructor, so neither creation nor
        /// InitAfterCreation runs in this class. The new modifier hides Dimension.CreateDefault, so
        /// calling it here yields this subtype.
        /// </summary>
        internal static new AngularDimension CreateDefault()
        {
            return new AngularDimension(false, false);
        }

        /// <summary>
        /// Overrides Dimension's factory choice, so the same construction sequence produces an
        /// angular implementation for this type. IntPtr.Zero is passed to the factory, and the
        /// result is stored in the inherited implementation field and linked back to this wrapper
        /// before it is returned.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateAngularDimensionImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        private int GetProperty_Radius()
        {
            return Implementation.GetProperty_Radius();
        }

        private void SetProperty_Radius(int aValue)
        {
            Implementation.SetProperty_Radius(aValue);
        }

        private int GetProperty_Sector()
        {
            return Implementation.GetProperty_Sector();
        }

        private void SetProperty_Sector(int aValue)
        {
            Implementation.SetProperty_Sector(aValue);
        }

        /// <summary>
        /// Converts the implementation's arc object into its managed Arc wrapper rather than
        /// exposing the implementation type.
        /// </summary>
        public Arc Arc1()
        {
            return BaseWrapper.GetManagedWrapper<Arc>(Implementation.Arc1());
        }

        public Arc Arc2()
        {
            return BaseWrapper.GetManagedWrapper<Arc>(Implementation.Arc2());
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

        public Track Extension1_Track()
        {
            return BaseWrapper.GetManagedWrapper<Track>(Implementation.Extension1_Track());
        }

        public Track Extension2_Track()
        {
            return BaseWrapper.GetManagedWrapper<Track>(Implementation.Extension2_Track());
        }

        public int Radius
        {
            get
            {
                return GetProperty_Radius();
            }

            set
            {
                SetProperty_Radius(value);
            }
        }

        public int Sector
        {
            get
            {
                return GetProperty_Sector();
            }

            set
            {
                SetProperty_Sector(value);
            }
        }

        /// <summary>
        /// Casts the shared implementation field on every access, so a field holding any other
        /// implementation type throws InvalidCastException here.
        /// </summary>
        internal Dimenobj_intf.IAngularDimensionImplementation Implementation
        {
            get
            {
                return (Dimenobj_intf.IAngularDimensionImplementation)implementation;
            }
        }
    }
}
