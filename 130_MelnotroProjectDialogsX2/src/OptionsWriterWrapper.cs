/*
 * Adapts the client-server options writer to the dialogs' preferences-writer interface by
 * forwarding each typed write with its section, value name and value unchanged. DefaultsProvider
 * creates one lazily for its options section.
 */
using RT_ClientServerInterface;

namespace Melnotro.ProjectDialogs.X2;

internal class OptionsWriterWrapper(IOptionsWriter writer) : Melnotro.ProjectDialogs.Interfaces.IServerPreferencesWriter
{
    public void WriteBoolean(string argSectionName, string argValueName, bool argValue)
        => writer.WriteBoolean(argSectionName, argValueName, argValue);

    public void WriteDouble(string argSectionName, string argValueName, double argValue)
        => writer.WriteDouble(argSectionName, argValueName, argValue);

    public void WriteInteger(string argSectionName, string argValueName, int argValue)
        => writer.WriteInteger(argSectionName, argValueName, argValue);

    public void WriteString(string argSectionName, string argValueName, string argValue)
        => writer.WriteString(argSectionName, argValueName, argValue);
}
