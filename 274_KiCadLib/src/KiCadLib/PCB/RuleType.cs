/*
 * Names four kinds of clearance rule; no member carries a Name attribute.
 */
namespace KiCadLib.PCB;

enum RuleType
{
    CLEARANCE,
    NETCLASS_CLEARANCE,
    PADSET_CLEARANCE,
    POLYGON_CLEARANCE
};
