/*
 * Helpers for path-character validation, parsing enums by name, building product info URLs from
 * client settings, and opening a URL through the shell.
 */
using Melnotro.Dxp.Classes;
using Melnotro.WSM.Dialogs.ManualLinkDialog.Enums;
using DXP;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UriExtensions = Melnotro.Dxp.Classes.UriExtensions;

namespace Melnotro.WSM.Dialogs.LibraryDialog.Helpers
{
	public static class CommonHelper
	{
		/// <summary>
		/// Backslash is removed from the invalid file-name set, so paths with folder separators
		/// still pass the check.
		/// </summary>
		private static readonly IEnumerable<char> IllegalPathChars = Path.GetInvalidFileNameChars().Except("\\");

		public static bool IsInvalidPathChars(this string pathName) => pathName.Any(ch => IllegalPathChars.Contains(ch));

		public static T FromString<T>(string value) => (T)Enum.Parse(typeof(T), value);

		public static string GetProductInfoUrl(string key, string path = "")
		{
			// Returns an empty string when the URLs section has no entry for the key.
			if (GlobalVars.Client.ProductInfo().TryGetValue("URLs", key, out string url))
			{
				Uri result = new Uri(url);
				if (!string.IsNullOrEmpty(path))
				{
					result = result.Append(path);
				}

				// The path is appended before rendering, and the URL comes back escaped. Port is
				// not among the requested components, so it is left out.
				return result.GetComponents(UriComponents.Scheme |
					UriComponents.UserInfo |
					UriComponents.Host |
					UriComponents.Path |
					UriComponents.Query |
					UriComponents.Fragment,
					UriFormat.UriEscaped);
			}

			return string.Empty;
		}

		public static void NavigateUrl(string url)
		{
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
		}
	}
}
