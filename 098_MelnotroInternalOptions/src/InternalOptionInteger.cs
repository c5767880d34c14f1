/*
 * Stores an int option with optional bounds kept in the same store under MinValue and MaxValue
 * keys. Reads accept values tagged as int or bool and clamp them to the stored bounds. The With
 * methods write bounds and return the same object so calls can be chained.
 */
using System;

using RT_ClientServerInterface;


namespace Melnotro.InternalOptions
{
    internal class InternalOptionInteger : InternalOption<int>,
                                    IInternalOptionRegistryInteger
    {
        const string KeyMinValue = "MinValue";
        const string KeyMaxValue = "MaxValue";

        public const int DefaultIntegerMinValue = int.MinValue;
        public const int DefaultIntegerMaxValue = int.MaxValue;

        /// <summary>
        /// Constructor bounds, passed on by Replicate; clamping in GetValueInternal reads its
        /// bounds from the store.
        /// </summary>
        int minValue, maxValue;

        public InternalOptionInteger(
            InternalOptions aInternalOptions, 
            string aServerName, 
            string aName, 
            TStateOfFeature aState, 
            int aDefaultPublicValue, 
            int aDeafultBetaVaue, 
            string aDescription, 
            string aRelatedOption = "", 
            int aMinValue = DefaultIntegerMinValue, 
            int aMaxValue = DefaultIntegerMaxValue)
        : base(aInternalOptions, aServerName, aName, aState, aDefaultPublicValue, aDeafultBetaVaue, aDescription, aRelatedOption)
        {
            minValue = aMinValue;
            maxValue = aMaxValue;
        }

        public IInternalOptionRegistryInteger WithMaxValue(int argValue)
        {
            // Writes only when the value differs from what is stored, with a missing key read as
            // int.MaxValue, so passing int.MaxValue for an option without a stored maximum writes
            // nothing.
            if (argValue != options.Reader.ReadInteger(Name, KeyMaxValue, DefaultIntegerMaxValue))
                options.Writer.WriteInteger(Name, KeyMaxValue, argValue);
            return this;
        }

        public IInternalOptionRegistryInteger WithMinValue(int argValue)
        {
            if (argValue != options.Reader.ReadInteger(Name, KeyMinValue, DefaultIntegerMinValue))
                options.Writer.WriteInteger(Name, KeyMinValue, argValue);
            return this;
        }

        public IInternalOptionRegistryInteger WithRange(int argMinValue, int argMaxValue)
        {
            // Writes the minimum, then the maximum, each only if it changed.
            return WithMinValue(argMinValue).WithMaxValue(argMaxValue);
        }

        protected override int GetValueInternal(int aDefaultValue)
        {
            string aTypeName;

            // Reads both int & bool types!
            if (ReadType(out aTypeName) && 
                !(
                    (string.Equals(aTypeName, OptionType(), StringComparison.OrdinalIgnoreCase)) ||
                    (string.Equals(aTypeName, TypeNameBool, StringComparison.OrdinalIgnoreCase)))
                )
            {
                // Reached only when a tag exists and is neither "int" nor "bool".
                return aDefaultValue;
            }
            else
            {
                int val = options.Reader.ReadInteger(Name, KeyValueName, aDefaultValue);
                int minValue = options.Reader.ReadInteger(Name, KeyMinValue, DefaultIntegerMinValue);
                int maxValue = options.Reader.ReadInteger(Name, KeyMaxValue, DefaultIntegerMaxValue);
                // Example: stored value 150 with stored MaxValue 100 returns 100, and with no
                // stored bounds the int extremes apply so the value passes through. If MinValue
                // exceeds MaxValue the second check wins, so min 10, max 5 and value 7 return 5.
                if (val < minValue)
                    val = minValue;

                if (val > maxValue)
                    val = maxValue;

                return val;
            }

        }

        public override void WriteValue(int aValue)
        {
            WriteType();
            options.Writer.WriteInteger(Name, KeyValueName, aValue);
        }

        public override string OptionType()
        {
            return TypeNameInteger;
        }

        public override InternalOptionBase Replicate()
        {
            return new InternalOptionInteger(options, serverName, Name, state, DefaultPublicValue, DefaultBetaValue, description, relatedOption, this.minValue, this.maxValue);
        }
        public override void WriteType()
        {
            options.Writer.WriteString(Name, KeyTypeName, OptionType());
        }

    }
}
