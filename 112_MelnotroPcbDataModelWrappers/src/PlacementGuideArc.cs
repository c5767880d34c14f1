/*
 * Wraps a native arc placement guide. Its two public constructors differ only in the initialiser
 * they call after creating the native object: one passes a centre, a radius and two angles, and
 * the other runs only the general placement-guide initialisation. The arc is read back as a
 * ThinArcType and cannot be set through this wrapper.
 */
using GridsNGuides_intf;
using System;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class PlacementGuideArc : RealPlacementGuide
    {
        public PlacementGuideArc(int cx, int cy, int radius, double angle1, double angle2) : base(false, false)
        {
            InvokeCreateImplementation();
            // cx, cy, radius and both angles go to the native initialiser unchanged; no range or
            // order check on angle1 and angle2 is done here.
            Implementation.InitAfterCreation_IPlacementGuideArcImplementation(cx, cy, radius, angle1, angle2);
        }
        public PlacementGuideArc() : base(false, false)
        {
            InvokeCreateImplementation();
            // Only the base-level initialiser runs here, so the arc geometry is whatever the
            // native object holds without arc-specific setup.
            Implementation.InitAfterCreation_IRealPlacementGuideImplementation();
        }

        protected PlacementGuideArc(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        internal static PlacementGuideArc CreateDefault()
        {
            // Creates no native object, unlike the two public constructors.
            return new PlacementGuideArc(false, false);
        }
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreatePlacementGuideArcImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }
        private Melnotro.Pcb.Common.BaseGeometry.ThinArcType GetProperty_Arc()
        {
            return Implementation.GetProperty_Arc();
        }
        public Melnotro.Pcb.Common.BaseGeometry.ThinArcType Arc
        {
            get
            {
                return GetProperty_Arc();
            }
        }
        internal IPlacementGuideArcImplementation Implementation
        {
            get
            {
                return (IPlacementGuideArcImplementation)implementation;
            }
        }
    }
}
