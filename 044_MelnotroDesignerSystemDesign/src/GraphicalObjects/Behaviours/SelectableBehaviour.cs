/*
 * Stores a selection flag; setting it triggers nothing within this class.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public class SelectableBehaviour : BehaviourBase
    {
        public bool IsSelected { get; set; }
    }
}
