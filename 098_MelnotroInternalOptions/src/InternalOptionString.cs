/*
 * Stores a string option under its name, tagged with the string type so that a value saved under a
 * different type tag is not returned.
 */
using System;

using RT_ClientServerInterface;

namespace Melnotro.InternalOptions
{
    internal class InternalOptionString : InternalOption<string>,
                                  IInternalOptionRegistryString
    {
        public InternalOptionString(InternalOptions aInternalOptions, string aServerName, string aName, TStateOfFeature aState, string aDefaultPublicValue, string aDeafultBetaVaue, string aDescription, string aRelatedOption = "")
        : base(aInternalOptions, aServerName, aName, aState, aDefaultPublicValue, aDeafultBetaVaue, aDescription, aRelatedOption)
        { }

        protected override string GetValueInternal(string aDefaultValue)
        {
            string aTypeName;

            // A tag other than "string" yields aDefaultValue; with no tag the stored value is
            // read, using aDefaultValue if it is absent.
            if (ReadType(out aTypeName) && !string.Equals(aTypeName, OptionType(), StringComparison.OrdinalIgnoreCase))
                return aDefaultValue;
            else
                return options.Reader.ReadString(Name, KeyValueName, aDefaultValue);

        }

        public override void WriteValue(string aValue)
        {
            // The tag goes in first, so GetValueInternal accepts the value just written.
            WriteType();
            options.Writer.WriteString(Name, KeyValueName, aValue);
        }

        public override string OptionType()
        {
            return TypeNameString;
        }

        public override InternalOptionBase Replicate()
        {
            // Rebuilds the option from its constructor arguments.
            return new InternalOptionString(options, serverName, Name, state, DefaultPublicValue, DefaultBetaValue, description, relatedOption);
        }
        public override void WriteType()
        {
            options.Writer.WriteString(Name, KeyTypeName, OptionType());
        }

    }
}
