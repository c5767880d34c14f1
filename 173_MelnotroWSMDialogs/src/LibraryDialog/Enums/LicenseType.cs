/*
 * License tiers; ServerHelper picks one from vault features, defaulting to Standard.
 */
namespace Melnotro.WSM.Dialogs.LibraryDialog.Enums
{
	public enum LicenseType
	{
		Professional,
		Enterprise,
		Nexus,
		Standard
	}
}
