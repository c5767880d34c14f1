/*
 * Defines string constants naming two common settings keys.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class CommonSettingsKeys
    {
        public const string SettingsKeySupportWS = "SupportWS";
        public const string ProgressBarIsDisabled = "ProgressBarIsDisabled";
    }
}
