/*
 * Keeps a boundary of points, each paired with a face index, inside a native region
 * implementation, with calls to count, read, append and clear them. The wrapper adds no checks, so
 * index ranges and empty boundaries are left to the implementation.
 */
using System;
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class T3DRegionData : T3DData
    {
        /// <summary>
        /// Chains to T3DData's protected constructor, so only the region implementation is created.
        /// The owner is unwrapped, with null passed as null.
        /// </summary>
        public T3DRegionData(BaseWrapper aOwner)
            : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation((aOwner == null) ? null : (aOwner.Implementation));
        }

        public T3DRegionData()
            : base(false, false)
        {
            this.InvokeCreateImplementation();
        }

        protected T3DRegionData(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static T3DRegionData CreateDefault()
        {
            return new T3DRegionData(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.Create3DRegionDataImplementation(System.IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        public int Boundary_PointsCount()
        {
            return this.Implementation.Boundary_PointsCount();
        }

        /// <summary>
        /// The outs start as default and 0, then the implementation fills them; the index is not
        /// checked here.
        /// </summary>
        public void Boundary_GetPoint(int aIdx, out RT_PCB.TCoordPointWrapper point, out int faceIdx)
        {
            point = default(RT_PCB.TCoordPointWrapper);
            faceIdx = 0;
            this.Implementation.Boundary_GetPoint(aIdx, out point, out faceIdx);
        }

        /// <summary>
        /// Point and face index go over in a single call, so the two stay paired. Boundary_GetPoint
        /// returns them together in the same way.
        /// </summary>
        public void Boundary_AddPoint(RT_PCB.TCoordPointWrapper aPoint, int aFaceIdx)
        {
            this.Implementation.Boundary_AddPoint(aPoint, aFaceIdx);
        }

        public void Boundary_Clear()
        {
            this.Implementation.Boundary_Clear();
        }

        internal AdditionalPrimitive3DInformation_intf.I3DRegionDataImplementation Implementation
        {
            get
            {
                return (AdditionalPrimitive3DInformation_intf.I3DRegionDataImplementation)this.implementation;
            }
        }
    }
}
