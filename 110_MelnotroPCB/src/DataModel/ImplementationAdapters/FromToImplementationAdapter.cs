/*
 * Adapts a FromToImplementation to IFromToImplementation: each member fetches the adapted object
 * and forwards a property access or a call. Objects crossing the boundary are translated both
 * ways. Getters unwrap a managed wrapper to its Implementation, and the setter turns an incoming
 * implementation back into a Container with BaseWrapper.GetManagedWrapper. The net name and the
 * two pad names pass through as plain strings with no check.
 */
using System;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Core3;
using Datalib0_intf;
using DxpAdapters;
using Fromtobj_intf;
using Netobj_intf;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    internal sealed class FromToImplementationAdapter : PrimitiveImplementationAdapter,IFromToImplementation
    {
        public FromToImplementationAdapter(BaseImplementation adaptedObject):
            base(adaptedObject)
        {
        }

        /// <summary>
        /// Gives this adapter its own kind of native wrapper in place of whatever the primitive
        /// base class supplies.
        /// </summary>
        protected override IntPtr CreateNativeWrapper()
        {
            return NativeWrapperFactory.Instance.CreateFromToWrapper(this);
        }

        public AbstractContainer_intf.IContainerImplementation GetProperty_PrimitivesList()
        {
            // The null-conditional makes a missing list come back as null instead of failing on
            // .Implementation.
            return GetAdaptedObject<FromToImplementation>().PrimitivesList?.Implementation;
        }

        public void SetProperty_PrimitivesList(AbstractContainer_intf.IContainerImplementation aValue)
        {
            GetAdaptedObject<FromToImplementation>().PrimitivesList = BaseWrapper.GetManagedWrapper<Container>(aValue);
        }

        public string GetProperty_NetName()
        {
            return GetAdaptedObject<FromToImplementation>().NetName;
        }

        public void SetProperty_NetName(string aValue)
        {
            GetAdaptedObject<FromToImplementation>().NetName = aValue;
        }

        public string GetProperty_FromPad()
        {
            return GetAdaptedObject<FromToImplementation>().FromPad;
        }

        public void SetProperty_FromPad(string aValue)
        {
            GetAdaptedObject<FromToImplementation>().FromPad = aValue;
        }

        public string GetProperty_ToPad()
        {
            return GetAdaptedObject<FromToImplementation>().ToPad;
        }

        public void SetProperty_ToPad(string aValue)
        {
            GetAdaptedObject<FromToImplementation>().ToPad = aValue;
        }

        /// <summary>
        /// GetNet, GetFromPad and GetToPad return the resolved objects rather than the name strings
        /// above. A null result from the adapted object comes back as null.
        /// </summary>
        public INetImplementation GetNet()
        {
            return GetAdaptedObject<FromToImplementation>().GetNet()?.Implementation;
        }

        public Padobj_intf.IPadImplementation GetFromPad()
        {
            return GetAdaptedObject<FromToImplementation>().GetFromPad()?.Implementation;
        }

        public Padobj_intf.IPadImplementation GetToPad()
        {
            return GetAdaptedObject<FromToImplementation>().GetToPad()?.Implementation;
        }

        public int GetState_RoutedLength()
        {
            return GetAdaptedObject<FromToImplementation>().GetState_RoutedLength();
        }
    }
}
