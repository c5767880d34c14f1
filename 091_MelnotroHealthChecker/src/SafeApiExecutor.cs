using System;
using RT_LoggerInterfaces;
using RT_ProductFeatures.Types;

namespace Melnotro.HealthChecker
{
    public static class SafeAPIExecutor
    {
        /// <summary>
        /// Выполняет переданную задачу, исключения подавляет и записывает в лог
        /// </summary>
        public static void Execute(Action argTask, ILogger argLogger)
        {
            try
            {
                // When the feature is off the task is skipped entirely.
                if (EDP.GlobalVars.ProductFeatures.GetPCBFeatures().HealthCheckMonitor() == THealthCheckMonitor_Mode.eHCM_NoOption)
                    return;

                argTask();
            }
            catch (Exception exception)
            {
                // Logging failures are swallowed too so Execute never throws.
                try
                {
                    argLogger?.Debug(exception.ToString());
                }
                catch (Exception) { /*Nothing here. We're fault tolerant*/ }
            }
        }
    }
}
