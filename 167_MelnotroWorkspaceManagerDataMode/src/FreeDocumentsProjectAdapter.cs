/*
 * Adds harness-definition access to the project adapter for a free-documents project.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using RT_CommonInterfaces;
    using RT_SchematicBindingManipulator;
    using RT_Workspace;
    using WS_BasicDeclarations;

    internal class FreeDocumentsProjectAdapter : ProjectAdapter, RT_Workspace.IFreeDocumentsProject
    {
        public FreeDocumentsProjectAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private FreeDocumentsProject AdaptedObject => GetAdaptedObject<FreeDocumentsProject>();

        public RT_Workspace.IHarnessDefinitionList DM_GetHarnessDefinitionList()
        {
            // EnsureHarnessFilesInProject runs before the list is fetched on every call; reversing
            // the two calls would return the list before that step.
            AdaptedObject.EnsureHarnessFilesInProject();
            return AdaptedObject.GetHarnessDefinitionList();
        }
    }
}
