using System.Linq;
using Melnotro.BOM.Options;

namespace Melnotro.BOM.Options
{
	/// <summary>
	/// Contains conversion methods for the <see cref="IncludeNotFitted"/> enumeration.
	/// </summary>
	public static class IncludeNotFittedHelper
	{
		/// <summary>
		/// Translates a boolean into either the fitted or all values of the <see cref="IncludeNotFitted"/> enumeration.
		/// </summary>
		/// <param name="value">The value to be translated.</param>
		/// <returns>The corresponding value from <see cref="IncludeNotFitted"/> enumeration.</returns>
		public static IncludeNotFitted FromBool(this bool value) => value ? IncludeNotFitted.All : IncludeNotFitted.Fitted;

		/// <summary>
		/// Translates the <see cref="IncludeNotFitted"/> (excluding DNP) enumeration into a boolean.
		/// </summary>
		/// <param name="value">The value to be translated.</param>
		/// <returns>True if set to All, otherwise false.</returns>
		public static bool ToBool(this IncludeNotFitted value) => value == IncludeNotFitted.All;
	}
}
