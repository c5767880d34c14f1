/*
 * Object kinds with explicit values, from Unknown 0 to Harness 3.
 */
namespace Melnotro.Designer.Mechatronic.Contracts;

public enum MbaObjectKind
{
    Unknown = 0,
    BodyPart = 1,
    PcbPart = 2,
    Harness = 3
}
