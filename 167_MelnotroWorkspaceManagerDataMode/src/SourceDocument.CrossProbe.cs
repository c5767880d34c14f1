namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The document's cross probe of one of its objects (Connective.DoCrossProbe and the
    /// document's own DoCrossProbe call it; no file of the first commit held it): the object is
    /// cross probed through its project's cross prober with the project's highlight methods,
    /// this document being the source.
    /// </summary>
    internal partial class SourceDocument
    {
        public void DoCrossProbeForObject(Connective aObject)
        {
            Project lProject = Project as Project;
            if (aObject == null || lProject == null)
                return;
            if (!BasicUtils.ObjectSupports(aObject, out RT_Workspace.IDMObject lDMObject))
                return;
            lProject.NavigationCrossprober().CrossProbeToObject(lDMObject, lProject.NavigationHighlighter().GetState_HighlightMethodSet(), FullPath);
        }
    }
}
