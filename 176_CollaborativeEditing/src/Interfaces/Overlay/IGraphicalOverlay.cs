/*
 * Drives the graphics drawn on the board to show differences. GenerateGraphics builds them from
 * the mine and theirs boards, the differences and the conflicts. The other members filter them by
 * layer, show or hide them, switch between the before and after states, highlight or hover chosen
 * differences, feed conflict state, and clear everything with Reset.
 */
using System.Collections.Generic;
using CollaborativeEditing.ViewModels.Changes;
using RT_Comparison.Interfaces;
using RT_PCB;
using CollaborativeEditing.Models.Parameters;

namespace CollaborativeEditing.Interfaces.Overlay
{
    public interface IGraphicalOverlay
    {
        void ShowOnlyWithCurrentLayer(bool value);

        /// <summary>
        /// Calls that take zoom default it to true, so omitting the argument also zooms the view.
        /// </summary>
        void SetShown(bool isShown, bool zoom = true);

        void ShowStateAfter(bool show, bool zoom = true);

        void SetObjectDifferencesVisible(ICMP_ObjectDifference[] objectDifferences, bool zoom = true);

        void SetObjectDifferencesHovered(ICMP_ObjectDifference[] objectDifferences);

        void GenerateGraphics(IPCB_Board mineBoard, IPCB_Board theirsBoard, IPCB_Board boardToViewOn,
            ICMP_ObjectDifference diffs, ICMP_ConflictingChangeList conflicts);

        void Reset();

        void SetConflictStateList(List<ConflictViewModel> conflictList);
    }
}
