using System;

namespace PDNAnalyzer.Contracts.Helpers
{
    public static class LsmHelpers
    {
        /// <summary>
        /// Gets LSM server from Melnotro client.
        /// </summary>
        /// <param name="client">Melnotro client.</param>
        /// <returns>LSM server interface.</returns>
        /// <exception cref="Exception">In case of fail to get LSM server.</exception>
        public static Rt_LayerStackManager.Interfaces.ILayerStackManager GetLsmServer(this RT_ClientServerInterface.IClient client)
        {
            // The PCB server is requested before the layer-stack manager starts. The return value
            // is not used.
            client.GetPcbServer();
            client.StartServer("LayerStackManager");
            if (client.GetServerModuleByName("LayerStackManager") is Rt_LayerStackManager.Interfaces.ILayerStackManager serverLsm)
            {
                return serverLsm;
            }

            // Thrown when the module under that name is missing or does not implement the expected
            // interface.
            throw new Exception("Failed to get LSM server");
        }

        /// <summary>
        /// Gets LSM document for current PCB document project.
        /// </summary>
        /// <param name="client">Melnotro client.</param>
        /// <param name="pcbBoard">PCB document.</param>
        /// <returns>LSM document.</returns>
        public static Rt_LayerStackManager.Interfaces.ILayerStackDocument GetLsmDocumentFromPcb(this RT_ClientServerInterface.IClient client, RT_PCB.IPCB_Board pcbBoard) =>
            client.GetLsmServer().OpenDocumentFromPcb(pcbBoard);
    }
}
