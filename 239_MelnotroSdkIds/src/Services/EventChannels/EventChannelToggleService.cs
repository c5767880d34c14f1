using System;

namespace Melnotro.Sdk.Ids.Services.EventChannels
{
    /// <summary>
    /// Log-out sync stays on unless MELNOTRO_SESSION_CACHE_SYNC_DISABLE is set to any value.
    /// </summary>
    public class EventChannelToggleService : IEventChannelToggleService
    {
        public bool IsLogOutSyncEnabled()
        {
            string envVariable = Environment.GetEnvironmentVariable("MELNOTRO_SESSION_CACHE_SYNC_DISABLE");
            return envVariable == null;
        }
    }
}
