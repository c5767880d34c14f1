/*
 * Typed writes of server preferences by section and value name, one method each for bool, double,
 * int and string.
 */
namespace Melnotro.ProjectDialogs.Interfaces;

public interface IServerPreferencesWriter
{
    void WriteBoolean(string sectionName, string valueName, bool value);
    void WriteDouble(string sectionName, string valueName, double value);
    void WriteInteger(string sectionName, string valueName, int value);
    void WriteString(string sectionName, string valueName, string value);
}
