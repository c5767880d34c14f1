using System;
using System.ServiceModel;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The global services' faults as their callers catch them: with the service's exception detail.
    /// </summary>
    internal static class GlobalServiceFault
    {
        public static T Invoke<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (FaultException e) when (!(e is FaultException<ExceptionDetail>))
            {
                throw new FaultException<ExceptionDetail>(new ExceptionDetail(new Exception(e.Message)), e.Reason, e.Code);
            }
        }
    }
}
