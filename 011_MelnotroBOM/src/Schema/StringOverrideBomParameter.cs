/*
 * Wraps a parameter so that, read through IBomParameter, its value is the override string, while
 * name and source come from the original. The base class still holds the original StrValue.
 */
namespace Melnotro.BOM.Schema
{
    internal class StringOverrideBomParameter : BomParameter<string>, IBomParameter, IBomParameterDefinition
    {
        private readonly string stringValue;

        internal StringOverrideBomParameter(IBomParameter originalParameter, string overwriteValue)
            : base(originalParameter.Name, originalParameter.StrValue, originalParameter.Source, null)
        {
            stringValue = overwriteValue;
        }

        T IBomParameter.GetValue<T>(T defaultValue)
        {
            return string.IsNullOrEmpty(stringValue) ? defaultValue : ConvertFrom<string>.ToType<T>(stringValue, defaultValue);
        }

        object IBomParameter.Value
        {
            get { return stringValue; }
            // Writes made through the interface are ignored.
            set {}
        }

        string IBomParameter.StrValue
        {
            get { return stringValue; }
            set {}
        }
    }
}
