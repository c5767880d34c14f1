/*
 * Turns a '|'-separated list of source net names into XNets, with each XNet built by a subclass's
 * TryGenerate. Two comma-separated prefix lists are read from the project properties and passed
 * along. A name already covered by an earlier XNet is skipped, and a static helper splits
 * designators into a prefix and a trailing numeric index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes;
using ConstraintsManager.Contracts.DataModels.XNets;
using RT_Workspace;

namespace ConstraintsManager.Module.Services
{
    public abstract class BaseXNetsGenerator
    {
        protected static readonly AlphaNumericComparator AlphaNumericComparator = new AlphaNumericComparator(StringComparison.CurrentCulture, false);
        private List<IConstraintXNetData> xNets;

        protected abstract IProjectProperties GetProjectProperties();

        public IEnumerable<IConstraintXNetData> Generate(string srcNetsNamesStr)
        {
            xNets = [];

            var projProps = GetProjectProperties();

            var xNetsDiscretesPrefixesStr = projProps.DM_XNetsDiscretesPrefixes();
            // A null property gives an empty list. Empty entries are dropped before Trim, so a
            // blank entry such as " " still leaves an empty string.
            var xNetsDiscretesPrefixes = xNetsDiscretesPrefixesStr?.Split([','], StringSplitOptions.RemoveEmptyEntries).Select(xNetsDiscretePrefix => xNetsDiscretePrefix.Trim()).ToList() ?? [];

            var xNetsSourceDestinationPrefixesStr = projProps.DM_XNetsSourceDestinationPrefixes();
            var xNetsSourceDestinationPrefixes = xNetsSourceDestinationPrefixesStr?.Split([','], StringSplitOptions.RemoveEmptyEntries).Select(xNetsSourceDestinationPrefix => xNetsSourceDestinationPrefix.Trim()).ToList() ?? [];

            var processedNetNamesSet = new List<string>();

            // Empty segments, as in "a||b", are not filtered here and reach TryGenerate.
            var srcNetNames = srcNetsNamesStr.Split('|');

            for (var srcNetIndex = 0; srcNetIndex < srcNetNames.Length; srcNetIndex++)
            {
                var srcNetName = srcNetNames[srcNetIndex];

                // Names are matched, ignoring case, against every net name of the XNets found so
                // far, so a source net already belonging to an earlier XNet does not produce a
                // second one.
                if (processedNetNamesSet.Contains(srcNetName, StringComparer.OrdinalIgnoreCase) || !TryGenerate(srcNetName, xNetsDiscretesPrefixes, xNetsSourceDestinationPrefixes, out var foundXNet))
                {
                    continue;
                }

                xNets.Add(foundXNet);
                processedNetNamesSet.AddRange(foundXNet.NetsNames);
            }

            return xNets;
        }

        protected abstract bool TryGenerate(string srcNetName, IReadOnlyList<string> xNetsSourceDestinationPrefixes, IReadOnlyList<string> xNetsDiscretesPrefixes, out IConstraintXNetData xNet);

        protected static string[] GetDesignatorPrefixAndIndex(string designator, int suffixLength = 0)
        {
            if (string.IsNullOrEmpty(designator))
            {
                return [string.Empty, string.Empty];
            }

            // Digits are scanned backwards from just before the last suffixLength characters.
            // Example: "C10A" with suffixLength 1 starts at 3, steps back over '0' and '1' to 1,
            // and returns ["C", "10"], dropping "A". "ABC" with no digits gives ["ABC", ""].
            var startOfIndex = designator.Length - suffixLength;

            while (startOfIndex > 0 && char.IsDigit(designator[startOfIndex - 1]))
            {
                startOfIndex--;
            }

            return [designator[..startOfIndex], designator[startOfIndex..^suffixLength]];
        }
    }
}
