/*
 * Pairs a model source kind with an optional server name and converts between that pair and a
 * display string of the form "Name: server". ParseString picks the source whose display name
 * starts the string and takes the text after the first colon as the server name. GetSourceName
 * rebuilds the string, appending the server only for a Server source with a non-empty server name.
 */
using Melnotro.Edp.UI.Wrappers.SCH;

namespace SimModel.Models;

public struct AttachedModelSource
{
    public static AttachedModelSource Default { get; } = new AttachedModelSource(ModelSource.Local, string.Empty);

    public static AttachedModelSource ParseString(IEnumerable<ModelSourceModel> sources, string sourceString)
    {
        // Null or empty input gives Default, which is a Local source with an empty server name.
        if (string.IsNullOrEmpty(sourceString))
        {
            return Default;
        }
        // The first source whose name prefixes the string wins, compared case-insensitively. For
        // example, "server: host1" matches an entry named "Server" and, below, yields the server
        // name "host1" once the leading space is trimmed.
        ModelSource modelSource = sources.FirstOrDefault(x => sourceString.StartsWith(x.Name, StringComparison.OrdinalIgnoreCase)).Source;
        string serverName = string.Empty;
        int separator = sourceString.IndexOf(":", StringComparison.Ordinal);
        if (separator != -1)
        {
            serverName = sourceString.Substring(separator + 1).TrimStart();
        }

        return new AttachedModelSource(modelSource, serverName);
    }

   public static string GetSourceName(IEnumerable<ModelSourceModel> sources, AttachedModelSource attachedModelSource)
    {
        string sourceName = sources.FirstOrDefault(x => x.Source == attachedModelSource.Source).Name;
        if (attachedModelSource.Source == ModelSource.Server && !string.IsNullOrEmpty(attachedModelSource.ServerName))
        {
            return sourceName+": "+attachedModelSource.ServerName;
        }

        return sourceName;
    }

    public AttachedModelSource(ModelSource source, string serverName)
    {
        Source = source;
        ServerName = serverName;
    }

    public ModelSource Source { get; }
    public string ServerName { get; }

    
}
