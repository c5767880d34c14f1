using System.Collections.Generic;
using Alnevio.Cloud.Utilities;

namespace Melnotro.BOM
{
    public static class NormalizationUtils
    {
        private static readonly IEnumerable<string> CharsToRemoveFromPartNo = new[] { "-", "/", "%", "_", " " };

        /// <summary>
        /// Return a normalized company name (trims business entity e.g. LLC..etc)
        /// Uses Alnevio.Cloud.Utilities.TrimBusinessEntity to remove any business entity associated with the company name.
        /// </summary>
        public static string NormalizeCompanyName(string manufacturer)
        {
            return TrimBusinessEntity.fn_TrimBusinessEntity(manufacturer);
        }

        /// <summary>
        /// Return a normalized PartNumber, removes common spacers
        /// List of spacers is presented in the CharsToRemoveFromPartNo field
        /// </summary>
		public static string NormalizePartNumber(string partNumber)
		{
			if (string.IsNullOrEmpty(partNumber)) return partNumber;
			
			// Each spacer is removed everywhere in the string; for example "AB-12/3 X" becomes
			// "AB123X". Null and empty input come back unchanged.
			CharsToRemoveFromPartNo.ForEach(s => partNumber = partNumber.Replace(s, ""));
			return partNumber;
		}
    }
}
