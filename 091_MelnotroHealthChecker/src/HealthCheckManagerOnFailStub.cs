/*
 * Stands in for the real health check manager when building it fails, so callers still get a
 * usable object. Each method only logs its own name through SafeAPIExecutor, which skips the task
 * when the health check monitor feature mode is eHCM_NoOption and swallows exceptions. Because
 * null is passed as that executor's logger, the swallowed exceptions are not recorded. Observers
 * are not stored, no check is run, and both getters return null.
 */
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.HealthChecker
{
    public class HealthCheckManagerOnFailStub : IPCB_HealthCheckManager, IPCB_HealthCheckManagerObservable
    {
        private ILogger logger;

        public HealthCheckManagerOnFailStub(ILogger argLogger)
        {
            logger = argLogger;
        }

        public void CheckObjects(THealthCheckScope argHealthCheckScope, IPCB_Canceler argCanceler)
        {
            SafeAPIExecutor.Execute(() =>
            {
                // The suffixes 1 and 2 tell the scope overload apart from the single-id overload
                // in the log.
                logger?.Info($"{ClassNameGetter.Get(this)}.CheckObjects1");
            }, null);
        }

        public void CheckObjects(THealthCheckId argHealthCheckId, IPCB_Canceler argCanceler)
        {
            SafeAPIExecutor.Execute(() =>
            {
                logger?.Info($"{ClassNameGetter.Get(this)}.CheckObjects2");
            }, null);
        }

        public void ResendLastResults(THealthCheckId argHealthCheckId)
        {
            SafeAPIExecutor.Execute(() =>
            {
                logger?.Info($"{ClassNameGetter.Get(this)}.ResendLastResults");
            }, null);
        }

        public void AddObserver(IPCB_HealthCheckManagerObserver argHealthCheckManagerObserver)
        {
            SafeAPIExecutor.Execute(() =>
            {
                logger?.Info($"{ClassNameGetter.Get(this)}.AddObserver");
            }, null);
        }

        public void RemoveObserver(IPCB_HealthCheckManagerObserver argHealthCheckManagerObserver)
        {
            SafeAPIExecutor.Execute(() =>
            {
                logger?.Info($"{ClassNameGetter.Get(this)}.RemoveObserver");
            }, null);
        }

        public IPCB_HealthChecksStorage GetHealthChecksStorage()
        {
            SafeAPIExecutor.Execute(() =>
            {
                logger?.Info($"{ClassNameGetter.Get(this)}.GetHealthChecksStorage");
            }, null);

            // Callers get null instead of a storage object and must cope with its absence.
            return null;
        }

        public IPCB_HealthCheckTypeTrait GetHealthCheckTypeTrait(THealthCheckId argHealthCheckId)
        {
            SafeAPIExecutor.Execute(() =>
            {
                logger?.Info($"{ClassNameGetter.Get(this)}.GetHealthCheckTypeTrait");
            }, null);

            return null;
        }
    }
}
