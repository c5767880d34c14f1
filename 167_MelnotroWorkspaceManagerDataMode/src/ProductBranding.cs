/*
 * Supplies fixed vault branding: switching vaults is allowed, the caption is "Vaults", and there
 * is no image.
 */
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.DataModel;

internal class ProductBranding : IDXPProductBranding
{
	public bool VaultAllowSwitch()
	{
		return true;
	}

	public string VaultCaption()
	{
		return "Vaults";
	}

	public string VaultImage()
	{
		return string.Empty;
	}
}
