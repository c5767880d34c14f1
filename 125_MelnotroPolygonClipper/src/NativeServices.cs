using NativeServices_intf;

namespace Melnotro.Pcb.Common
{
    /// <summary>
    /// The services the host hands over at its start (117's InteropEntryPoint.SetNativeServices);
    /// the polygon clipper and the data model's adapters reach the host through Instance.
    /// </summary>
    public static class NativeServices
    {
        public static INativeServices Instance { get; private set; }

        public static void SetServices(INativeServices nativeServices)
        {
            Instance = nativeServices;
        }
    }
}
