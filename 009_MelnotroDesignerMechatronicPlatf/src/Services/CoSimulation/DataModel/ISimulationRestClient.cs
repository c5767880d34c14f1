/*
 * Contract for a simulation REST client, plus an enum naming the API variants it may target.
 * Revision queries, pushes to ECAD or to simulation, and pulls all take a session ID and a project
 * ID, while a download takes a session ID and a URL.
 */
namespace Melnotro.Designer.Mechatronic.Platform.Services.CoSimulation.DataModel
{
	public enum SimulationRestClientVersion
	{
		ApiV1 = 0,
		ApiV2 = 1,
		Nexar = 2,
	}

	public interface ISimulationRestClient
	{
		int GetRevisionsCount(string sessionId, string projectId);
		SimulationPullResponse[] GetRevisionsDetails(string sessionId, string projectId);

		void PushDataToEcad(string sessionId, string projectId, string designRevisionId, string commentText, string[] filesToUpload, string[] fileTypes);
		void PushDataToSimulation(string sessionId, string projectId, string designRevisionId, string commentText, string[] filesToUpload, string[] fileTypes);
		SimulationPullResponse PullDataFromSimulation(string sessionId, string projectId);

		void DownloadFile(string sessionId, string downloadUrl, string downloadPath);
	}
}
