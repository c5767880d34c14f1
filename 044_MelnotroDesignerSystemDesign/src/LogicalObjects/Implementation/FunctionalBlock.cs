/*
 * Functional block with designator, title and source strings; Assign copies those three from
 * another FunctionalBlock and CreateClone returns an empty block under the given id.
 */
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

public class FunctionalBlock(int id) : ParametrizedObject(id)
{
    public override LogicalObjectKind Kind => LogicalObjectKind.FunctionalBlock;

    public string Designator { get; set; }

    public string Title { get; set; }

    public string Source { get; set; }

    public override void Assign(BaseLogicalObject source, Func<int> getId)
    {
        // Throws InvalidCastException if source is not a FunctionalBlock.
        var sourceFunctionalBlock = (FunctionalBlock)source;
        Designator = sourceFunctionalBlock.Designator;
        Title = sourceFunctionalBlock.Title;
        Source = sourceFunctionalBlock.Source;
    }

    protected override BaseLogicalObject CreateClone(int id)
    {
        return new FunctionalBlock(id);
    }
}
