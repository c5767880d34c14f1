/*
 * Kinds of where-used entries; zero, the default value, means Unknown.
 */
namespace Melnotro.Sch.Core.Subcircuit;
public enum WhereUsedItemType
{
    Unknown = 0,
    ReuseBlock = 1,
    Project = 2
}
