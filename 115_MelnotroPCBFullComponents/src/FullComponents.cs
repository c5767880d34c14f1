/*
 * Resolves the workspace project behind a board and exposes the design variants and the
 * full-component generator built for it. FullComponentsManager keeps the board and passes it on to
 * its generator in SetBoard. It rebuilds the variant list from the project each time
 * UpdateVariantsFromProject or SetCurrentVariant runs. It also serves as the factory for
 * component-info objects.
 */
using RT_PCB;
using RT_Workspace;
using PCBInterfaces;
using System.Runtime.InteropServices;
using DXP;

namespace Melnotro.PCB.FullComponents
{
    internal static class Helper
    {
        /// <summary>
        /// Returns null at the first missing link (board, workspace, document or project) and for a
        /// free-documents project.
        /// </summary>
        public static IProject GetProject(IPCB_Board board)
        {
            if (board == null)
                return null;
            var workspace = EDP.GlobalVars.EDPWorkspace;
            if (workspace == null)
                return null;
            var document = workspace.DM_GetDocumentFromPath(board.GetState_FileName());
            if (document == null)
                return null;
            var project = document.DM_Project();
            if (project == null)
                return null;
            if (project is IFreeDocumentsProject)
                return null;
            return document.DM_Project();
        }
    }

    /// <summary>
    /// Main factory. Processes communication between distman and full component list generator.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class FullComponentsManager : PCBInterfaces.IPCBComponentInfoFactory, IPCB_FullComponentsManager
    {
        private IPCB_Board _board;

        private DesignVariantList _designVariants;
        private readonly FullComponentListGenerator _fullComponents;

        public FullComponentsManager()
        {
            _fullComponents = new FullComponentListGenerator();
            // No board is set at this point, so GetProject returns null and the variant list
            // starts empty. SetBoard does not reload the list, so UpdateVariantsFromProject has to
            // run after a board is set.
            UpdateVariantsFromProject();
        }

        private IProject GetProject()
        {
            // A board without a file name has no project.
            if (string.IsNullOrEmpty(_board?.GetState_FileName()))
                return null;
            var project = (DXP.GlobalVars.Client.GetDXPWorkspace() as IWorkspace)?.DM_GetDocumentFromPath(_board?.GetState_FileName())?.DM_Project();
            if (project == null || project is IFreeDocumentsProject)
                return null;
            return project;
        }

        public IPCB_DesignVariants GetDesignVariants()
        {
            return _designVariants;
        }

        public IPCB_FullComponents GetFullComponents()
        {
            return _fullComponents;
        }

        public void UpdateVariantsFromProject()
        {
            _designVariants = new DesignVariantList(GetProject());
        }

        public void SetCurrentVariant(string variantId)
        {
            UpdateVariantsFromProject();
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public IPCBComponentInfo CreatePCBComponentInfo(IPCB_Component component, bool markParametersAsImported)
        {
            // The as cast passes null as the parameter source when the component does not
            // implement IPCB_PrimitiveParameters.
            return Variants.CreatePCBComponentInfo(component, component as IPCB_PrimitiveParameters, markParametersAsImported);
        }

        public void SetBoard(IPCB_Board argBoard)
        {
            _board = argBoard;
            _fullComponents.SetBoard(argBoard);
        }

    }
}
