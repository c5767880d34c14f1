// Stands in for the native host program's options manager (RT_ClientServerInterface.IOptionsManager)
// and its option stores: the client's options live in memory while the host runs, one store for all
// servers, whatever reader or writer a plug-in asks for (by server, registry path or INI file).
using System;
using System.Collections.Generic;
using System.Linq;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Host
{
    public class HostOptionsManager : IOptionsManager
    {
        private readonly HostOptionsStore store = new HostOptionsStore();

        public IOptionsReader GetOptionsReader(String argServerName) => store;
        public IOptionsReader GetOptionsReader(String argServerName, String argSubKey) => store;
        public IOptionsWriter GetOptionsWriter(String argServerName) => store;
        public IOptionsReader GetOptionsReader_FromRegistry(String argRegistryPath) => store;
        public IOptionsReader GetOptionsReader_FromIniFile(String argFileName) => store;
        public IOptionsWriter GetOptionsWriter_ForIniFile(String argFileName) => store;
        public IOptionsReader GetGlobalOptionsReader(String argServerName) => store;
        public IOptionsWriter GetGlobalOptionsWriter(String argServerName) => store;

        // Option messages: the listeners registered under a listener id and message code get each
        // message sent to that id with that code.
        private readonly Dictionary<(int, int), List<IOptionsMessageCallbackRecv>> listeners = new Dictionary<(int, int), List<IOptionsMessageCallbackRecv>>();

        public void RegisterMessageListenerIntf(int argListenerId, int argMessageCode, IOptionsMessageCallbackRecv argListener)
        {
            if (!listeners.TryGetValue((argListenerId, argMessageCode), out var list))
                listeners[(argListenerId, argMessageCode)] = list = new List<IOptionsMessageCallbackRecv>();
            list.Add(argListener);
        }

        public void UnregisterMessageListener(int argListenerId, int argMessageCode) => listeners.Remove((argListenerId, argMessageCode));

        public void SendMessageToListener(int argSenderId, int argListenerId, int argMessageCode, String argParameters)
        {
            if (listeners.TryGetValue((argListenerId, argMessageCode), out var list))
                foreach (var listener in list.ToArray())
                    listener.Notify(argSenderId, argMessageCode, argParameters);
        }
    }

    /// <summary>Sections of named values, kept as text; names and sections ignore case.</summary>
    public class HostOptionsStore : IOptionsReader, IOptionsWriter, IDisposable
    {
        private readonly Dictionary<String, Dictionary<String, String>> sections =
            new Dictionary<String, Dictionary<String, String>>(StringComparer.OrdinalIgnoreCase);

        private String Read(String section, String name) =>
            sections.TryGetValue(section, out var values) && values.TryGetValue(name, out var value) ? value : null;

        private void Write(String section, String name, String value)
        {
            if (!sections.TryGetValue(section, out var values))
                sections[section] = values = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);
            values[name] = value;
        }

        public Boolean ReadBoolean(String argSection, String argName, Boolean argDefault) =>
            Boolean.TryParse(Read(argSection, argName), out var value) ? value : argDefault;
        public Int32 ReadInteger(String argSection, String argName, Int32 argDefault) =>
            Int32.TryParse(Read(argSection, argName), out var value) ? value : argDefault;
        public Double ReadDouble(String argSection, String argName, Double argDefault) =>
            Double.TryParse(Read(argSection, argName), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var value) ? value : argDefault;
        public String ReadString(String argSection, String argName, String argDefault) => Read(argSection, argName) ?? argDefault;
        public Boolean ValueExists(String argSection, String argName) => Read(argSection, argName) != null;
        public Boolean SectionExists(String argSection) => sections.ContainsKey(argSection);

        public void WriteBoolean(String argSection, String argName, Boolean argValue) => Write(argSection, argName, argValue.ToString());
        public void WriteInteger(String argSection, String argName, Int32 argValue) => Write(argSection, argName, argValue.ToString());
        public void WriteDouble(String argSection, String argName, Double argValue) => Write(argSection, argName, argValue.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public void WriteString(String argSection, String argName, String argValue) => Write(argSection, argName, argValue);
        public void EraseSection(String argSection) => sections.Remove(argSection);
        public void Flush() { }

        // The plug-ins dispose their readers and writers; the store outlives them.
        public void Dispose() { }

        /// <summary>A section's values as "name=value" texts (none for a section not written).</summary>
        IStrings IOptionsReader.ReadAllValues(String argSection) => new HostStrings(
            sections.TryGetValue(argSection, out var values) ? values.Select(v => v.Key + "=" + v.Value) : Enumerable.Empty<String>());

        // No plug-in started by the host stand-in lists sections, or asks for the file.
        String IOptionsReader.ReadSection(String argSection) => throw new NotImplementedException();
        IStrings IOptionsReader.GetSections(String argPrefix) => throw new NotImplementedException();
        String IOptionsReader.GetFileName() => throw new NotImplementedException();
    }

    /// <summary>A list of texts handed to a plug-in.</summary>
    public class HostStrings : IStrings
    {
        private readonly List<String> items;

        public HostStrings(IEnumerable<String> items) => this.items = items.ToList();

        public int GetCount() => items.Count;
        public String GetItem(int argIndex) => items[argIndex];
        public void Add(String argValue) => items.Add(argValue);
        public int IndexOf(String argValue) => items.IndexOf(argValue);
    }
}
