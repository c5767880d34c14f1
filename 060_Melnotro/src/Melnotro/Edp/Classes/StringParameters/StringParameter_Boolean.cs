namespace Melnotro.Edp.Classes.StringParameters
{
    /// <summary>
    /// The texts of a boolean value in a parameter string.
    /// </summary>
    public static class StringParameter_Boolean
    {
        public const string TRUE_STRING = ParameterUtils.BoolParametersValuesTrue;
    }
}
