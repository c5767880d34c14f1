using System;
using RT_ClientServerInterface;

namespace DXP
{
    public static partial class Utils
    {
        /// <summary>
        /// Whether the object (a host object) offers the service; false for an object that offers no
        /// services, or when asking failed (the failure goes to the log given).
        /// </summary>
        public static bool SupportsService(object instance, string serviceName, Action<string> logError)
        {
            try
            {
                return instance is ISupportService supportService && supportService.SupportsService(serviceName);
            }
            catch (Exception exception)
            {
                logError?.Invoke(exception.Message);
                return false;
            }
        }
    }
}
