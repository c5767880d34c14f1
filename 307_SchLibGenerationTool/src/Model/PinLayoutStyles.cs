namespace SchLibGenerationTool.Model;

/// <summary>
/// How pins are spread around the body; the comments give how many sides each style uses.
/// </summary>
public enum PinLayoutStyles
{
    DualInLine, //two side
    QuadSide,
    ConnectorZigZag, //two side
    Connector, //two side
    SingleInLine, //one side
    Manual, //one, two, three, four side
}
