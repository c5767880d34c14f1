/*
 * States whether transparency is set, not set, impossible or not yet known.
 */
namespace Melnotro.Sch.Painter;

public enum Transparency
{
    Unknown,
    Set,
    NotSet,
    NotPossible,
}
