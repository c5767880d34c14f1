/*
 * Typed reads of server preferences by section and value name; each method takes a default value
 * of its own type.
 */
namespace Melnotro.ProjectDialogs.Interfaces;

public interface IServerPreferencesReader
{
    bool ReadBoolean(string sectionName, string valueName, bool defaultValue);
    double ReadDouble(string sectionName, string valueName, double defaultValue);
    int ReadInteger(string sectionName, string valueName, int defaultValue);
    string ReadString(string sectionName, string valueName, string defaultValue);
}
