namespace SIAnalyzer.Contracts.DataModel.Enums;

/// <summary>
/// What a tree element of the analyzer stands for: a net, an xSignal (a path through series parts),
/// or a class of either.
/// </summary>
public enum NetElementType
{
    Net,
    XSignal,
    NetClassElement,
    NetXSignalClassElement
}
