/*
 * Lists the icons a message box can show.
 */
namespace SelsaRix.ConfigurationStore.Enums
{
    public enum EMessageBoxIcon
    {
        Error,
        Question,
        Exclamation,
        Information
    }
}
