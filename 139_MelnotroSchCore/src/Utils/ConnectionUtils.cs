using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ErrorCheck;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Utils
{
    /// <summary>
    /// Helpers for connections: blanket membership, designator splitting and bus prefix matching.
    /// </summary>
    public static class ConnectionUtils
    {
        /// <summary>
        /// Returns <c>true</c> if this connection is defined as a part of the blanket, <c>false</c>otherwise.
        /// </summary>
        /// <param name="connection">The connection to check.</param>
        /// <param name="blanket">The blanket to check.</param>
        /// <param name="dataProvider">Function to retrieve the data for a Layer2Id</param>
        /// <returns>True if the connection is a part of the blanket, false otherwise.</returns>
        public static bool IsConnectionPartOfBlanket(this Connection connection, Blanket blanket,
            Func<Layer2Id, CoreObject> dataProvider)
        {
            // Any net label inside the blanket is enough; ids that resolve to something other than
            // a NetLabel are skipped.
            var netLabelsIds = connection.GetNetLabelsIds();
            foreach (Layer2Id ownerId in netLabelsIds)
            {
                if (dataProvider(ownerId) is not NetLabel netLabel)
                    continue;

                if (blanket.IsPointPartOfBlanket(netLabel.Location))
                    return true;
            }

            IReadOnlyList<Junction> junctions = connection.GetJunctions();
            foreach (var junction in junctions)
            {
                // Only junctions that carry a pin count; bare wire junctions inside the blanket do
                // not.
                if(junction.HasPin() && blanket.IsPointPartOfBlanket(junction.Location))
                    return true;
            }

            return false;
        }

        public static string GetDesignatorPrefix(string designator, int suffixLength = 0)
            => GetDesignatorPrefixAndIndex(designator, suffixLength).Item1;

        /// <summary>
        /// Splits a designator into its prefix and trailing digits, ignoring the last suffixLength
        /// characters. Example: "R12a" with suffixLength 1 gives ("R", "12"); the ignored suffix
        /// stays at the end of the index part, so "R12a" gives index "12a". Null or empty gives two
        /// empty strings.
        /// </summary>
        public static (string prefix, string index) GetDesignatorPrefixAndIndex(this string designator, int suffixLength = 0)
        {
            if (string.IsNullOrEmpty(designator))
                return (string.Empty, string.Empty);

            // suffixLength must lie between 0 and the length; a larger value makes index negative
            // and the slice throws.
            int index = designator.Length - suffixLength;
            while (index > 0 && char.IsDigit(designator[index - 1]))
                index--;

            var designatorSpan = designator.AsSpan();
            string name = designatorSpan[..index].ToStringFromPool();
            string number = designatorSpan[index..].ToStringFromPool();

            return (name, number);
        }

        /// <param name="srcBusPrefix"> Prefix of source bus </param>
        /// <param name="dstBusPrefix"> Prefix of destination bus </param>
        /// <returns> True if busses with prefixes are compatible consistently with name-based inference </returns>
        public static bool AreBusPrefixesCompatible(string srcBusPrefix, string dstBusPrefix)
        {
            // Checks that the extra tail of prefixA beyond prefixB's length is all digits.
            // Example: "DATA12" against "DATA" passes, "DATAX" fails.
            static bool CheckPrefixes(string prefixA, string prefixB)
            {
                for (int i = prefixB.Length; i < prefixA.Length; i++)
                {
                    if (!char.IsDigit(prefixA[i]))
                        return false;
                }

                return true;
            }

            // Equal prefixes match, ignoring case. Otherwise the longer one must start with the
            // shorter and differ from it only by trailing digits, in either order.
            if (srcBusPrefix.Equals(dstBusPrefix, StringComparison.OrdinalIgnoreCase))
                return true;

            if (srcBusPrefix.StartsWith(dstBusPrefix, StringComparison.OrdinalIgnoreCase))
                return CheckPrefixes(srcBusPrefix, dstBusPrefix);

            return dstBusPrefix.StartsWith(srcBusPrefix, StringComparison.OrdinalIgnoreCase) 
                   && CheckPrefixes(dstBusPrefix, srcBusPrefix);
        }
    }
}
