using System;

namespace Melnotro.Designer.InteractiveProperties.Views
{
    /// <summary>
    /// Names the value converter (from the provider's registry) that shows and reads a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ConverterTypeAttribute : Attribute
    {
        public ConverterTypeAttribute(string converterName)
        {
            ConverterName = converterName;
        }

        public string ConverterName { get; }
    }
}
