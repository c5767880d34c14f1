using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Sequence of one revision-naming level. eRevisionSequence_ASME_Y14_35M is the same value as eRevisionSequence_ASME.
    /// </summary>
    public enum TULB_RevisionSequence : byte
    {
        eRevisionSequence_NumericZero,
        eRevisionSequence_NumericOne,
        eRevisionSequence_AlphaUpper,
        eRevisionSequence_AlphaLower,
        eRevisionSequence_ASME,
        eRevisionSequence_ASME_Y14_35M = eRevisionSequence_ASME,
    }
}
