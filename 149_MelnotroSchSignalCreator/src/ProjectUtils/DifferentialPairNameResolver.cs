/*
 * Splits a signal name at its last underscore and treats the tail as a differential-pair suffix
 * when it matches, ignoring case, either the built-in "_P"/"_N" pair or one of the configured
 * pairs. The constructor copies the configured pairs into a list and fills two case-insensitive
 * sets of positive and negative suffixes. Parsing, polarity lookup and pair lookup all read these.
 * Parsing yields the base net name and the suffix, which DefineSignalType can then map to a
 * positive or negative net.
 */
using System;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.SignalCreator.ProjectUtils;

public class DifferentialPairNameResolver
{
    public DifferentialPairSuffix DefaultDiffPairSuffix { get; } = new("_P", "_N");

    private readonly List<DifferentialPairSuffix> diffPairSuffixes;

    /// <summary>
    /// Built with OrdinalIgnoreCase so that set lookups agree with the case-insensitive comparisons
    /// used against the default pair and in FindCompatibleCustomSuffixPair.
    /// </summary>
    private readonly HashSet<string> positiveSuffixes = new(StringComparer.OrdinalIgnoreCase);
    private readonly HashSet<string> negativeSuffixes = new(StringComparer.OrdinalIgnoreCase);

    public DifferentialPairNameResolver(IReadOnlyList<DifferentialPairSuffix> suffixes)
    {
        diffPairSuffixes = suffixes.ToList();

        positiveSuffixes.EnsureCapacity(suffixes.Count);
        negativeSuffixes.EnsureCapacity(suffixes.Count);

        foreach (var suffixPair in diffPairSuffixes)
        {
            positiveSuffixes.Add(suffixPair.Positive);
            negativeSuffixes.Add(suffixPair.Negative);
        }
    }

    /// <summary>
    /// Only the last underscore is tried, and the suffix keeps it, so a configured suffix can match
    /// only if it starts with '_'. For example, "CLK_p" gives suffix "_p", which matches "_P", so
    /// the net name is "CLK". A name with no underscore, or with an unknown tail, returns false
    /// with Empty.
    /// </summary>
    public bool TryParseSignalNameAsDiffPair(string signalName, out DifferentialPairNameInfo diffPairNameInfo)
    {
        var suffixIndex = signalName.LastIndexOf('_');
        if (suffixIndex > -1)
        {
            var suffix = signalName.SubstringFromPool(suffixIndex);
            if (IsDefaultSuffix(suffix) || IsCustomSuffix(suffix))
            {
                var netName = signalName.SubstringFromPool(0, signalName.Length - suffix.Length);
                diffPairNameInfo = new DifferentialPairNameInfo(netName, suffix);
                return true;
            }
        }

        diffPairNameInfo = DifferentialPairNameInfo.Empty;
        return false;
    }

    /// <summary>
    /// Returns the first configured pair holding the suffix on either side, or null if there is
    /// none. The default "_P"/"_N" pair is not searched.
    /// </summary>
    public DifferentialPairSuffix FindCompatibleCustomSuffixPair(string suffix)
    {
        foreach (var suffixPair in diffPairSuffixes)
            if (suffixPair.Positive.Equals(suffix, StringComparison.OrdinalIgnoreCase) ||
                suffixPair.Negative.Equals(suffix, StringComparison.OrdinalIgnoreCase))
                return suffixPair;

        return null;
    }

    /// <summary>
    /// Configured suffixes are checked before the default pair. So if a configured pair lists "_N"
    /// as its positive side, "_N" resolves as positive. Any other suffix gives eNTUnknown.
    /// </summary>
    public TDiffPairNetType DefineSignalType(string suffix)
    {
        if (positiveSuffixes.Contains(suffix))
            return TDiffPairNetType.eNTPositiveNet;

        if (negativeSuffixes.Contains(suffix))
            return TDiffPairNetType.eNTNegativeNet;

        if (DefaultDiffPairSuffix.Positive.Equals(suffix, StringComparison.OrdinalIgnoreCase))
            return TDiffPairNetType.eNTPositiveNet;

        if (DefaultDiffPairSuffix.Negative.Equals(suffix, StringComparison.OrdinalIgnoreCase))
            return TDiffPairNetType.eNTNegativeNet;

        return TDiffPairNetType.eNTUnknown;
    }

    private bool IsDefaultSuffix(string suffix)
    {
        return
            DefaultDiffPairSuffix.Positive.Equals(suffix, StringComparison.OrdinalIgnoreCase) ||
            DefaultDiffPairSuffix.Negative.Equals(suffix, StringComparison.OrdinalIgnoreCase);
    }

    private bool IsCustomSuffix(string suffix)
    {
        return
            positiveSuffixes.Contains(suffix) ||
            negativeSuffixes.Contains(suffix);
    }
}
