#region References

using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

#endregion

namespace Melnotro.ActiveBOM.Validation
{
    /// <summary>
    /// Lets a check declare which parameter it depends on, so a change to that parameter can
    /// trigger it again.
    /// </summary>
    public interface IParameterDependedCheck
    {
        /// <summary>
        /// The parameter name whose change should trigger the validation.
        /// </summary>
        string ParameterName { get; }
    }
}
