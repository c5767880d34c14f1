using System.Drawing;

namespace Melnotro.Edp.Interfaces.SchematicInterfaces;

/// <summary>
/// Represents the Layout covering of a FilterPrompt between input and output
/// </summary>
public interface ISchematicHarnessLayoutCovering
{
    /// <summary>
    /// Represents all polygons (as lists of points drawn between
    /// the LayoutDefinitionStartDesignator and LayoutDefinitionEndDesignator 
    /// </summary>
    public List<List<Point>> Polygons { get; }
        
    /// <summary>
    /// The start point of the leftmost line between the designators.
    /// </summary>
    public Point StartPoint { get; }
        
    /// <summary>
    /// The end point of the leftmost line between the designators.
    /// </summary>
    public Point StartVisualPoint { get; }

    /// <summary>
    /// The start point of the rightmost line between the designators.
    /// </summary>
    public Point EndPoint { get; }

    /// <summary>
    /// The end point of the rightmost line between the designators.
    /// </summary>
    public Point EndVisualPoint { get; }
        
    /// <summary>
    /// The point where the designators of connected objects such as pencildotted lines
    /// should be drawn (so that all objects between Start- and EndDesignators are included).
    /// </summary>
    public Point DefaultDesignatorPosition { get; }

    /// <summary>
    /// Determines whether these polygons should be drawn into the schematic.
    /// </summary>
    /// <remarks>
    /// HarnessCoverings with both source AND target will not be drawn,
    /// because the regular layout design will draw them.
    /// The network layout generator should create the remaining HarnessCoverings instead.
    /// </remarks>
    public bool ShouldBeDrawn { get; }
}
