/*
 * Subclass of the V1 client that changes only the push. It uploads every given file in one
 * multipart request to the v2.0 route and lists them in the metadata by file type. Counting,
 * revision listing, pulling and downloads run the inherited V1 code.
 */
using System;
using System.Net;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Melnotro.Designer.Mechatronic.Platform.Services.CoSimulation.DataModel;
using RestSharp;
using RestSharp.Extensions;

namespace Melnotro.Designer.Mechatronic.Platform.Services.CoSimulation
{
    // V2 of WFServer API. It  supports multiple files in a single request
    internal class SimulationRestClientApiV2 : SimulationRestClientApiV1, ISimulationRestClient
    {
        public SimulationRestClientApiV2(string apiUrl) : base(apiUrl)
        {
        }

        protected override void PushDataToImpl(string sessionId, string projectId, string domain, string designRevisionId,
            string commentText, string[] filesToUpload, string[] fileTypes)
        {
            if (filesToUpload == null || filesToUpload.Length == 0)
                throw new ArgumentException(ErrorPushData + ". Empty file list to upload");
            // Each file needs a type at the same index, because the type becomes the key of its
            // entry in SimulationFiles.
            if (fileTypes == null || (fileTypes.Length != filesToUpload.Length))
                throw new ArgumentException(ErrorPushData + ". File types must match files to upload list");

            // Create payload part for simulation files
            StringBuilder simulationFilesPayload = new StringBuilder();
            // Builds the inner key/value list with commas between entries. Types EDB and PDF with
            // paths C:\d\a.edb and C:\d\b.pdf give "EDB":"a.edb", "PDF":"b.pdf": file names only,
            // matching the EDB and PDF properties of SimulationFileInfo.
            for (int i = 0; i < filesToUpload.Length; i++)
            {
                if (i > 0)
                    simulationFilesPayload.Append(", ");
                simulationFilesPayload.Append($"\"{fileTypes[i]}\":\"{Path.GetFileName(filesToUpload[i])}\"");
            }
            var client = new RestClient(ApiUrl + "api/v2.0/Simulation/push");
            var request = new RestRequest(Method.POST);
            request.AddHeader("Authorization", sessionId ?? "");
            // Every file goes under the same form field name 'requestFiles'; a null path becomes
            // an empty string.
            foreach (string fileToUpload in filesToUpload)
                request.AddFile("requestFiles", fileToUpload ?? "");
            // Same hand-built body as V1 plus SimulationFiles; the closing run of doubled braces
            // emits three braces, closing SimulationFiles, Metadata and the outer object.
            var pushRequest = $"{{\"ProjectID\": \"{projectId}\", " +
                $"\"Domain\":\"{domain}\", " +
                $"\"Metadata\":{{ " +
                $"\"projectType\":\"wip\", " +
                $"\"Revision\":\"{designRevisionId}\", " +
                $"\"Comment\":{JsonConvert.ToString(commentText)}, " +
                $"\"SimulationFiles\":{{{simulationFilesPayload}}}}}}}";
            request.AddParameter("requestJson", pushRequest);
            var response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
                RaiseWebException(response, ErrorPushData);
        }
    }
}
