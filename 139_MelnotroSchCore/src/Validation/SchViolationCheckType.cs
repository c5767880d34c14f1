/*
 * Selects the validation scope; eUnknown is zero and the default.
 */
namespace Melnotro.Sch.Core.Validation;
public enum SchViolationCheckType
{
    eUnknown = 0,
    eSchematic,
    eSchematicLong,
    eProject
}
