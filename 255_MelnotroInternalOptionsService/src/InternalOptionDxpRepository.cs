/*
 * Puts one options object behind the repository interface, reaching it through its reader and
 * writer views. Metadata and state queries pass straight to the reader. Typed reads go through
 * Read<T>, which chooses the reader call by T, while writes choose the writer call by the runtime
 * type of the value. On both paths, any type other than bool, double, int or string throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using Melnotro.InternalOptions.Service.Common;
using RT_ClientServerInterface;

namespace Melnotro.InternalOptions.Service
{
    /// <summary>
    /// The client's internal options as the options page uses them: read through the options'
    /// reader and written through their writer; whether beta features are allowed is the option
    /// System.AllowBetaFeatures.
    /// </summary>
    public class InternalOptionDxpRepository : IInternalOptionsRepository
    {
        private const string AllowBetaFeaturesOption = "System.AllowBetaFeatures";

        private readonly IInternalOptions options;
        private readonly IInternalOptionsReader reader;
        private readonly IInternalOptionsWriter writer;

        public InternalOptionDxpRepository(IInternalOptions options)
        {
            this.options = options;
            // Explicit casts throw InvalidCastException here if the object lacks either interface.
            // A null options value passes both casts and only fails at the first call.
            reader = (IInternalOptionsReader)options;
            writer = (IInternalOptionsWriter)options;
        }

        public IEnumerable<string> GetOptions()
        {
            // An iterator, so the reader is queried only when enumeration starts, and again on
            // every new enumeration. GetCount is re-read on each step of the loop.
            var names = reader.GetOptions();
            for (int i = 0; i < names.GetCount(); i++)
                yield return names.GetItem(i);
        }

        public string GetOptionType(string optionName) => reader.GetOptionType(optionName);

        public string GetOptionDescription(string optionName) => reader.GetOptionDescription(optionName);

        public bool GetOptionBetaState(string optionName) => reader.IsOptionInBetaStage(optionName);

        public bool GetOptionDevState(string optionName) => reader.InDevelopment(optionName);

        public bool GetOptionReleasedState(string optionName) => reader.IsReleased(optionName);

        /// <summary>
        /// Passes the four current-value readers; ReadDefaultValue passes the default readers
        /// through the same dispatch.
        /// </summary>
        public T ReadValue<T>(string optionName) => Read<T>(optionName, reader.ReadBoolean, reader.ReadDouble, reader.ReadInteger, reader.ReadString);

        public T ReadDefaultValue<T>(string optionName) =>
            Read<T>(optionName, reader.ReadDefaultBoolean, reader.ReadDefaultDouble, reader.ReadDefaultInteger, reader.ReadDefaultString);

        public void WriteValue<T>(string optionName, T value)
        {
            // Dispatches on the runtime value, not on T. For example, WriteValue<object>(name, 3)
            // writes an integer, while a null value matches no case and throws.
            switch (value)
            {
                case bool b: writer.WriteBoolean(optionName, b); break;
                case double d: writer.WriteDouble(optionName, d); break;
                case int i: writer.WriteInteger(optionName, i); break;
                case string s: writer.WriteString(optionName, s); break;
                default: throw new NotSupportedException($"Internal options of type {typeof(T).Name} are not stored.");
            }
        }

        public bool GetIsBetaFeaturesEnabled() => reader.IsBetaFeaturesEnabled();

        public bool GetIsDevFeaturesEnabled() => reader.IsDevFeaturesEnabled();

        /// <summary>
        /// Reads through options itself, while the setter below writes through writer; both use the
        /// same option name.
        /// </summary>
        public bool GetAllowBetaFeatures() => options.ReadBoolean(AllowBetaFeaturesOption);

        public void SetAllowBetaFeatures(bool value) => writer.WriteBoolean(AllowBetaFeaturesOption, value);

        /// <summary>
        /// Compares T exactly, so ReadValue&lt;int?&gt; or ReadValue&lt;object&gt; throws even
        /// though an int is stored. The (T)(object) box and unbox lets each concrete result return
        /// as T.
        /// </summary>
        private static T Read<T>(string optionName, Func<string, bool> readBoolean, Func<string, double> readDouble,
            Func<string, int> readInteger, Func<string, string> readString)
        {
            if (typeof(T) == typeof(bool)) return (T)(object)readBoolean(optionName);
            if (typeof(T) == typeof(double)) return (T)(object)readDouble(optionName);
            if (typeof(T) == typeof(int)) return (T)(object)readInteger(optionName);
            if (typeof(T) == typeof(string)) return (T)(object)readString(optionName);
            throw new NotSupportedException($"Internal options of type {typeof(T).Name} are not stored.");
        }
    }
}
