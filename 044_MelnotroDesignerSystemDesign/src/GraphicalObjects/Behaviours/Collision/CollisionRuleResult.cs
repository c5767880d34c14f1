/*
 * Represents the outcome of one collision rule for a pair of items. Exclude and Include are shared
 * instances that carry no bounds. The public constructor turns the gathered intersections into
 * CollisionDetected when there are any, and into Include otherwise.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;

public class CollisionRuleResult
{
    private static readonly Bounds[] EmptyBounds = [];
    
    private static readonly CollisionRuleResult exclude = new(CollisionRuleResultType.Exclude);
    private static readonly CollisionRuleResult include = new(CollisionRuleResultType.Include);
    
    /// <summary>
    /// Used only for the two shared instances, so their original bounds stay null while
    /// Intersections is the shared empty array.
    /// </summary>
    private CollisionRuleResult(CollisionRuleResultType resultType)
    {
        Type = resultType;
        Intersections = EmptyBounds;
    }
    
    public CollisionRuleResult(Bounds[] intersections, Bounds[] original1, Bounds[] original2)
    {
        OriginalBounds1 = original1;
        OriginalBounds2 = original2;

        // Both null and zero-length input become Include with the shared empty array, so
        // Intersections is never null on any result.
        if(intersections != null && intersections.Length != 0)
        {
            Intersections = intersections;
            Type = CollisionRuleResultType.CollisionDetected;
            return;
        }
        
        Intersections = EmptyBounds;
        Type = CollisionRuleResultType.Include;
    }

    public static CollisionRuleResult Exclude => exclude;

    public static CollisionRuleResult Include => include;
    
    public Bounds[] Intersections { get; }
    
    public Bounds[] OriginalBounds1 { get; }
    
    public Bounds[] OriginalBounds2 { get; }

    public CollisionRuleResultType Type { get; }
}
