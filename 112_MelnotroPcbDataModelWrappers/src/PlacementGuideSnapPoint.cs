/*
 * Wraps a native snap-point placement guide placed by integer X and Y coordinates or by a
 * TCoordPointWrapper. Each of its three public constructors creates the native object first and
 * then chooses an initialiser: two coordinates, a point wrapper, or only the general
 * placement-guide setup. X, Y and Point are separate properties that forward to their own native
 * getters and setters, so any link between them lies in the native object.
 */
using GridsNGuides_intf;
using RT_PCB;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PlacementGuideSnapPoint : RealPlacementGuide

    {
        /// <summary>
        /// Coordinates are passed as given. This overload and the next share one initialiser name
        /// and are told apart by argument type.
        /// </summary>
        public PlacementGuideSnapPoint(int ax, int ay) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IPlacementGuideSnapPointImplementation(ax, ay);
        }
        /// <summary>
        /// The point wrapper is handed to the native initialiser as-is.
        /// </summary>
        public PlacementGuideSnapPoint(TCoordPointWrapper aPoint) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IPlacementGuideSnapPointImplementation(aPoint);
        }
        /// <summary>
        /// Skips snap-point initialisation and runs only the general placement-guide initialiser,
        /// so X and Y start at whatever the native object sets.
        /// </summary>
        public PlacementGuideSnapPoint() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation_IRealPlacementGuideImplementation();
        }

        protected PlacementGuideSnapPoint(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        internal static PlacementGuideSnapPoint CreateDefault()
        {
            // The returned wrapper has no native object created by this class, so X, Y and Point
            // need the implementation field to be set first.
            return new PlacementGuideSnapPoint(false, false);
        }
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreatePlacementGuideSnapPointImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        private int GetProperty_X()
        {
            return Implementation.GetProperty_X();
        }
        private int GetProperty_Y()
        {
            return Implementation.GetProperty_Y();
        }
        private TCoordPointWrapper GetProperty_Point()
        {
            return Implementation.GetProperty_Point();
        }
        private void SetProperty_X(int aValue)
        {
            Implementation.SetProperty_X(aValue);
        }
        private void SetProperty_Y(int aValue)
        {
            Implementation.SetProperty_Y(aValue);
        }
        private void SetProperty_Point(TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Point(aValue);
        }
        /// <summary>
        /// Setting X goes only to SetProperty_X; this wrapper does not touch Y or Point.
        /// </summary>
        public int X
        {
            get
            {
                return GetProperty_X();
            }
            set
            {
                SetProperty_X(value);
            }
        }
        public int Y
        {
            get
            {
                return GetProperty_Y();
            }
            set
            {
                SetProperty_Y(value);
            }
        }
        /// <summary>
        /// Point passes the TCoordPointWrapper as-is in both directions, with no copy made here.
        /// </summary>
        public TCoordPointWrapper Point
        {
            get
            {
                return GetProperty_Point();
            }
            set
            {
                SetProperty_Point(value);
            }
        }
        /// <summary>
        /// Casts the shared field to IPlacementGuideSnapPointImplementation for the members of this
        /// class.
        /// </summary>
        internal IPlacementGuideSnapPointImplementation Implementation
        {
            get
            {
                return (IPlacementGuideSnapPointImplementation)implementation;
            }
        }
    }
}
