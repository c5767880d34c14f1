/*
 * Builds differential pairs out of individual signals. Each signal that carries a DifferentialPair
 * object is keyed by its name without the suffix, together with the suffix pair that matched it.
 * Two signals whose names differ only in the positive and negative suffix of one pair therefore
 * land in the same DifferentialPairInfo. Calling AnalyzeDifferentialPairs after every signal has
 * been assigned drops pairs under non-default suffixes that lack either side.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.ProjectUtils;

namespace Melnotro.Sch.Compilation.Model
{
    public class DifferentialPairInfosCollector
    {
        private readonly DifferentialPairNameResolver differentialPairNameResolver;

        private readonly Dictionary<DifferentialPairKey, DifferentialPairInfo> differentialPairInfos =
            new Dictionary<DifferentialPairKey, DifferentialPairInfo>();

        public DifferentialPairInfosCollector(DifferentialPairNameResolver differentialPairNameResolver)
        {
            this.differentialPairNameResolver = differentialPairNameResolver;
        }

        /// <summary>
        /// Returns a live view of the dictionary values, so later assignments or removals show up
        /// in it.
        /// </summary>
        public Dictionary<DifferentialPairKey, DifferentialPairInfo>.ValueCollection GetDifferentialPairInfos()
        {
            return differentialPairInfos.Values;
        }

        public void AssignToDifferentialPairInfo(SignalInfo signal)
        {
            // Signals without a DifferentialPair object are skipped entirely and never appear in
            // any pair.
            var diffPairObjectInfo = signal.Objects.Find<DifferentialPair>();
            if (diffPairObjectInfo != null)
            {
                string fullName;
                TDiffPairNetType type;

                string fullNameDiffPairSuffix = signal.FullNameInfo.DiffPairSuffix;
                // With a suffix, the key name has the suffix stripped and the type comes from the
                // suffix. Without one, the full name is used as is and the type stays unknown.
                if (!fullNameDiffPairSuffix.Equals(""))
                {
                    string diffPairSuffix = signal.FullNameInfo.DiffPairSuffix;
                    fullName = signal.FullNameInfo.DefineFullName(annotations: null, withDiffPairSuffix: false);
                    type = differentialPairNameResolver.DefineSignalType(diffPairSuffix);
                }
                else
                {
                    // Single Signal
                    fullName = signal.FullNameInfo.FullName;
                    type = TDiffPairNetType.eNTUnknown;
                }

                // Falls back to the default suffix pair when no custom pair is compatible with
                // this suffix, so every key has a suffix pair.
                var diffPairSuffixes = differentialPairNameResolver.FindCompatibleCustomSuffixPair(fullNameDiffPairSuffix)
                                       ?? differentialPairNameResolver.DefaultDiffPairSuffix;
                var differentialPairKey = new DifferentialPairKey(fullName, diffPairSuffixes);
                if (!differentialPairInfos.TryGetValue(differentialPairKey, out var diffPairInfo))
                {
                    // Creates the pair on first sight of its key, using the stripped name as its
                    // Name.
                    differentialPairInfos.Add(differentialPairKey, diffPairInfo = new DifferentialPairInfo(fullName));
                }

                diffPairInfo.AddSignal(new DifferentialPairInfoSignal(signal, type, diffPairObjectInfo));
            }
        }

        public void AnalyzeDifferentialPairs()
        {
            // Keys are collected first because removing entries from a Dictionary while
            // enumerating it throws.
            var wrongDiffPairInfoCollection = new List<DifferentialPairKey>();
            foreach (var diffPairInfoWithKey in differentialPairInfos)
            {
                var diffPairInfo = diffPairInfoWithKey.Value;

                // Pairs under the default suffix are kept even when one side is missing. Only
                // pairs under custom suffixes must have both sides.
                if (!diffPairInfoWithKey.Key.DiffPairSuffix.Equals(differentialPairNameResolver.DefaultDiffPairSuffix))
                {
                    var diffPairP = diffPairInfo.PositiveSignal;
                    var diffPairN = diffPairInfo.NegativeSignal;
                    if (diffPairP == null || diffPairN == null)
                    {
                        wrongDiffPairInfoCollection.Add(diffPairInfoWithKey.Key);
                    }
                }
            }

            foreach (var wrongDiffPairInfo in wrongDiffPairInfoCollection)
            {
                differentialPairInfos.Remove(wrongDiffPairInfo);
            }
        }
    }
}
