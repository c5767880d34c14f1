#region Using directives
using Melnotro.BOM.Options;
#endregion

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// The user's own columns, each name with its width.
    /// </summary>
    public interface ICustomColumnsOption : IParameterListOption<int>
    {
    }
}
