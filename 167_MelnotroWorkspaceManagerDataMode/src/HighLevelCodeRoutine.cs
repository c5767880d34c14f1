/*
 * Describes one routine of a high-level code block, covering its interface mode, scope, pipelining
 * options and declaration, together with a list of sheet entries. Replicate creates a routine in
 * the given document and CopyTo fills it, copying the scalar settings and replicating each entry
 * into that document.
 */
using Melnotro.Dxp.Classes.Rt_Schematic;
using Melnotro.Dxp.Gui.Layout.TreeListAdapter;
using Melnotro.WorkspaceManager.Core;
using DXP;
using Rt_Schematic;
namespace Melnotro.WorkspaceManager.DataModel
{
    #region Code Routine
    internal class HighLevelCodeRoutine : Connective
    {
        #region Public Properties

        public THighLevelCodeInterfaceMode InterfaceMode { get; set; }
        public THighLevelCodeScope Scope { get; set; }
        public string RoutineName { get; set; }
        public bool NoWait { get; set; }
        public bool Pipelined { get; set; }
        public bool AllowStalls { get; set; }
        public string PipelineLatency { get; set; }
        public string PipelineII { get; set; }
        public string DeclarationString { get; set; }
        /// <summary>
        /// Created empty by the constructor; CopyTo replaces the target's contents wholesale.
        /// </summary>
        public ConnectiveList Entries { get; set; }
        #endregion
        #region Constructors, destructors

        public HighLevelCodeRoutine(Connective aDocument) : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdHighLevelCodeRoutine;
            Entries = new ConnectiveList(aDocument);
        }

        #endregion
        #region AbstractObject Members

        /// <summary>
        /// Returns an empty routine of the same kind; unlike Replicate it copies nothing.
        /// </summary>
        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new HighLevelCodeRoutine(aDocument);
        }
        #endregion
        #region Copying

        public HighLevelCodeRoutine Replicate(Connective aDocument)
        {
            HighLevelCodeRoutine result = new HighLevelCodeRoutine(aDocument);
            CopyTo(result, aDocument);
            return result;
        }

        public void CopyTo(HighLevelCodeRoutine aRoutine, Connective aDocument)
        {
            HighLevelCodeRoutine result;
            // Nothing is done for a null target.
            if (aRoutine != null)
            {
                result = aRoutine;
            }
            else
            {
                return;
            }
            result = aRoutine;
            result.InterfaceMode = InterfaceMode;
            result.Scope = Scope;
            result.RoutineName = RoutineName;
            result.NoWait = NoWait;
            result.Pipelined = Pipelined;
            result.AllowStalls = AllowStalls;
            result.PipelineLatency = PipelineLatency;
            result.PipelineII = PipelineII;
            result.DeclarationString = DeclarationString;
            // Existing entries are deleted and the list emptied before the copies are added, so
            // repeated copies do not accumulate entries.
            result.Entries.DeleteAll();
            result.Entries.Clear();
            Entries.ForEach(item =>
            {
                // Items that are not SheetEntry objects are left out of the copy.
                if (!(item is SheetEntry sheetEntry))
                    return;
                SheetEntry entryClone = (SheetEntry)sheetEntry.Replicate(aDocument);
                result.Entries.Add(entryClone);
            });
        }
        #endregion
    }
    #endregion
}
