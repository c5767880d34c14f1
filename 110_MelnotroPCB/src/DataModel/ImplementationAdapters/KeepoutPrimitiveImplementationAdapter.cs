using System;
using Melnotro.Pcb.DataModel.Primitives;
using Melnotro.Pcb.DataModel.Wrappers;
using BaseImplementation_intf;
using Datalib0_intf;
using Common = Melnotro.Pcb.DataModel.Common;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    /// <summary>
    /// This adapter class provides the moderately complex data access mechanism that allows
    /// a native primitive thin wrapper object to access the data stored in a managed primitive.
    /// </summary>
    internal class KeepoutPrimitiveImplementationAdapter : PrimitiveImplementationAdapter, IKeepoutPrimitiveImplementation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeepoutPrimitiveImplementationAdapter" /> class.
        /// </summary>
        /// <param name="adaptedObject">The adapted object.</param>
        public KeepoutPrimitiveImplementationAdapter(Common.BaseImplementation adaptedObject) : base(adaptedObject)
        {
        }

        /// <summary>
        /// This creates the native object using the NativeWrapperFactory then returns the pointer.
        /// </summary>
        /// <returns>Unmanaged pointer to the native code object.</returns>
        protected override IntPtr CreateNativeWrapper()
        {
            return NativeWrapperFactory.Instance.CreateKeepoutPrimitiveWrapper(this);
        }

        /// <summary>
        /// Import and export share one parameter list type; restrictions move between that list and
        /// the managed keepout.
        /// </summary>
        public void Import_KeepoutRestrictions(RT_ParameterList.IParameterList aParameters)
        {
            GetAdaptedObject<KeepoutPrimitiveImplementation>().Import_KeepoutRestrictions(aParameters);
        }

        public void Export_KeepoutRestrictions(RT_ParameterList.IParameterList aParameters)
        {
            GetAdaptedObject<KeepoutPrimitiveImplementation>().Export_KeepoutRestrictions(aParameters);
        }

        /// <summary>
        /// Converts in opposite directions; each returns the managed result, which native callers
        /// use to tell whether a conversion happened.
        /// </summary>
        public bool ConvertToKeepoutPrim()
        {
            return GetAdaptedObject<KeepoutPrimitiveImplementation>().ConvertToKeepoutPrim();
        }

        public bool ConvertKeepoutToPrim()
        {
            return GetAdaptedObject<KeepoutPrimitiveImplementation>().ConvertKeepoutToPrim();
        }

        public void SetKeepoutPrimDefaultValues(RT_PCB.TKeepoutRestrictionsSet aRestrictions)
        {
            GetAdaptedObject<KeepoutPrimitiveImplementation>().SetKeepoutPrimDefaultValues(aRestrictions);
        }

        /// <summary>
        /// The primitive is mapped to its managed wrapper before the restriction test; a null
        /// argument throws here.
        /// </summary>
        public bool IsPrimitiveInKeepoutRestriction(IPrimitiveImplementation aPrimitive)
        {
            return GetAdaptedObject<KeepoutPrimitiveImplementation>().IsPrimitiveInKeepoutRestriction(aPrimitive.GetManagedWrapper<Primitive>());
        }
    }
}
