using Melnotro.Designer.Mechatronic.VaultUtils;
using Rt_EDMS;
using VaultExplorer.Common.Managers;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// Conditions of the host's raw vault search the explorer's searches share.
    /// </summary>
    public static class SearchConditionHelper
    {
        private const string TextParameterTypeGuid = "4884412E-AAD1-4E69-922A-23C1C75250B1";

        /// <summary>A blank parameter type counts as text.</summary>
        public static bool IsTextParameterType(string parameterType)
        {
            return string.IsNullOrWhiteSpace(parameterType) || parameterType == TextParameterTypeGuid;
        }

        /// <summary>
        /// Adds a wildcard condition on the parameter's encoded name and logs it with the format
        /// given ({0} the name, {1} the value).
        /// </summary>
        public static void AddEncodedWildcardCondition(IEDM_SearchConditionBooleanQuery condition, TEDM_SearchConditionOccur occur,
            string name, string value, bool encodeValue, string logFormat)
        {
            var encodedName = EncodingUtils.EncodeVaultParameterName(name);
            condition.AddEncodedWildcardCondition(occur, encodedName, value, encodeValue);
            Logger.Debug(string.Format(logFormat, encodedName, value));
        }

        /// <summary>
        /// The item gets a boolean condition holding one required wildcard condition on the
        /// (encoded) field; then both are released.
        /// </summary>
        public static void AddWildcardConditionAndReleaseItem(IEDM_SearchConditionBooleanQueryItem item, string encodedField, string value)
        {
            var condition = item.CreateBooleanCondition();
            condition.AddEncodedWildcardCondition(TEDM_SearchConditionOccur.EDMSC_OCCUR_MUST, encodedField, value);
            condition.ReleaseComObjectsForward(item);
        }
    }
}
