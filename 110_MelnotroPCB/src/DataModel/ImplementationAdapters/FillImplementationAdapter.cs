/*
 * Exposes a fill through IFillImplementation by forwarding to the adapted FillImplementation. It
 * inherits every rectangle member from RectangularPrimitiveImplementationAdapter and adds only the
 * selection-expansion flag.
 */
using System;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Core3;
using DxpAdapters;
using Fillobj_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    internal sealed class FillImplementationAdapter : RectangularPrimitiveImplementationAdapter,IFillImplementation
    {
        public FillImplementationAdapter(BaseImplementation adaptedObject):
            base(adaptedObject)
        {
        }

        /// <summary>
        /// Overrides the rectangular version, so a fill gets a fill-specific native wrapper built
        /// around this adapter.
        /// </summary>
        protected override IntPtr CreateNativeWrapper()
        {
            return NativeWrapperFactory.Instance.CreateFillWrapper(this);
        }

        public bool GetProperty_UseSelectionExpansion()
        {
            return GetAdaptedObject<FillImplementation>().UseSelectionExpansion;
        }

        public void SetProperty_UseSelectionExpansion(bool aValue)
        {
            GetAdaptedObject<FillImplementation>().UseSelectionExpansion = aValue;
        }
    }
}
