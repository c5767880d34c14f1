
/*
 * Holds a parameter name and its variant value as plain strings. The _Part subclass adds an
 * IsVaried flag, which the variant helpers set when a component variation overrides or adds that
 * parameter.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ParameterVariationWrapper
    {
        public string ParameterName {  get; set; }
        public string VariantValue { get; set; }

        /// <summary>
        /// Default construction gives empty strings rather than null for both properties.
        /// </summary>
        public ParameterVariationWrapper()
        {
            ParameterName = string.Empty;
            VariantValue = string.Empty;
        }
        public ParameterVariationWrapper(string aName, string aValue)
        {
            ParameterName = aName;
            VariantValue = aValue;

        }
    }
    internal class ParameterVariationWrapper_Part : ParameterVariationWrapper
    {
        public bool IsVaried { get; set; }
        public ParameterVariationWrapper_Part(string aName = "", string aValue = "", RT_Workspace.IParameter aOrigParameter = null, bool aIsVaried = false) : base(aName, aValue)
        {
            IsVaried = aIsVaried;
        }
    }
}
