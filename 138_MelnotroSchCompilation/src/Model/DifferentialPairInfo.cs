/*
 * Groups the signals that share one differential pair name and places each in a positive or a
 * negative slot according to its net type, sending any extras to an ignored list. A signal of
 * unknown type takes whichever slot is empty first. A typed signal can later push out an unknown
 * one, which moves to the other slot if that slot is free and is otherwise ignored.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Model
{
    public class DifferentialPairInfo
    {
        public string Name { get; }

        // If PositiveSignal comes first, we have no way to know yet where it will end up (positive / negative),
        // so we temporarily place a signal in PositiveSignal, then, possibly move it into NegativeSignal.
        public DifferentialPairInfoSignal PositiveSignal { get; private set; }

        public DifferentialPairInfoSignal NegativeSignal { get; private set; }

        private readonly List<DifferentialPairInfoSignal> ignoredSignals = new List<DifferentialPairInfoSignal>();

        public DifferentialPairInfo(string name)
        {
            Name = name;
        }

        public IReadOnlyList<DifferentialPairInfoSignal> GetIgnoredSignals()
        {
            return ignoredSignals;
        }

        /// <summary>
        /// A typed signal takes its own slot if that slot is empty or holds an unknown signal.
        /// Example: unknown U arrives and takes PositiveSignal. Then positive P arrives: the
        /// positive slot holds an unknown signal and the negative slot is empty, so U moves to
        /// NegativeSignal and P takes PositiveSignal. If negative N had come before P, U would go
        /// to the ignored list instead.
        /// </summary>
        public void AddSignal(DifferentialPairInfoSignal signal)
        {
            switch (signal.Type)
            {
                case TDiffPairNetType.eNTPositiveNet:
                    if (PositiveSignal == null || PositiveSignal.Type == TDiffPairNetType.eNTUnknown)
                    {
                        if (PositiveSignal != null)
                        {
                            if (NegativeSignal == null)
                                NegativeSignal = PositiveSignal;
                            else
                                ignoredSignals.Add(PositiveSignal);
                        }

                        PositiveSignal = signal;
                        return;
                    }
                    // The positive slot already holds a typed signal, so this one falls through
                    // and is ignored.
                    break;
                case TDiffPairNetType.eNTNegativeNet:
                    if (NegativeSignal == null || NegativeSignal.Type == TDiffPairNetType.eNTUnknown)
                    {
                        if (NegativeSignal != null)
                        {
                            if (PositiveSignal == null)
                                PositiveSignal = NegativeSignal;
                            else
                                ignoredSignals.Add(NegativeSignal);
                        }

                        NegativeSignal = signal;
                        return;
                    }
                    break;
                case TDiffPairNetType.eNTUnknown:
                    if (PositiveSignal == null)
                    {
                        PositiveSignal = signal;
                        return;
                    }
                    if (NegativeSignal == null)
                    {
                        NegativeSignal = signal;
                        return;
                    }
                    // Both slots are taken, so a further unknown signal is ignored even if the
                    // occupants are themselves unknown.
                    break;
            }

            ignoredSignals.Add(signal);
        }
    }
}
