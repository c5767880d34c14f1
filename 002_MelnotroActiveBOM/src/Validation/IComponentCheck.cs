#region References

using System.Collections.Generic;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Validation;

#endregion

namespace Melnotro.ActiveBOM.Validation
{
    /// <summary>
    /// A check run against one component at a time, which returns its issues.
    /// </summary>
    public interface IComponentCheck
    {
        /// <summary>
        /// Returns a list of issues of the specified component. Any issue populated will have the current component specified.
        /// </summary>
        IEnumerable<ComponentIssue> GetIssues(IBomComponent component, IBomValidationSettings settingsSource);
    };
}
