namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The job's steps around its pages, which the handlers of each document kind extend (their
    /// base calls) and the publish manager brackets each job with; no file of the first commit
    /// held them. They pair the output configuration's own PreProcess and PostProcess.
    /// </summary>
    internal partial class JobHandler
    {
        /// <summary>
        /// The document and output paths kept, the output configuration prepared (its documents
        /// loaded unless they already are) and the job's source document found.
        /// </summary>
        public virtual void PreProcess()
        {
            fSaveDocumentPath = OutputConfiguration.DocumentPath;
            fSaveOutputPath = project.ToClass<Project>().OutputPath;
            SourceDocument lDocument = null;
            OutputConfiguration.PreProcess(OutJobFilePath, ref lDocument, ref fDataSourceKind, false, false, SchDocsHaveBeenLoaded);
            fDocument = GetDocumentFromOutputConfiguration();
        }

        /// <summary>The output configuration finished and the project's output path put back.</summary>
        public virtual void PostProcess()
        {
            OutputConfiguration.PostProcess(false, false);
            SetOutputPath(fSaveOutputPath);
        }
    }
}
