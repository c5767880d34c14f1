/*
 * Two values: ForGroup, which is the zero default, and ForComponent.
 */
#region References

using Melnotro.BOM.Schema;

#endregion

namespace Melnotro.ActiveBOM.Validation
{
    public enum UniquenessSeverity
    {
        ForGroup = 0,
        ForComponent = 1
    }
}
