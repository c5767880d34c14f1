/*
 * Holds the suppression that NoErc markers give to one or more schematic objects, and answers
 * whether a given violation is hidden. Create folds a set of NoErc objects into one of two
 * results: a suppress-all state, or two deduplicated lists of error kinds and ordered
 * connection-code pairs. And intersects two infos and Or unites them, so callers can combine the
 * markers of several objects; ShouldBeSuppressed is then asked once per violation. No member here
 * changes an instance after it is built, and the shared Empty and Full instances stand for no
 * markers and total suppression.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Validation;

namespace Melnotro.Sch.Validation.CheckEngine;

public class NoErcsCollectiveInfo
{
    /// <summary>
    /// True only for instances built by the parameterless constructor, such as Empty. It marks an
    /// object with no NoErc at all, which And and Or treat differently from an instance whose lists
    /// happen to be empty.
    /// </summary>
    private readonly bool isFreeFromNoErcs;
    private readonly bool shouldSuppressAll;
    private readonly List<TErrorKind> errorKindsToSuppress;
    /// <summary>
    /// Each pair is stored with the smaller code first, so A_B and B_A give one entry; any lookup
    /// must order its codes the same way.
    /// </summary>
    private readonly List<(TConnectionCode Code1, TConnectionCode Code2)> connectionPairsToSuppress;

    public static NoErcsCollectiveInfo Empty { get; } = new();
    public static NoErcsCollectiveInfo Full { get; } = new(
        shouldSuppressAll: true,
        errorKindsToSuppress: [],
        connectionPairsToSuppress: []);

    private NoErcsCollectiveInfo()
    {
        isFreeFromNoErcs = true;
        errorKindsToSuppress = [];
        connectionPairsToSuppress = [];
    }

    private NoErcsCollectiveInfo(bool shouldSuppressAll, List<TErrorKind> errorKindsToSuppress, List<(TConnectionCode Code1, TConnectionCode Code2)> connectionPairsToSuppress)
    {
        this.shouldSuppressAll = shouldSuppressAll;
        this.errorKindsToSuppress = errorKindsToSuppress;
        this.connectionPairsToSuppress = connectionPairsToSuppress;
    }

    public static NoErcsCollectiveInfo Create(IEnumerable<NoErc> noErcs)
    {
        var shouldSuppressAll = false;
        // The lists stay null until the first NoErc is read, so an empty input returns Empty
        // rather than an instance with empty lists.
        List<TErrorKind>? errorKindsToSuppress = null;
        List<(TConnectionCode Code1, TConnectionCode Code2)>? connectionPairsToSuppress = null;
        foreach (var noErc in noErcs)
        {
            errorKindsToSuppress ??= [];
            connectionPairsToSuppress ??= [];

            if (noErc.GetSuppressAll())
            {
                // Can stop immediately
                shouldSuppressAll = true;
                // Entries gathered from earlier markers are dropped because suppress-all covers
                // them, and markers after this one are never read.
                errorKindsToSuppress.Clear();
                connectionPairsToSuppress.Clear();
                break;
            }

            foreach (var errorKind in noErc.GetErrorKindSetToSuppress())
            {
                if (!errorKindsToSuppress.Contains(errorKind))
                {
                    errorKindsToSuppress.Add(errorKind);
                }
            }

            // The pair text is a comma-separated list of entries joined by an underscore. An entry
            // that does not split into exactly two parts, or has a part that is not a known
            // connection code, is skipped; for "X_Y,Z" only X_Y can count.
            var connectionsToSuppress = noErc.GetConnectionPairsToSuppress().Split(',');
            foreach (var connectionToSuppress in connectionsToSuppress)
            {
                var values = connectionToSuppress.Split('_');
                if (values.Length != 2 || !values[0].TryGetConnectionCode(out var firstCode) || !values[1].TryGetConnectionCode(out var secondCode))
                {
                    continue;
                }

                var connectionPair = firstCode <= secondCode ? (firstCode, secondCode) : (secondCode, firstCode);
                if (!connectionPairsToSuppress.Contains(connectionPair))
                {
                    connectionPairsToSuppress.Add(connectionPair);
                }
            }
        }

        return errorKindsToSuppress is not null
            ? new(shouldSuppressAll, errorKindsToSuppress, connectionPairsToSuppress)
            : Empty;
    }

    /// <summary>
    /// Intersection: a violation stays hidden only if both sides hide it. Either side without
    /// markers makes the result Empty, and if one side suppresses all, the other side alone
    /// decides. Example: kinds {K1,K2} and {K2,K3} give {K2}, kept in the second list's order.
    /// </summary>
    public static NoErcsCollectiveInfo And(NoErcsCollectiveInfo noErcsCollectiveInfo1, NoErcsCollectiveInfo noErcsCollectiveInfo2)
    {
        if (noErcsCollectiveInfo1.isFreeFromNoErcs || noErcsCollectiveInfo2.isFreeFromNoErcs)
        {
            // Nothing needs to be suppressed.
            return Empty;
        }
        if (noErcsCollectiveInfo1.shouldSuppressAll && noErcsCollectiveInfo2.shouldSuppressAll)
        {
            // Need to suppress absolutely all
            return Full;
        }
        if (noErcsCollectiveInfo1.shouldSuppressAll)
        {
            return noErcsCollectiveInfo2;
        }
        if (noErcsCollectiveInfo2.shouldSuppressAll)
        {
            return noErcsCollectiveInfo1;
        }

        var errorKindsToSuppress = new List<TErrorKind>();
        foreach (var errorKind in noErcsCollectiveInfo2.errorKindsToSuppress)
        {
            if (noErcsCollectiveInfo1.errorKindsToSuppress.Contains(errorKind))
            {
                errorKindsToSuppress.Add(errorKind);
            }
        }

        var connectionPairsToSuppress = new List<(TConnectionCode Code1, TConnectionCode Code2)>();
        foreach (var connectionPair in noErcsCollectiveInfo2.connectionPairsToSuppress)
        {
            if (noErcsCollectiveInfo1.connectionPairsToSuppress.Contains(connectionPair))
            {
                connectionPairsToSuppress.Add(connectionPair);
            }
        }

        return new(shouldSuppressAll: false, errorKindsToSuppress, connectionPairsToSuppress);
    }

    /// <summary>
    /// Union: a violation is hidden if either side hides it. Only two marker-free sides give Empty,
    /// and any suppress-all side gives Full; with one marker-free side, the loops copy the other
    /// side's lists into a new instance.
    /// </summary>
    public static NoErcsCollectiveInfo Or(NoErcsCollectiveInfo noErcsCollectiveInfo1, NoErcsCollectiveInfo noErcsCollectiveInfo2)
    {
        if (noErcsCollectiveInfo1.isFreeFromNoErcs && noErcsCollectiveInfo2.isFreeFromNoErcs)
        {
            // We need to suppress nothing, default to empty.
            return Empty;
        }

        if (noErcsCollectiveInfo1.shouldSuppressAll || noErcsCollectiveInfo2.shouldSuppressAll)
        {
            // We need to suppress everything, default to full.
            return Full;
        }

        var errorKindsToSuppress = new List<TErrorKind>(noErcsCollectiveInfo1.errorKindsToSuppress);
        foreach (var errorKind in noErcsCollectiveInfo2.errorKindsToSuppress)
        {
            if (!errorKindsToSuppress.Contains(errorKind))
            {
                errorKindsToSuppress.Add(errorKind);
            }
        }

        var connectionPairsToSuppress = new List<(TConnectionCode, TConnectionCode)>(noErcsCollectiveInfo1.connectionPairsToSuppress);
        foreach (var connectionPair in noErcsCollectiveInfo2.connectionPairsToSuppress)
        {
            if (!connectionPairsToSuppress.Contains(connectionPair))
            {
                connectionPairsToSuppress.Add(connectionPair);
            }
        }

        return new(shouldSuppressAll: false, errorKindsToSuppress, connectionPairsToSuppress);
    }

    /// <summary>
    /// Empty answers false and suppress-all answers true before the violation is read.
    /// </summary>
    public bool ShouldBeSuppressed(IViolationBase violation)
    {
        if (isFreeFromNoErcs)
        {
            return false;
        }

        if (shouldSuppressAll)
        {
            return true;
        }

        var errorKind = violation.ErrorKind;
        // Kinds in the connection-matrix set are judged only by their pair of connection codes, so
        // a matching entry in the error-kind list does not hide them.
        if (errorKind.OneOf(Consts.cErrorKindSetUseConnectionMatrix))
        {
            // Stored pairs are ordered smallest first, so the lookup orders Code1 and Code2 the
            // same way.
            return connectionPairsToSuppress.Contains(violation.Code1 <= violation.Code2 ? (violation.Code1, violation.Code2) : (violation.Code2, violation.Code1));
        }

        return errorKindsToSuppress.Contains(errorKind);
    }
}
