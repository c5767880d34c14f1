/*
 * Selects a full, local-only or server-only update; Full is the default.
 */
namespace Melnotro.Sch.Core.Subcircuit;
public enum UpdateMode
{
    Full,
    LocalOnly,
    ServerOnly
}
