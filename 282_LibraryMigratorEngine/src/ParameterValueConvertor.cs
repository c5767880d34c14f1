using Rt_EDMS;

namespace LibraryMigrator.Engine
{
    /// <summary>
    /// Reads a parameter's shown value as the value of its server parameter type (through the host's
    /// convertor factory); a parameter without a type, or of a type the factory does not know, is text.
    /// </summary>
    public class ParameterValueConvertor
    {
        private readonly IParameterValueConvertorFactory factory;

        public ParameterValueConvertor(IParameterValueConvertorFactory factory)
        {
            this.factory = factory;
        }

        public bool IsTyped(string typeGuid)
        {
            return !string.IsNullOrEmpty(typeGuid) && factory != null && factory.IsSupportedParameterType(typeGuid);
        }

        /// <summary>
        /// False when the type cannot read the value; an empty value of a typed parameter reads as 0.
        /// </summary>
        public bool TryConvert(string displayValue, string typeGuid, out double realValue)
        {
            realValue = 0;
            if (!IsTyped(typeGuid) || string.IsNullOrEmpty(displayValue))
            {
                return true;
            }
            return factory.IsValidateDisplayValue(displayValue, typeGuid) && factory.TryParseDisplayValue(displayValue, typeGuid, ref realValue);
        }

        /// <summary>
        /// As TryConvert, also giving the value as the type shows it; a value that is not typed is
        /// shown as it is.
        /// </summary>
        public bool TryConvert(string displayValue, string typeGuid, out string convertedDisplayValue, out double realValue)
        {
            convertedDisplayValue = displayValue;
            if (!TryConvert(displayValue, typeGuid, out realValue))
            {
                return false;
            }
            if (IsTyped(typeGuid) && !string.IsNullOrEmpty(displayValue))
            {
                var shown = displayValue;
                if (factory.TryParseRealValue(realValue, typeGuid, ref shown))
                {
                    convertedDisplayValue = shown;
                }
            }
            return true;
        }
    }
}
