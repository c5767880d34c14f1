/*
 * Builds the health check manager for the current board. It takes a logger and an analytics
 * monitor from the client API, wires a data source factory and a trait provider into the rules,
 * adds a context getter, attaches a main observer and returns the manager. Whatever board SetBoard
 * stored before the call is what every factory receives, so a null board is passed to all of them.
 * Any exception during the build yields a stub manager that only logs calls.
 */
using System.Diagnostics.CodeAnalysis;
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using RT_PCB;
using RT_AnalyticsMonitorInterface;

namespace Melnotro.HealthChecker
{
    [ExcludeFromCodeCoverage]
    public class HealthCheckManagerFactory : IPCB_HealthCheckManagerFactory
    {
        /// <summary>
        /// Stays null until SetBoard is given an IPCB_Board2, and a primitive of any other type
        /// also leaves it null.
        /// </summary>
        private PCBInterfaces.IPCB_Board2 board = null;

        public IPCB_HealthCheckManager GetHealthCheckManager()
        {
            ILogger logger = null;
            try
            {
                logger = GetLogger(DXP.GlobalVars.ClientApi);
                IAnalyticsMonitor2 analyticsMonitor = GetAnalyticsMonitor(DXP.GlobalVars.ClientApi);
                var dataSourceFactory = new DataSources.HealthCheckDataSourceFactory(board, logger);
                var healthCheckTraitFactory = new HealthChecks.HealthCheckTraitProvider(EDP.GlobalVars.ProductFeatures, board);
                var rules = new HealthCheckRules(dataSourceFactory, healthCheckTraitFactory);
                var contextBuilder = new HealthCheckDynamicContextGetter(board);

                var healthCheckManager = new HealthCheckManager(analyticsMonitor, logger, rules, contextBuilder, healthCheckTraitFactory);
                var mainObserver = new HealthCheckManagerMainObserver();
                healthCheckManager.AddObserver(mainObserver);
                return healthCheckManager;
            }
            catch
            {
                // The logger is still null here if GetLogger itself threw, so nothing is logged in
                // that case.
                logger?.Info($"{nameof(HealthCheckManagerFactory)}.{nameof(GetHealthCheckManager)} failed due to exception while {nameof(HealthCheckManager)} initialization, {nameof(HealthCheckManagerOnFailStub)} will used");
                return new HealthCheckManagerOnFailStub(logger);
            }
        }

        public void SetBoard(IPCB_Primitive argBoard)
        {
            board = argBoard as PCBInterfaces.IPCB_Board2;
        }

        private static IAnalyticsMonitor2 GetAnalyticsMonitor(IClientAPI_Interface argClient)
        {
            return argClient.GetAnalyticsMonitor() as IAnalyticsMonitor2;
        }
               

        private static ILogger GetLogger(IClientAPI_Interface argClient)
        {
            return argClient.GetLogManager().CreateLogger("PCBHealthChecker");
        }
    }
}
