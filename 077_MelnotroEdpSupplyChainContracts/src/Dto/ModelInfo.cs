/*
 * Details of a model revision: its certification level and level name, datasheet and style-guide
 * sources (each given as a name, URL and status text), an IPC compliance value, the release date
 * as a string, who sourced it, a details link and a voted flag.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    public class ModelInfo
    {
        public string RevisionGuid { get; set; }

        public CertifyLevel CertifyLevel { get; set; }

        public string CertifyLevelName { get; set; }

        public string DatasheetSourceName { get; set; }

        public string DatasheetSourceUrl { get; set; }

        public string DatasheetSourceStatus { get; set; }

        public string IPCCompliant { get; set; }

        public string StyleGuideRevisionName { get; set; }

        public string StyleGuideRevisionUrl { get; set; }

        public string StyleGuideRevisionStatus { get; set; }

        public string DateOfRelease { get; set; }

        public string SourcedBy { get; set; }

        public string DetailsUrl { get; set; }

        public bool IsVoted { get; set; }
    }
}
