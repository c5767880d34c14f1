/*
 * Twelve rule scope names, each stored as its constant name. All and HasPad come first, followed
 * by five In-prefixed scopes (component, differential pair, net, xSignal, xNet), each with its
 * Class variant.
 */
namespace Melnotro.Sch.Base;

public static class RuleScopesNames
{
    public const string All = "All";
    public const string HasPad = "HasPad";
    public const string InComponent = "InComponent";
    public const string InComponentClass = "InComponentClass";
    public const string InDifferentialPair = "InDifferentialPair";
    public const string InDifferentialPairClass = "InDifferentialPairClass";
    public const string InNet = "InNet";
    public const string InNetClass = "InNetClass";
    public const string InxSignal = "InxSignal";
    public const string InxSignalClass = "InxSignalClass";
    public const string InxNet = "InxNet";
    public const string InxNetClass = "InxNetClass";
}
