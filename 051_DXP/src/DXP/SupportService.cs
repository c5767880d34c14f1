using System.ComponentModel;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// The base of the objects a plug-in hands the host (event handlers and the like): the host asks
    /// which services one supports; each answers its own name besides "SupportService".
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public abstract class SupportService : ISupportService
    {
        [DispId(1023)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool SupportsService(string argServiceName)
        {
            return SupportsServiceImpl(argServiceName);
        }

        protected virtual bool SupportsServiceImpl(string argServiceName)
        {
            return argServiceName == "SupportService";
        }
    }
}
