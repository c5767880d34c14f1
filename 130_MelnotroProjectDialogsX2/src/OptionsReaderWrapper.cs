/*
 * Adapts the client-server options reader to the dialogs' preferences-reader interface. Each
 * method forwards its section, value name and default unchanged, so defaulting is whatever the
 * wrapped reader does.
 */
using RT_ClientServerInterface;

namespace Melnotro.ProjectDialogs.X2;

internal class OptionsReaderWrapper(IOptionsReader reader) : Melnotro.ProjectDialogs.Interfaces.IServerPreferencesReader
{
    public bool ReadBoolean(string argSectionName, string argValueName, bool argDefaultValue)
        => reader.ReadBoolean(argSectionName, argValueName, argDefaultValue);

    public double ReadDouble(string argSectionName, string argValueName, double argDefaultValue)
        => reader.ReadDouble(argSectionName, argValueName, argDefaultValue);

    public int ReadInteger(string argSectionName, string argValueName, int argDefaultValue)
        => reader.ReadInteger(argSectionName, argValueName, argDefaultValue);

    public string ReadString(string argSectionName, string argValueName, string argDefaultValue)
        => reader.ReadString(argSectionName, argValueName, argDefaultValue);
}
