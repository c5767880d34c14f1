/*
 * Answers COM service-support queries. SupportsService delegates to a virtual check that matches
 * only "SupportService" here, and subclasses widen it by OR-ing their own names with the base
 * result.
 */
using RT_ClientServerInterface;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils
{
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
