/*
 * Prefix characters 0x1 and 0x2 for direct and open-from-vault help navigation.
 */
namespace Melnotro.Sch.Base;

public static class RTServerImplementationConsts
{
    public const char CDirectHelpNavigationPrefix = (char)0x1;
    public const char COpenFileFromVaultHelpNavigationPrefix = (char)0x2;
}
