using System;
using Melnotro.Har.Core.UDM.Adapters;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Validation;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Har.Core.Validation
{
    /// <summary>
    /// The violations of one harness project: each checked violation becomes a violation adapter on
    /// its document, reported at the level the project's error reporting options give its kind.
    /// </summary>
    public class HarnessViolationsManager : ViolationsManagerBase
    {
        private readonly ProjectAdapter projectAdapter;

        public HarnessViolationsManager(ProjectAdapter projectAdapter)
        {
            this.projectAdapter = projectAdapter;
        }

        public override TErrorLevel GetErrorLevelByErrorKind(TErrorKind errorKind)
            => projectAdapter.ErrorReportingOptions.GetErrorLevelByErrorKind(errorKind);

        /// <summary>
        /// A harness project has no connection matrix: no connection pair is reported.
        /// </summary>
        public override TErrorLevel GetErrorLevelByConnectionCode(TConnectionCode code1, TConnectionCode code2)
            => TErrorLevel.eErrorLevelNoReport;

        protected override void AddViolation(IViolationBase violation, string docPath, string description)
        {
            new ViolationAdapter(Guid.NewGuid(), violation, this, projectAdapter.GetDocumentAdapterByPath(docPath))
                .DM_AddToViolationManager();
        }

        protected override bool GetReportSuppressedErrorsInMessages() => projectAdapter.ProjectOptions.ReportSuppressedErrorsInMessages;

        protected override string GetProjectFilePath() => projectAdapter.Project.ProjectFilePath;

        protected override string GetDocumentHandle(string documentPath) => projectAdapter.GetDocumentAdapterByPath(documentPath)?.DM_SchHandle();

        protected override IProject GetOriginalProject() => projectAdapter.OrigProjectProvider.OriginalProject;
    }
}
