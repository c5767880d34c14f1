namespace Melnotro.ReuseTopology.TopologyFinder;

static class GraphNodeUtils
{
    /// <summary>
    /// Returns whether the other node has a matching footprint (compatibility check) and the same refdes
    /// as this node.
    /// 
    /// </summary>
    /// <param name="queryNode"></param>
    /// <param name="targetNode"></param>
    /// <returns></returns>
    public static bool IsMatchingFootprint(GraphNode queryNode, GraphNode targetNode)
    {
        // Footprints must be compatible first; a designator difference only rejects when the
        // component's name differs from its designator on either side.
        if (queryNode.Component.CompatibilityId == targetNode.Component.CompatibilityId)
        {
            // When the query part's name equals its designator, a different designator on the
            // target is allowed here.
            if (queryNode.Component.Name != queryNode.Component.RefDes && queryNode.Component.RefDes != targetNode.Component.RefDes)
            {
                return false;
            }
            if (targetNode.Component.Name != targetNode.Component.RefDes && queryNode.Component.RefDes != targetNode.Component.RefDes)
            {
                return false;
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns whether the given nodes have the same combination of footprint and refdes (or if refdes is not the same than
    /// the component name should be matching.)
    ///
    /// and
    /// the pads of the other node are connected to the same nets as this node.
    /// 
    /// This does not check what is the net, but that they are the same.
    /// 
    /// GND &raquo;&gt; GND is accepted. But
    /// GND &#8658; V3.3 is not accepted.
    /// nor is
    /// GND &#8658; NC accepted
    /// 
    /// We have to do this, because if a designer wants to minimise cost and move GND to a particular connector
    /// he could not do an apples-to-apples comparison, but it would not be a circuit topology design review.
    /// 
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public static bool HasSameNets(GraphNode x, GraphNode y)
    {
        // Nets are compared only after the footprints match, so pad IDs refer to the same pin
        // layout.
        if (!IsMatchingFootprint(x,y))
        {
            return false;
        }
        
        // Only pads of x are walked; extra pads on y that x lacks are never checked.
        foreach (var pad in x.Component.Pads)
        {
            var otherPad = y.Component.GetPadById(pad.Id);
            if (otherPad == null) { return false; }

            // Checking that the net is the exact same object instance. It should be ran after matched the component.
            if (pad.Net != otherPad.Net)
            {
                return false;
            }
        }

        return true;
    }
}
