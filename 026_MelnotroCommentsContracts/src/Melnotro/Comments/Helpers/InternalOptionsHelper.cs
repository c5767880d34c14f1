using RT_ClientServerInterface;

namespace Melnotro.Comments.Helpers;

/// <summary>
/// Helper class for accessing Melnotro's Internal Options system.
/// </summary>
public static class InternalOptionsHelper
{
    /// <summary>
    /// Checks if an option exists and returns its boolean value.
    /// </summary>
    /// <param name="optionName">The name of the option to check.</param>
    /// <returns>True if the option exists and is set to true, otherwise false.</returns>
    public static bool IsOptionEnabled(string optionName)
    {
        var internalOptions = DXP.GlobalVars.Client.GetInternalOptions();

        // OptionExists is checked first so that ReadBoolean is only reached for an option that
        // exists; a missing option reads as disabled rather than being read at all.
        return internalOptions.OptionExists(optionName) && internalOptions.ReadBoolean(optionName);
    }
}
