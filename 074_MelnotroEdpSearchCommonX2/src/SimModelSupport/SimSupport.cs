/*
 * Forwards model file reads and top-level model line lookups to the simulation support server.
 * When that server is unavailable, they return an empty string or 0 instead of throwing.
 */
using Melnotro.Edp.Features.AdvSim.Server;

namespace Melnotro.Edp.Search.Common.X2.SimModelSupport
{
    public static class SimSupport
    {
        public static string GetModelFileText(string fileName)
        {
            var simServer = EDP.Utils.GetSimSupportServer();
            if (simServer != null)
            {
                return simServer.GetModelFileText(fileName);
            }
            return string.Empty;
        }

        public static uint TopLevelModelLine(string text, string modelName, int modelType)
        {
            var simServer = EDP.Utils.GetSimSupportServer();
            if (simServer != null)
            {
                return simServer.GetTopLevelModelLine(text, modelName, modelType);
            }
            return 0;
        }
    }
}
