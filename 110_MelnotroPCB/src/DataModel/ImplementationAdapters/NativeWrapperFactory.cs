/*
 * Holds the shared native wrapper factory in a static field that stays null until SetFactory
 * assigns it; each call replaces the previous one.
 */
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.ImplementationAdapters
{
    internal static class NativeWrapperFactory
    {
        public static NativeWrapperFactory_intf.INativeWrapperFactory Instance;

        public static void SetFactory(NativeWrapperFactory_intf.INativeWrapperFactory implementationFactory)
        {
            Instance = implementationFactory;
        }
    }
}
