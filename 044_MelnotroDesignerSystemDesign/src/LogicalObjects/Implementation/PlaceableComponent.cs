using Melnotro.Designer.SystemDesign.ExternalData;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

// A Placeable Component is a 'free' Component, that is independent
// from any Functional Block. This is not to be confused with a
// Component, which is normally held 'inside' a Functional Block.

public class PlaceableComponent(int id) : BlockObject(id), IExternalDataConsumer
{
    private string designator;
    private string comment;

    // The source that this PlaceableComponent was configured from
    public ExternalDataSource Source { get; } = new();

    /// <summary>
    /// Every change is pushed down to all child Components so they keep the same designator.
    /// </summary>
    public override string Designator
    {
        get
        {
            return designator;
        }
        set
        {
            // Setting the same value again returns early and does not rewrite the children.
            if (designator == value)
            {
                return;
            }

            designator = value;
            // Only Components present at the time of the set are updated; ones added later keep
            // their own value.
            Components.Foreach(component => component.Designator = designator);
        }
    }

    /// <summary>
    /// Mirrored onto all current child Components in the same way as Designator.
    /// </summary>
    public string Comment
    {
        get
        {
            return comment;
        }
        set
        {
            if (comment == value)
            {
                return;
            }

            comment = value;
            Components.Foreach(component => component.Comment = comment);
        }
    }

    public override LogicalObjectKind Kind => LogicalObjectKind.PlaceableComponent;

    protected override BaseLogicalObject CreateClone(int id)
    {
        return new PlaceableComponent(id);
    }

    /// <summary>
    /// Designator is copied by the base and Comment here, and both setters push the values to this
    /// object's Components.
    /// </summary>
    public override void Assign(BaseLogicalObject source, Func<int> getId)
    {
        base.Assign(source, getId);
        var sourcePlaceableComponent = (PlaceableComponent)source;

        Comment = sourcePlaceableComponent.Comment;
        Source.Assign(sourcePlaceableComponent.Source);
    }
}
