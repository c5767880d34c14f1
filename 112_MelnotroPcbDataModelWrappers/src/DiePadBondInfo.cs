/*
 * Gives managed code access to a native store of die-pad bond records, where each record is keyed
 * by a die-pad Guid and holds a 3D body Guid, a layer and a Z offset. Every public method forwards
 * to the native object cast from the base implementation field. Managed wrappers passed in are
 * reduced to their native implementations, and null stays null. A native primitive passed back out
 * is mapped to its managed wrapper before the caller receives it.
 */
using System;

using static Melnotro.Pcb.Common.DistanceGeometry;
using Valsalix.Containers;
using Rtpcb;

namespace Melnotro.Pcb.DataModel.Wrappers {
    public class DiePadBondInfo : BaseWrapper {
        /// <summary>
        /// The creation step runs first because Implementation only casts the field that
        /// CreateImplementation assigns, and InitAfterCreation is reached through that property.
        /// When no board is given, null is handed to the native initialiser.
        /// </summary>
        public DiePadBondInfo(Primitive aBoard = null) : base(false, false) {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aBoard?.Implementation);
        }

        /// <summary>
        /// Creates no native object. Implementation stays null, so any forwarding call throws until
        /// the field is assigned. CreateDefault uses this path.
        /// </summary>
        protected DiePadBondInfo(bool dummy1, bool dummy2) : base(false, false) {}

        internal new static DiePadBondInfo CreateDefault() {
            return new DiePadBondInfo(false, false);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() {
            // The field is assigned before the wrapper is registered on it. The same object is
            // then returned to the caller.
            implementation = NativeImplementationFactory.Instance.CreateDiePadBondInfoImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public Guid GetDiePad3DBody(Guid aDiePadGuid) {
            return Implementation.GetDiePad3DBody(aDiePadGuid);
        }

        public void SetDiePad3DBody(Guid aDiePadGuid, Guid a3DBodyGuid) {
            Implementation.SetDiePad3DBody(aDiePadGuid, a3DBodyGuid);
        }

        public int GetDiePadZCoord(Guid aDiePadGuid) {
            return Implementation.GetDiePadZCoord(aDiePadGuid);
        }

        public void SetDiePadZCoord(Guid aDiePadGuid, int zOffset) {
            Implementation.SetDiePadZCoord(aDiePadGuid, zOffset);
        }

        public bool FindDiePadInfo(Guid aDiePadGuid, out Guid a3DBodyGuid, out RT_PCB.TV7_LayerWrapper layer, out int zOffset) {
            return Implementation.FindDiePadInfo(aDiePadGuid, out a3DBodyGuid, out layer, out zOffset);
        }

        public void SetDiePadInfo(Guid aDiePadGuid, Guid a3DBodyGuid, RT_PCB.TV7_LayerWrapper layer, int zOffset) {
            Implementation.SetDiePadInfo(aDiePadGuid, a3DBodyGuid, layer, zOffset);
        }

        public void EnumDiePadsInfo(object enumDiePadCallback) {
            Implementation.EnumDiePadsInfo(enumDiePadCallback);
        }

        public void ClearDiePadsInfo() {
            Implementation.ClearDiePadsInfo();
        }

        public int Count() {
            return Implementation.Count();
        }

        public void CopyTo(DiePadBondInfo aDiePadBondInfo) {
            // A null target is passed to the native copy as null rather than being rejected here.
            Implementation.CopyTo(aDiePadBondInfo?.Implementation);
        }

        /// <summary>
        /// The native call fills a native primitive. GetManagedWrapper maps it back to its managed
        /// Primitive, and only then is it stored in the out parameter.
        /// </summary>
        public void CalculateDiePadLayerAndZOffset(Pad pad, Guid guid, out RT_PCB.TV7_LayerWrapper layer, out int zOffset, out Primitive compBody) {
            Datalib0_intf.IPrimitiveImplementation tmpcompBody = default;
            Implementation.CalculateDiePadLayerAndZOffset(pad?.Implementation, guid, out layer, out zOffset, out tmpcompBody);
            compBody = GetManagedWrapper<Primitive>(tmpcompBody);
        }

        public void InvalidatePrimRect(Primitive prim) {
            Implementation.InvalidatePrimRect(prim?.Implementation);
        }

        public void SetWirebondsInvalidFlag() {
            Implementation.SetWirebondsInvalidFlag();
        }

        public void Validate() {
            Implementation.Validate();
        }

        /// <summary>
        /// A plain cast of the base field. A null field yields null, and a field holding another
        /// implementation type throws InvalidCastException when this property is read.
        /// </summary>
        internal DiePadBondInfo_intf.IDiePadBondInfoImplementation Implementation => (DiePadBondInfo_intf.IDiePadBondInfoImplementation)implementation;
    }
}
