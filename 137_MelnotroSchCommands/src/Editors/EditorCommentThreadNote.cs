/*
 * Moves a comment-thread note: the cursor is first positioned according to preferences, then the
 * note location process runs and its success is returned.
 */
using System.Threading.Tasks;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorCommentThreadNote : EditorGraphicalObject
    {
        protected override async Task<bool> EditObjectLocationAsync(
          IGraphicalObject graphicalObject,
          ISCH_GraphicalViewInterface view)
        {
            Utils.MoveCursorForPreferences(graphicalObject, view);
            ICmd cmd = this.ProcessFactory.GetProcessGraphicallyEditCommentThreadNoteLocationCmd(view, graphicalObject);
            return await this.RunInteractiveProcessAsync(cmd, view);
        }
    }
}
