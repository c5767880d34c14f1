/*
 * Parses and represents bus labels such as D[0..7], and expands them into signal names like D0…D7.
 * TryParse finds the brackets and the ".." operator, parses both bounds, and records the outcome
 * in BusSignalParseResult together with the indexes and BusKind. Most failed parses keep the whole
 * label as BusPrefix. Count, GetOffset, GetSignalNumber, GetSignalName and the range check use
 * BusKind to pick a direction, so they give meaningful results only for low-first or high-first
 * buses. Equality and hashing compare RawText ignoring case.
 */
using System;
using System.Collections.Generic;

using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Utils;

namespace Melnotro.Sch.Core.Model
{
    /// <summary>
    /// BusSignals represents a group of matching <see cref="Signal"/>s. For example, the signals
    /// DATA0, DATA1, ... DATA7 form a group of signals that can be represented by a single BusSignal - DATA[0..7].
    /// A BusSignal contains the order and the start & end values for the signals it represents.
    /// Bus Pins do make use of BusSignals and can be represented as pin BAR_P[0..5] <--> BAR0_P, BAR1_P, BAR2_P, BAR3_P, BAR4_P and BAR5_P.
    /// BusSignals doesn't make use of RangeType(i.e. whether it is 16-bit, 32-bit or 64-bit).
    /// </summary>
    public sealed class BusSignals : IEquatable<BusSignals>
    {
        public string BusPrefix { get; private set; }

        public int FirstSignalIdx { get; private set; }

        public int LastSignalIdx { get; private set; }

        public Rt_Util.TBusKind BusKind { get; private set; }

        public BusSignalParseResult BusSignalParseResult { get; private set; }

        public string RawText { get; }

        public BusSignals(string busPrefix, int firstValue, int lastValue)
        {
            BusPrefix = busPrefix;
            FirstSignalIdx = firstValue;
            LastSignalIdx = lastValue;

            // A negative bound gives Undefined; otherwise the two bounds decide the direction,
            // e.g. (D, 7, 0) is HighValueFirst.
            if (firstValue < 0 || lastValue < 0)
            {
                BusKind = Rt_Util.TBusKind.eBusKindUndefined;
            }
            else if (firstValue <= lastValue)
            {
                BusKind = Rt_Util.TBusKind.eBusKindLowValueFirst;
            }
            else if (firstValue > lastValue)
            {
                BusKind = Rt_Util.TBusKind.eBusKindHighValueFirst;
            }
            else
            {
                BusKind = Rt_Util.TBusKind.eBusKindGeneric;
            }

            // RawText is rebuilt from the parts, e.g. ("D", 7, 0) gives "D[7..0]". TryParse keeps
            // the caller's label text instead.
            RawText = $"{busPrefix}[{firstValue}..{lastValue}]";
        }

        private BusSignals(string nonBusLabel)
        {
            BusPrefix = nonBusLabel;
            FirstSignalIdx = -1;
            LastSignalIdx = -1;
            BusKind = Rt_Util.TBusKind.eBusKindUndefined;
            BusSignalParseResult = BusSignalParseResult.eFailureNotABusSignal;
            RawText = nonBusLabel;
        }

        /// <summary>
        /// Shared result for null or empty input: empty prefix, both indexes -1, NotABusSignal.
        /// </summary>
        public static readonly BusSignals Empty = new BusSignals(string.Empty);

        public static BusSignalParseResult TryParse(string name, out BusSignals busSignals)
        {
            if (string.IsNullOrEmpty(name))
            {
                busSignals = Empty;
                return BusSignalParseResult.eFailureNotABusSignal;
            }

            var leftBracketPos = name.IndexOf('[');
            // The ']' search starts just after '['. When there is no '[', it starts at 0. So
            // "A]B[" has left=3, no ']' after it, and reports RightBracketMissing.
            var rightBracketPos = name.IndexOf(']', leftBracketPos + 1);
            if (leftBracketPos == -1 || rightBracketPos == -1)
            {
                BusSignalParseResult result;
                if (leftBracketPos == -1 && rightBracketPos == -1)
                {
                    result = BusSignalParseResult.eFailureNotABusSignal;
                }
                else if (leftBracketPos == -1)
                {
                    result = BusSignalParseResult.eFailureLeftBracketMissing;
                }
                else
                {
                    result = BusSignalParseResult.eFailureRightBracketMissing;
                }

                busSignals = new BusSignals(name) { BusSignalParseResult = result };
                return result;
            }

            // The ".." must come after '[' and before ']'. "A[0]..5" therefore reports
            // RangeOperatorMissing.
            var rangeOperatorPos = name.IndexOf("..", leftBracketPos + 1, StringComparison.Ordinal);
            if (rangeOperatorPos == -1 || rangeOperatorPos > rightBracketPos)
            {
                busSignals = new BusSignals(name) { BusSignalParseResult = BusSignalParseResult.eFailureRangeOperatorMissing };
                return BusSignalParseResult.eFailureRangeOperatorMissing;
            }

            var nameSpan = name.AsSpan();
            // Bounds are trimmed, so "D[ 0 .. 7 ]" reads as 0 and 7.
            var leftBounds = nameSpan.Slice(leftBracketPos + 1, rangeOperatorPos - leftBracketPos - 1).Trim();
            var rightBounds = nameSpan.Slice(rangeOperatorPos + 2, rightBracketPos - rangeOperatorPos - 2).Trim();

            // Prefix is the text before '['. It is replaced by the full label further down if a
            // bound fails.
            busSignals = new BusSignals(name) { BusPrefix = nameSpan.Slice(0, leftBracketPos).ToStringFromPool() };

            var parseResult = BusSignalParseResult.eSuccess;
            // The right bound is checked first. A left-bound failure then overwrites parseResult,
            // so left errors win: "D[..-1]" reports EmptyLeftRangeString.
            if (int.TryParse(rightBounds.ToString(), out var lastIdx))
            {
                if (lastIdx < 0)
                {
                    parseResult = BusSignalParseResult.eFailureNegativeRightRange;
                    lastIdx = -1;
                }
            }
            else
            {
                if (rightBounds.IsEmpty)
                {
                    parseResult = BusSignalParseResult.eFailureEmptyRightRangeString;
                }
                lastIdx = -1;
            }

            if (int.TryParse(leftBounds.ToString(), out var firstIdx))
            {
                if (firstIdx < 0)
                {
                    parseResult = BusSignalParseResult.eFailureNegativeLeftRange;
                    firstIdx = -1;
                }
            }
            else
            {
                // A non-empty, non-numeric bound leaves parseResult unchanged and only sets the
                // index to -1. "A[x..3]" therefore succeeds with firstIdx -1.
                if (leftBounds.IsEmpty)
                {
                    parseResult = BusSignalParseResult.eFailureEmptyLeftRangeString;
                }
                firstIdx = -1;
            }

            // Success with a -1 index, as in "A[x..3]", gives Generic. Two non-negative bounds
            // give a direction instead.
            var busKind = parseResult == BusSignalParseResult.eSuccess ? Rt_Util.TBusKind.eBusKindGeneric : Rt_Util.TBusKind.eBusKindUndefined;
            if (firstIdx >= 0 && lastIdx >= 0)
            {
                busKind = firstIdx <= lastIdx ? Rt_Util.TBusKind.eBusKindLowValueFirst : Rt_Util.TBusKind.eBusKindHighValueFirst;
            }

            busSignals.FirstSignalIdx = firstIdx;
            busSignals.LastSignalIdx = lastIdx;
            busSignals.BusKind = busKind;

            // On failure the prefix reverts to the whole label, matching the private constructor's
            // shape.
            if (parseResult != BusSignalParseResult.eSuccess)
            {
                busSignals.BusPrefix = name;
                busSignals.BusSignalParseResult = parseResult;
                return parseResult;
            }

            // Text after ']' still parses but is flagged: "D[0..7]_N" gives prefix "D", indexes 0
            // and 7, and SuccessRightBracketIsNotLastChar.
            if (rightBracketPos != name.Length - 1)
            {
                busSignals.BusSignalParseResult = BusSignalParseResult.eSuccessRightBracketIsNotLastChar;
                return BusSignalParseResult.eSuccessRightBracketIsNotLastChar;
            }

            busSignals.BusSignalParseResult = BusSignalParseResult.eSuccess;
            return BusSignalParseResult.eSuccess;
        }

        /// <summary>
        /// The parse result is discarded. Callers inspect BusSignalParseResult or IsBusSignalsLabel
        /// on the returned object.
        /// </summary>
        public static BusSignals Create(string busLabel)
        {
            TryParse(busLabel, out var ret);
            return ret;
        }

        public static BusSignals CreateFromNonBusLabel(string nonBusLabel)
        {
            return new BusSignals(nonBusLabel);
        }

        public IEnumerable<string> GetSignals()
        {
            // Without two usable indexes, the label itself is the only signal.
            if (FirstSignalIdx == -1 || LastSignalIdx == -1)
            {
                yield return BusPrefix;
                yield break;
            }

            // The loop steps toward LastSignalIdx inclusive, so D[3..1] yields D3, D2, D1. With
            // equal bounds inc is -1 and last is one below the bound, so exactly one name is
            // yielded.
            var inc = (FirstSignalIdx < LastSignalIdx) ? 1 : -1;
            var last = LastSignalIdx + inc;
            for (var i = FirstSignalIdx; i != last; i += inc)
            {
                yield return BusPrefix + i;
            }
        }

        public int Count()
        {
            // Only directional buses have a size. D[7..0] counts |0-7|+1 = 8.
            if (BusKind == Rt_Util.TBusKind.eBusKindUndefined || BusKind == Rt_Util.TBusKind.eBusKindGeneric)
            {
                return 0;
            }

            return Math.Abs(LastSignalIdx - FirstSignalIdx) + 1;
        }

        /// <summary>
        /// Generic labels count as bus labels too. "A[x..3]" returns true here while Count is 0.
        /// </summary>
        public bool IsBusSignalsLabel()
        {
            return BusKind != Rt_Util.TBusKind.eBusKindUndefined;
        }

        /// <summary>
        /// Retrieves an <see cref="IEnumerable{T}"/> composed of numeric values parsed by the signal number.
        /// </summary>
        /// <returns>The numeric values, otherwise an empty <see cref="IEnumerable{T}"/>.</returns>
        public IEnumerable<int> GetSignalValues()
        {
            // This check runs at call time because the method itself is not an iterator; only the
            // enumeration is deferred.
            if (FirstSignalIdx == -1 || LastSignalIdx == -1)
            {
                return Array.Empty<int>();
            }

            return EnumerateSignalValues();
        }

        private IEnumerable<int> EnumerateSignalValues()
        {
            var inc = (FirstSignalIdx < LastSignalIdx) ? 1 : -1;
            var last = LastSignalIdx + inc;

            for (var i = FirstSignalIdx; i != last; i += inc)
            {
                yield return i;
            }
        }

        private bool IsAscending()
        {
            return BusKind == Rt_Util.TBusKind.eBusKindLowValueFirst;
        }

        /// <summary>
        /// Maps a position to a signal number: in D[7..0], position 2 gives 7-2 = 5. Positions from
        /// Count upward give null.
        /// </summary>
        public int? GetSignalNumber(int absoluteSignalIndex)
        {
            if (absoluteSignalIndex >= Count())
            {
                return null;
            }

            var inc = IsAscending() ? absoluteSignalIndex : -absoluteSignalIndex;
            return FirstSignalIdx + inc;
        }

        /// <summary>
        /// Inverse of GetSignalNumber: in D[7..0], number 5 gives 7-5 = 2. The caller must have
        /// checked the range.
        /// </summary>
        private int GetSignalIdx(int signalNumber)
        {
            if (IsAscending())
            {
                return signalNumber - FirstSignalIdx;
            }

            return FirstSignalIdx - signalNumber;
        }

        public string GetSignalName(int absoluteSignalIndex)
        {
            // In D[7..0], position 2 gives "D5". Positions at or beyond Count give an empty
            // string.
            var inc = IsAscending() ? absoluteSignalIndex : -absoluteSignalIndex;

            if (absoluteSignalIndex >= Count())
            {
                return string.Empty;
            }

            return BusPrefix + (FirstSignalIdx + inc);
        }

        public int GetOffset()
        {
            // Returns the lowest signal number: D[7..0] gives 0, taken from LastSignalIdx, and
            // D[2..5] gives 2.
            if (BusKind == Rt_Util.TBusKind.eBusKindUndefined || BusKind == Rt_Util.TBusKind.eBusKindGeneric)
            {
                return 0;
            }

            if (!IsAscending())
            {
                return LastSignalIdx;
            }
            return FirstSignalIdx;
        }

        // This method assumes BusSignals first and last signal indexes are properly initialized.
        // It means that initialization via Create() or TryParse methods must succeed.
        private bool IsSignalNumberInRange(int signalNumber)
        {
            // Bounds are inclusive and ordered by direction, so D[7..0] accepts 0 through 7.
            if (IsAscending())
            {
                return FirstSignalIdx <= signalNumber && signalNumber <= LastSignalIdx;
            }

            return LastSignalIdx <= signalNumber && signalNumber <= FirstSignalIdx;
        }

        public int GetSignalIdx(string signalName)
        {
            // The prefix match ignores case, so for D[0..7] the name "d5" reaches parsing and maps
            // to position 5.
            if (!signalName.StartsWith(BusPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return -1;
            }

            var nameSuffix = signalName.AsSpan().Slice(BusPrefix.Length);
            if (!int.TryParse(nameSuffix.ToString(), out var signalNumber))
            {
                return -1;
            }

            // Signals containing leading zeros (i.e D01) are not valid BusSignals, but a direct signal.
            if (!signalName.Equals(BusPrefix + signalNumber, StringComparison.OrdinalIgnoreCase))
            {
                return -1;
            }

            if (!IsSignalNumberInRange(signalNumber))
            {
                return -1;
            }

            return GetSignalIdx(signalNumber);
        }

        public bool IsIndexInRange(int signalIndex)
        {
            // Valid positions run from 0 to Count-1. Undefined or Generic buses have none.
            return 0 <= signalIndex && signalIndex < Count();
        }

        /// <summary>
        /// Checks run in order: empty prefix, prefix mismatch, empty index, non-integer index,
        /// range. This code has no leading-zero round-trip, so a suffix "05" is read as 5 and can
        /// pass.
        /// </summary>
        public BusSignalsContentCheckResult CheckIfContains(string signalName)
        {
            (string prefix, string suffix) = ConnectionUtils.GetDesignatorPrefixAndIndex(signalName);
            if (string.IsNullOrEmpty(prefix))
            {
                return BusSignalsContentCheckResult.eEmptyPrefix;
            }
            if (!BusPrefix.Equals(prefix, StringComparison.OrdinalIgnoreCase))
            {
                return BusSignalsContentCheckResult.eBusPrefixDoesNotMatch;
            }

            if (string.IsNullOrEmpty(suffix))
            {
                return BusSignalsContentCheckResult.eEmptyIndex;
            }

            if (!int.TryParse(suffix, out var idx))
            {
                return BusSignalsContentCheckResult.eInvalidIndexFormat;
            }

            if (!IsSignalNumberInRange(idx))
            {
                return BusSignalsContentCheckResult.eIndexOutOfRange;
            }

            return BusSignalsContentCheckResult.eIsBusSignal;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BusSignals);
        }

        public bool Equals(BusSignals other)
        {
            // Comparison uses RawText. A parsed "D[ 0..7 ]" differs from "D[0..7]", while case
            // differences are ignored.
            return other != null &&
                   RawText.Equals(other.RawText, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Uses the same ignore-case comparer as Equals, so equal objects hash alike.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(RawText);
        }
    }
}
