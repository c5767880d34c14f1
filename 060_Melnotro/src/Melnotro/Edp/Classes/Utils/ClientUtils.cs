/*
 * Answers client environment queries: test mode, no-GUI mode and license checks based on
 * technology sets. The client interface and the three mode flags are each resolved once,
 * thread-safely, on first use and then cached for the process. Technology-set and UI-feature
 * checks query live on every call.
 */
using System;
using RT_ClientServerInterface;
using RT_Client;
using RT_Dxp;
using RT_ApplicationHandling;
using IClientAPI_AgileInterface = RT_ClientServerInterface.IClientAPI_AgileInterface;

namespace Melnotro.Edp.Classes.Utils
{
    public static class ClientUtils
    {
		/// <summary>
		/// The true argument makes Lazy thread-safe, so concurrent first calls resolve the global
		/// only once.
		/// </summary>
		private static readonly Lazy<IClientAPI_AgileInterface> AgileClientLazy = new Lazy<IClientAPI_AgileInterface>(() => DXP.GlobalVars.ClientAPIAgile, true);

		private static readonly Lazy<bool> InTestModeLazy = new Lazy<bool>(() => AgileClientLazy.Value.InTestMode(), true);
		public static bool InTestMode()
		{
			return InTestModeLazy.Value;
		}

		private static readonly Lazy<bool> NoGUIModeLazy = new Lazy<bool>(() => DXP.GlobalVars.ProductInfo?.SupportsUIFeature("NoGUI", false) ?? false, true);
		public static bool IsNoGUIMode()
		{
			return NoGUIModeLazy.Value;
		}

		private static readonly Lazy<bool> StartedInTestModeLazy = new Lazy<bool>(() => AgileClientLazy.Value.StartedInTestMode(), true);
		public static bool StartedInTestMode()
		{
			return StartedInTestModeLazy.Value;
		}

		public static bool IsUsingViewerLicense()
		{
			// A viewer license means the platform set without the schematic editor set. The
			// non-short-circuit & queries both sets every time.
			return ClientUtils.IsTechnologySetSupported("DXP_Platform") & !ClientUtils.IsTechnologySetSupported("Schematic_Editor");
		}

		public static bool IsUsingEditorLicense()
		{
			return ClientUtils.IsTechnologySetSupported("DXP_Platform") & ClientUtils.IsTechnologySetSupported("Schematic_Editor");
		}

		public static bool CheckUsingEditorLicense()
		{
			bool flag = ClientUtils.IsUsingEditorLicense();
			bool result;
			if (flag)
			{
				result = flag;
			}
			else
			{
				string text = string.Empty;
				// The error wording depends on whether workspace licensing is supported; the user
				// sees the message and false is returned.
				bool flag2 = ClientUtils.SupportsUIFeature("WorkspaceLicensing");
				if (flag2)
				{
					text = "Your current workspace does not support this operation";
				}
				else
				{
					text = "Your current license does not support this operation";
				}
				DXP.Utils.ShowError(text, "");
				result = flag;
			}
			return result;
		}

		public static bool IsTechnologySetSupported(string technologySet)
		{
			return AgileClientLazy.Value.IsTechnologySetSupported(technologySet);
		}

		public static bool SupportsUIFeature(string uiFeature)
		{
			// A missing product info object yields false.
			return DXP.GlobalVars.ProductInfo?.SupportsUIFeature(uiFeature, true) ?? false;
		}
	}
}
