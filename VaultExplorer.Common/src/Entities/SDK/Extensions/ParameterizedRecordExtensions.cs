using Rt_EDMS;

namespace VaultExplorer.Common.Entities.SDK.Extensions
{
    /// <summary>
    /// A vault record's parameter name and value by index.
    /// </summary>
    public static class ParameterizedRecordExtensions
    {
        public static string GetParameterName(this IEDM_ParameterizedRecord record, int index) => record.GetParameter(index)?.GetParameterName();

        public static string GetParameterValue(this IEDM_ParameterizedRecord record, int index) => record.GetParameter(index)?.GetParameterValue();
    }
}
