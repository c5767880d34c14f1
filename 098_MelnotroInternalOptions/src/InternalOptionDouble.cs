/*
 * Stores a double option under its name, tagged with the double type so a value saved as another
 * type is ignored on read.
 */
using System;

using RT_ClientServerInterface;

namespace Melnotro.InternalOptions
{
    internal class InternalOptionDouble : InternalOption<double>,
                                  IInternalOptionRegistryDouble
    {
        public InternalOptionDouble(InternalOptions aInternalOptions, string aServerName, string aName, TStateOfFeature aState, Double aDefaultPublicValue, Double aDeafultBetaVaue, string aDescription, string aRelatedOption = "")
        : base(aInternalOptions, aServerName, aName, aState, aDefaultPublicValue, aDeafultBetaVaue, aDescription, aRelatedOption)
        { }

        protected override double GetValueInternal(double aDefaultValue)
        {
            string aTypeName;

            // A tag other than "double" returns aDefaultValue without reading; with no tag the
            // stored value is read, falling back to aDefaultValue.
            if (ReadType(out aTypeName) && !string.Equals(aTypeName, OptionType(), StringComparison.OrdinalIgnoreCase))
                return aDefaultValue;
            else
                return options.Reader.ReadDouble(Name, KeyValueName, aDefaultValue);

        }

        public override void WriteValue(double aValue)
        {
            // Writing the tag first keeps the value readable by GetValueInternal.
            WriteType();
            options.Writer.WriteDouble(Name, KeyValueName, aValue);
        }

        public override string OptionType()
        {
            return TypeNameDouble;
        }

        public override InternalOptionBase Replicate()
        {
            // Copies the constructor arguments into a new option object.
            return new InternalOptionDouble(options, serverName, Name, state, DefaultPublicValue, DefaultBetaValue, description, relatedOption);
        }
        public override void WriteType()
        {
            options.Writer.WriteString(Name, KeyTypeName, OptionType());
        }

    }
}
