/*
 * Outcome for an item: not in a group, selected, or unselected.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public enum GroupSelectionResult
    {
        NotInGroup,
        Selected,
        Unselected
    }
}
