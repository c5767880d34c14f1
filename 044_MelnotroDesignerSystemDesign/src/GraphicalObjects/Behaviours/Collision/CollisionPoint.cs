/*
 * Holds one detected collision between two document items. It records the regions where they
 * overlap, the rule that reported it, and the bounds each item was tested with. All values are set
 * once in the constructor and exposed read-only, and the arrays are stored as passed.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;

public class CollisionPoint
{
    public CollisionPoint(DrawingDocumentItem item1, DrawingDocumentItem item2, Bounds[] intersections, CollisionRule ruleViolated, Bounds[] itemBounds1, Bounds[] itemBounds2)
    {
        Item1 = item1;
        Item2 = item2;
        OriginalBounds1 = itemBounds1;
        OriginalBounds2 = itemBounds2;
        Intersections = intersections;
        RuleViolated = ruleViolated;
    }
    
    public Bounds[] Intersections { get; }
    
    public DrawingDocumentItem Item1 { get; }
    
    public DrawingDocumentItem Item2 { get; }
    
    public Bounds[] OriginalBounds1 { get; }
    
    public Bounds[] OriginalBounds2 { get; }
    
    public CollisionRule RuleViolated { get; }
}
