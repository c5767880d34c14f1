using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board.Component;
using Melnotro.Designer.Mechatronic.Contracts.DevOps;
using Melnotro.Designer.Mechatronic.Contracts.DxpDocumentModel;
using Melnotro.Designer.Mechatronic.Contracts.Export.Dfm;
using Melnotro.Designer.Mechatronic.Contracts.Export.Drc;
using DXP;
using EDP;

namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// Aggregates change indication services (changes in MBA or other apps), creation of projects and hosting module
    /// </summary>
    public interface IPlatformProjectService : IProjectService, IApplicationSpecific
    {
        /// <summary>
        /// Builds project data from an open document.
        /// </summary>
        PlatformProjectData CreateProjectDataFromDxpDocument(IDXPDocument doc);

        /// <summary>
        /// Holds the file path of the loaded document named by DocumentName.
        /// </summary>
        IProject CurrentADProject { get; }

        /// <summary>
        /// The loaded document from the file. File path is stored in the CurrentADProject.
        /// </summary>
        string DocumentName { get; }
    }
}
