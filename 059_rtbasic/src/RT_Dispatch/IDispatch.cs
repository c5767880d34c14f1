using System.Runtime.InteropServices;

namespace RT_Dispatch
{
    /// <summary>
    /// COM's IDispatch, as the host hands out a plug-in's late-bound objects (167 takes an output
    /// generator plug-in's object in this form); its IID is COM's.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDispatch
    {
    }
}
