/*
 * Forwards feature events and named values to the host client's analytics monitor, as a MEF export
 * that tags every call with a scope string imported at construction. Each method first asks the
 * monitor whether tracking is enabled and returns silently when it is not, or when no monitor was
 * obtained, so callers need no checks of their own. The monitor is fetched once into a static
 * field that all instances share.
 */
using System.ComponentModel.Composition;
using RT_AnalyticsMonitorInterface;
using Melnotro.Edp.Classes.Contracts;

namespace Melnotro.Edp.Classes.Analytics
{
    [Export(typeof(IAnalyticsMonitorService))]
    public sealed class AnalyticsMonitorService : IAnalyticsMonitorService
    {
        private readonly string Scope;
        
        /// <summary>
        /// MEF calls this constructor and supplies the string exported under the AnalyticsScope
        /// contract name.
        /// </summary>
        [ImportingConstructor]
        public AnalyticsMonitorService([Import(ContractNames.AnalyticsScope)] string scope)
        {
            Scope = scope;
        }

        public void TrackFeature(string feature)
        {
            if (Monitor?.GetEnabled() != true)
            {
                return;
            }

            Monitor?.TrackFeature(Scope, feature);
        }
        
        public void TrackFeatureStart(string feature)
        {
            if (Monitor?.GetEnabled() != true)
            {
                return;
            }
            
            Monitor?.TrackFeatureStart(Scope, feature);
        }
        
        public void TrackFeatureStop(string feature)
        {
            if (Monitor?.GetEnabled() != true)
            {
                return;
            }
            
            Monitor?.TrackFeatureStop(Scope, feature);
        }
        
        public void TrackFeatureCancel(string feature)
        {
            if (Monitor?.GetEnabled() != true)
            {
                return;
            }
            
            Monitor?.TrackFeatureCancel(Scope, feature);
        }

        public void TrackValue(string name, int value)
        {
            if (Monitor?.GetEnabled() != true)
            {
                return;
            }
            
            Monitor?.TrackFeatureValue(Scope, name, value);
        }
        
        public void TrackValueBoolean(string name, bool value)
        {
            if (Monitor?.GetEnabled() != true)
            {
                return;
            }
            
            // The guard above has already returned when Monitor is null, so no null check is
            // needed here.
            Monitor.TrackFeatureBoolean(Scope, name, value);
        }

        /// <summary>
        /// A static initializer, so the client API is queried once, when the type is first used.
        /// </summary>
        private static readonly IAnalyticsMonitor Monitor = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
    }
}
