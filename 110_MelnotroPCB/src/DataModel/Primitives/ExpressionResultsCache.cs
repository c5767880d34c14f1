/*
 * Caches boolean expression results by integer index, guarded by a reader-writer lock and tied to
 * a global generation counter. SetValue and GetValue compare the stored generation with the
 * current global one. On a mismatch, reads report a miss, and the next write discards every stored
 * bit before recording its value. Two bit sets run in parallel: one marks which indices hold a
 * result, and the other holds the result itself.
 */
using System;
using System.Threading;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Primitives
{
    /// <summary>
    /// A shared expression result cache
    /// </summary>
    public class ExpressionResultsCache : Common.Disposable
    {
        /// <summary>
        /// Read fresh from the global variables on every access, so a change there invalidates the
        /// cache without any call on this object.
        /// </summary>
        private static Int32 GvExpressionResultsGeneration
        {
            get
            {
                return EntryPoint.Instance.GetGlobalVariables().GetExpressionResultsGeneration();
            }
        }

        private Common.TBits FResultValid; // boolean
        private Common.TBits FExpressionResult; // boolean
        private System.Int64 FGeneration;

        public ExpressionResultsCache()
        {
            FResultValid = new Common.TBits(0);
            FExpressionResult = new Common.TBits(0);
        }

        protected override void Dispose(bool disposing)
        {
            FResultValid = null;
            FExpressionResult = null;
            FMREW?.Dispose();
            FMREW = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// A default ReaderWriterLockSlim is non-recursive. A thread holding BeginWrite or
        /// BeginRead must not then call SetValue, GetValue or Clear, and each End call must come
        /// from the thread that made the matching Begin call.
        /// </summary>
        private ReaderWriterLockSlim FMREW = new ReaderWriterLockSlim();
        public void BeginRead()
        {
            FMREW.EnterReadLock();
        }

        public void EndRead()
        {
            FMREW.ExitReadLock();
        }

        public void BeginWrite()
        {
            FMREW.EnterWriteLock();
        }

        public void EndWrite()
        {
            FMREW.ExitWriteLock();
        }

        public void SetValue(Int32 expressionIndex, Boolean expressionResult)
        {
            BeginWrite();
            try
            {
                // Example: results were stored at generation 7 and the global value is now 8. Both
                // bit sets are truncated to zero before the new bit is written, and the stamp
                // becomes 8.
                if (FGeneration != GvExpressionResultsGeneration)
                {
                    FResultValid.Length = 0;
                    FExpressionResult.Length = 0;
                }
                FResultValid[expressionIndex] = true;
                FExpressionResult[expressionIndex] = expressionResult;
                FGeneration = GvExpressionResultsGeneration;
            }
            finally
            {
                EndWrite();
            }
        }

        public Boolean GetValue(Int32 expressionIndex, out Boolean expressionResult)
        {
            expressionResult = false;
            Boolean lResult;
            BeginRead();
            try
            {
                if (FGeneration != GvExpressionResultsGeneration)
                    return false;
                // The length check turns an index past anything written so far into a miss rather
                // than a read out of range.
                lResult = expressionIndex < FResultValid.Length && FResultValid[expressionIndex];
                if (lResult)
                    expressionResult = FExpressionResult[expressionIndex];
            }
            finally
            {
                EndRead();
            }
            return lResult;
        }

        public void Clear()
        {
            BeginWrite();
            try
            {
                // FGeneration is left as it is, so only the stored bits are dropped.
                FResultValid.Length = 0;
                FExpressionResult.Length = 0;
            }
            finally
            {
                EndWrite();
            }
        }

        /// <summary>
        /// Reads without taking the lock and ignores the generation, so bits from an older
        /// generation still count as content.
        /// </summary>
        public Boolean IsEmpty()
        {
            return FResultValid.Count == 0;
        }
    }
}
