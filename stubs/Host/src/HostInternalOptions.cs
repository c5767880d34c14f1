// Stands in for the native host program's internal options (RT_ClientServerInterface.IInternalOptions):
// the options given on the host's command line (--option <name>=<value>) and those a plug-in
// registers while the host runs.
using System;
using System.Collections.Generic;
using RT_ClientServerInterface;

namespace Host
{
    public class HostInternalOptions : IInternalOptions
    {
        private readonly Dictionary<String, String> values;

        public HostInternalOptions(IDictionary<String, String> options)
        {
            values = new Dictionary<String, String>(options, StringComparer.OrdinalIgnoreCase);
        }

        public Boolean OptionExists(String name) => values.ContainsKey(name);

        public Boolean ReadBoolean(String name) => ReadFeatureBoolean(name, false);

        public Int32 ReadInteger(String name) => values.TryGetValue(name, out var text) && Int32.TryParse(text, out var value) ? value : 0;

        public Boolean ReadFeatureBoolean(String name, Boolean defaultValue)
        {
            return values.TryGetValue(name, out var text) && Boolean.TryParse(text, out var value) ? value : defaultValue;
        }

        public IInternalOptionRegistryBoolean RegisterBoolean(String name, Boolean defaultValue, String description)
        {
            if (!values.ContainsKey(name))
                values[name] = defaultValue.ToString();
            return new RegisteredBoolean();
        }

        private sealed class RegisteredBoolean : IInternalOptionRegistryBoolean
        {
        }

        // No plug-in started by the host stand-in defines features.
        Boolean IInternalOptions.DefineFeatureBoolean(String argServerName, String argName, TStateOfFeature argState, Boolean argPublicDefaultValue, Boolean argBetaDefaultValue, String argDescription, String argRelatedOption)
            => throw new NotImplementedException();

        Boolean IInternalOptions.DefineFeatureDouble(String argServerName, String argName, TStateOfFeature argState, Double argPublicDefaultValue, Double argBetaDefaultValue, String argDescription, String argRelatedOption)
            => throw new NotImplementedException();

        Boolean IInternalOptions.DefineFeatureInteger(String argServerName, String argName, TStateOfFeature argState, Int32 argPublicDefaultValue, Int32 argBetaDefaultValue, String argDescription, String argRelatedOption, Int32 argMinValue, Int32 argMaxValue)
            => throw new NotImplementedException();

        Boolean IInternalOptions.DefineFeatureString(String argServerName, String argName, TStateOfFeature argState, String argPublicDefaultValue, String argBetaDefaultValue, String argDescription, String argRelatedOption)
            => throw new NotImplementedException();

        void IInternalOptions.RemoveFeature(String argName) => throw new NotImplementedException();
    }
}
