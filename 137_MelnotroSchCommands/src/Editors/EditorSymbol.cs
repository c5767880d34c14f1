/*
 * Moves a symbol interactively through the symbol-location command. When the snap-to-center
 * preference is on, the cursor first jumps to the symbol's center, so the drag is measured from
 * there. Objects that are not symbols are left alone and return false.
 */
namespace Melnotro.Sch.Commands.Editors
{
    using System;
    using System.Threading.Tasks;

    using Temp.SCHInterfaces;
    using Melnotro.Sch.Base.Utils;
    using SCHInterfaces;
    using rt_basic;
    using RunControl.SchDefine;

    public class EditorSymbol : EditorGraphicalObject
    {
        /// <summary>
        /// Invokes EditorInterface process to initiate interaction with the user and moves the object using mouse
        /// </summary>
        protected override async Task<bool> EditObjectLocationAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view) {
            // Anything that is not an ISymbol is not moved and yields false.
            if (graphicalObject is not ISymbol symbol)
                return false;

            ICmd cmd;
            if (IoCProvider.Resolve<IPreferences>().Get_SnapToCenter()) {
                rt_basic.TLocation location = symbol.GetState_CenterLocation();
                view.SetState_PhysicalCursorXY(location.X, location.Y);
                // The logical cursor is refreshed right after the physical one is set, so both
                // refer to the symbol center before the command starts.
                view.UpdateLogicalCursorPosition();
            }

            // Start interactive move
            cmd = ProcessFactory.GetProcessGraphicallyEditSymbolLocationCmd(view, symbol);
            return await RunInteractiveProcessAsync(cmd, view, true);
        }
    }
}
