using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;

namespace DXP
{
    public class ParameterListConsts
    {
        /// <summary>
        /// Character sequence used to separate parameter names from their associated values ("Name=Value")
        /// </summary>
        public const string NameValueSeparator = "=";
        
        /// <summary>
        /// Character sequence used to separate parameter entries ("Name=Value|Name1=Value1|Name2=Value2")
        /// </summary>
        public const string ParametersSeparator = "|";

        /// <summary>
        /// Character sequence used to separate parameter names from their associated values ("Name=Value") if the pattern is encoded
        /// </summary>
        public const string EncodedNameValueSeparator = "{}";

        /// <summary>
        /// Character sequence used to separate parameter entries ("Name=Value|Name1=Value1|Name2=Value2") if the pattern is encoded
        /// </summary>        
        public const string EncodedParametersSeparator = "[]";
        
        /// <summary>
        /// Character sequence used to define the decimal separator for number conversions ("1.2345")
        /// </summary>
        public const string NumberDecimalSeparator = ".";
        
        /// <summary>
        /// Boolean text forms. The numeric true is "-1", not "1".
        /// </summary>
        public const string TrueString = "True";
        public const string FalseString = "False";
        public const string TrueNumString = "-1";
        public const string FalseNumString = "0";
    }
}
