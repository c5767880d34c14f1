/*
 * Stores a bool option under its name, writing the bool type tag alongside the value so later
 * reads can reject a value stored as another type.
 */
using System;

using RT_ClientServerInterface;

namespace Melnotro.InternalOptions
{
    internal class InternalOptionBoolean : InternalOption<bool>,
                                  IInternalOptionRegistryBoolean
    {
        public InternalOptionBoolean(InternalOptions aInternalOptions, string aServerName, string aName, TStateOfFeature aState, bool aDefaultPublicValue, bool aDeafultBetaVaue, string aDescription, string aRelatedOption = "")
        : base(aInternalOptions, aServerName, aName, aState, aDefaultPublicValue, aDeafultBetaVaue, aDescription, aRelatedOption)
        { }


        // Gets the value of the InternalOption
        protected override bool GetValue()
        {
            // override the normal methods for the value and visibility
            // of the option to disable the 3DMID routing option if the extension is not installed.
            if (string.Equals(Name, "System.3DMID", StringComparison.OrdinalIgnoreCase))
                if (!PCB3DRoutingExtensionIsInstalled())
                    return false;

            return base.GetValue();
        }
        /// <summary>
        /// Hides System.3DMID, matched ignoring case, when PCB3DRoutingExtensionIsInstalled is
        /// false; otherwise defers to the base visibility rules.
        /// </summary>
        protected override bool GetVisible()
        {
            if (string.Equals(Name, "System.3DMID", StringComparison.OrdinalIgnoreCase))
                if (!PCB3DRoutingExtensionIsInstalled())
                    return false;

            return base.GetVisible();

        }
        protected override bool GetValueInternal(bool aDefaultValue)
        {
            string aTypeName;

            // A stored tag other than "bool" (compared ignoring case) returns the caller's default
            // without reading the value; a missing tag still reads the value, with aDefaultValue
            // used when the value is absent.
            if (ReadType(out aTypeName) && !string.Equals(aTypeName, OptionType(), StringComparison.OrdinalIgnoreCase))
                return aDefaultValue;
            else
                return options.Reader.ReadBoolean(Name, KeyValueName, aDefaultValue);
        }

        /// <summary>
        /// The tag is written before the value, so any value written here passes the type check in
        /// GetValueInternal.
        /// </summary>
        public override void WriteValue(bool aValue)
        {
            WriteType();
            options.Writer.WriteBoolean(Name, KeyValueName, aValue);
        }

        public override string OptionType()
        {
            return TypeNameBool;
        }

        /// <summary>
        /// Builds a new instance from the same constructor arguments, keeping both default values.
        /// </summary>
        public override InternalOptionBase Replicate()
        {
            return new InternalOptionBoolean(options, serverName, Name, state, DefaultPublicValue, DefaultBetaValue, description, relatedOption);
        }
        public override void WriteType()
        {
            options.Writer.WriteString(Name, KeyTypeName, OptionType());
        }

    }

}
