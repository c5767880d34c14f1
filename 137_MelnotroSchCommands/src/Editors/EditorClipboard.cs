/*
 * Moves clipboard contents in a schematic view and, for clipboards holding only sheet or harness
 * entries, lets the user pick the container to drop them into. EditObjectLocationAsync runs the
 * roll-over variant with no document or initial container and reports success only for the select
 * exit state. Clipboards made only of sheet, harness or high-level code entries go through a
 * multi-entry location process, whose exit state and owner container are copied into the result.
 * Any other content uses the clipboard location process instead.
 */
using Melnotro.Sch.Base.Utils;
using Rt_Schematic;
using System.Threading.Tasks;
using RT_ClientServerInterface;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorClipboard : EditorGraphicalObject
    {
        protected override async Task<bool> EditObjectLocationAsync(
          IGraphicalObject graphicalObject,
          ISCH_GraphicalViewInterface view)
        {
            return (await this.EditObjectLocationRollOverAsync(graphicalObject, (ISchDocument)null, view, false, (IGraphicalObject)null)).RollOverExitState == TRollOverExitState.eExitStateSelect;
        }

        protected override async Task<ChooseObjectByRollOverResult> EditObjectLocationRollOverAsync(
          IGraphicalObject graphicalObject,
          ISchDocument document,
          ISCH_GraphicalViewInterface view,
          bool useOwnerContainer,
          IGraphicalObject initialContainer)
        {
            ChooseObjectByRollOverResult result = new ChooseObjectByRollOverResult();
            if (!(graphicalObject is IClipBoardContainer clipBoardContainer))
                return result;
            // For entry-only clipboards the process itself reports both how it ended and which
            // container the entries went to.
            if (clipBoardContainer.ContainsOnlySheetEntries() || clipBoardContainer.ContainsOnlyHarnessEntries() || clipBoardContainer.ContainsOnlyHighLevelCodeEntries())
            {
                IProcessGraphicallyEditLocationWithinContainerCmd cmd = (IProcessGraphicallyEditLocationWithinContainerCmd)this.ProcessFactory.GetProcessGraphicallyEditMultiBasicEntryLocationsCmd(view, graphicalObject, useOwnerContainer);
                ComWrapperExt<ICmd> wrapped = new ComWrapperExt<ICmd>((ICmd)cmd, (object)this.ProcessFactory, false);
                // The exit state and owner container are read inside the using block, before the
                // wrapper is disposed.
                using (wrapped)
                {
                    await this.RunInteractiveProcessAsync(wrapped.Value, view, false);
                    result.RollOverExitState = cmd.GetExitState();
                    result.ChosenObject = cmd.GetOwnerEntryContainer();
                }
            }
            else
            {
                ISchClipboard serverModule = IoCProvider.ResolveOptional<IServerModule>() as ISchClipboard;
                // The cursor is moved for preferences only when a clipboard server module is
                // resolved and is not in rubber-stamp mode.
                if (serverModule != null && !serverModule.InRubberStampMode())
                    Utils.MoveCursorForPreferences(graphicalObject, view);
                // The last flag is true only below 1000 objects across all levels: 999 gives true
                // and 1000 gives false. On failure the exit state keeps its default value.
                if (await this.RunInteractiveProcessAsync(this.ProcessFactory.GetProcessGraphicallyEditClipboardLocation_OptimizedCmd(view, (IGraphicalObject)clipBoardContainer, true, clipBoardContainer.ObjectsCount_AllLevels() < 1000), view))
                    result.RollOverExitState = TRollOverExitState.eExitStateSelect;
            }
            return result;
        }

        protected override async Task<ChooseObjectByRollOverResult> ChooseContainerByRollOverAsync(
          IGraphicalObject graphicalObject,
          ISchDocument document,
          ISCH_GraphicalViewInterface view,
          string parameters)
        {
            ChooseObjectByRollOverResult choosenObjectResult = new ChooseObjectByRollOverResult();
            if (!(graphicalObject is IClipBoardContainer clipBoardContainer))
                return choosenObjectResult;
            // Contents made only of sheet entries roll over sheet symbols, and contents made only
            // of harness entries roll over harness connectors; anything else returns the empty
            // result.
            if (clipBoardContainer.ContainsOnlySheetEntries())
                choosenObjectResult = await this.ChooseGrafObjectByRollOverAsync(document, new TObjectSet(new TObjectId[1]{ TObjectId.eSheetSymbol }), "Choose sheet symbol...", graphicalObject, this.ModalMode);
            else if (clipBoardContainer.ContainsOnlyHarnessEntries())
                choosenObjectResult = await this.ChooseGrafObjectByRollOverAsync(document, new TObjectSet(new TObjectId[1]{ TObjectId.eHarnessConnector }), "Choose sheet symbol...", graphicalObject, this.ModalMode);
            return choosenObjectResult;
        }
    }
}
