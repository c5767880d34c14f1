/*
 * Extends the 3D data wrapper with calls that place or locate a sub-primitive relative to this
 * group and that project an offset point onto a surface. Each call forwards to a native group
 * implementation. Sub-primitive wrappers are unwrapped to their implementations, and null is
 * passed as null.
 */
using System;
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class T3DGroupData : T3DData
    {
        /// <summary>
        /// Chains to T3DData's protected constructor, so only the group implementation is created
        /// and initialised.
        /// </summary>
        public T3DGroupData(BaseWrapper aOwner)
            : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation((aOwner == null) ? null : (aOwner.Implementation));
        }

        public T3DGroupData()
            : base(false, false)
        {
            this.InvokeCreateImplementation();
        }

        protected T3DGroupData(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static T3DGroupData CreateDefault()
        {
            return new T3DGroupData(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.Create3DGroupDataImplementation(System.IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        public virtual RT_PCB.TCoordPointWrapper GetSubrimitiveLocalPos(BaseWrapper aPrim)
        {
            return this.Implementation.GetSubrimitiveLocalPos((aPrim == null) ? null : (aPrim.Implementation));
        }

        /// <summary>
        /// Takes the face transform as an argument instead of reading this object's own
        /// GetFacedTransform. The face index, U, V and rotation are passed on unchanged.
        /// </summary>
        public void SetState_SubprimitiveFacePosition(F3Dutils.TMat4 aFacedTransform, BaseWrapper aPrim, int aFaceIdx, int aU, int aV, double aRot)
        {
            this.Implementation.SetState_SubprimitiveFacePosition(aFacedTransform, (aPrim == null) ? null : (aPrim.Implementation), aFaceIdx, aU, aV, aRot);
        }

        /// <summary>
        /// The out values are zeroed first, then the implementation writes them.
        /// </summary>
        public bool TryProjectPointToSurface(F3Dutils.TMat4 aFacedTransform, int xOffset, int yOffset, out api3DR.TBodyVertex aVert, out int aHitFaceIdx)
        {
            aVert = default(api3DR.TBodyVertex);
            aHitFaceIdx = 0;
            return this.Implementation.TryProjectPointToSurface(aFacedTransform, xOffset, yOffset, out aVert, out aHitFaceIdx);
        }

        /// <summary>
        /// Hides T3DData.Implementation. Methods declared in T3DData keep using their own cast of
        /// the same field.
        /// </summary>
        internal AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation Implementation
        {
            get
            {
                return (AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation)this.implementation;
            }
        }
    }
}
