/*
 * Holds a signal name taken from a signal harness definition, together with the value read from
 * the source object, the harness entries path and an optional index. At construction it tries to
 * derive bus signals and passes them to the base. The prefix queries depend on that result.
 * CopyWithNewValue rebuilds the name from the same fields, so the bus signals are recomputed from
 * the new value.
 */
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Utils;

namespace Melnotro.Sch.SignalCreator.Model
{
    public sealed class SignalNameFromSignalHarness : SignalName
    {
        /// <remarks>Used to get the first signal name from the member objects when creating signals from signal harness definitions.</remarks>
        public string ValueFromSourceObject { get; }

        public HarnessEntriesPath HarnessEntriesPath { get; }

        /// <remarks>
        /// It'll be null if <see cref="HarnessEntriesAssignment"/> signal naming is used.
        /// </remarks>
        public int? Index { get; }

        /// <summary>
        /// GetSignalsIfPossible runs in the base-constructor call, before any property is set, so
        /// it has to work from the parameters.
        /// </summary>
        public SignalNameFromSignalHarness(
            string value,
            CoreObject sourceObject, Layer2Id sourceConnectionLinkId,
            string valueFromSourceObject,
            HarnessEntriesPath harnessEntriesPath,
            int? index)
            : base(value, sourceObject, sourceConnectionLinkId, false, GetSignalsIfPossible(value, valueFromSourceObject, harnessEntriesPath, index))
        {
            ValueFromSourceObject = valueFromSourceObject;
            HarnessEntriesPath = harnessEntriesPath;
            Index = index;
        }

        public override SignalName CopyWithNewValue(string value)
        {
            return new SignalNameFromSignalHarness(value, SourceObject, SourceConnectionLinkId, ValueFromSourceObject, HarnessEntriesPath, Index);
        }

        /// <summary>
        /// A null Index maps to -1.
        /// </summary>
        public override int GetSubSignalIndex()
        {
            return Index ?? -1;
        }

        /// <summary>
        /// True only when GetSignalsIfPossible returned bus signals at construction.
        /// </summary>
        public override bool HasSignalNamePrefixPart() => Signals is not null;
        public override string GetSignalNamePrefixPart() => Signals is not null ? Signals.BusPrefix : string.Empty;

        /// <summary>
        /// Without an index it returns null. With an index that
        /// ConnectionSignalUtils.IsWideOrBusSignalCreationIndex accepts, it parses value itself.
        /// Otherwise it builds "valueFromSourceObject.&lt;harness entries part&gt;", for example
        /// "H1.&lt;part&gt;" when valueFromSourceObject is "H1". The parsed result is kept only if
        /// IsBusSignalsLabel accepts it; otherwise the method returns null.
        /// </summary>
        private static BusSignals GetSignalsIfPossible(string value, string valueFromSourceObject, HarnessEntriesPath harnessEntriesPath, int? index)
        {
            if (index.HasValue)
            {
                string signalName = ConnectionSignalUtils.IsWideOrBusSignalCreationIndex(index.Value)
                    ? value
                    : $"{valueFromSourceObject}.{ConnectionSignalUtils.GetHarnessEntriesPartOfSignalName(harnessEntriesPath, null, 0)}";

                var signals = BusSignals.Create(signalName);
                if (signals.IsBusSignalsLabel())
                {
                    return signals;
                }
            }

            return null;
        }
    }
}
