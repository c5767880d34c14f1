#region Using directives
using Melnotro.BOM.Options;
using Melnotro.BOM.Validation;
#endregion

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// The level each BOM check reports at, by check name; no level turns the check off.
    /// </summary>
    public interface IBomCheckOptions : IParameterListOption<IssueLevel?>
    {
    }
}
