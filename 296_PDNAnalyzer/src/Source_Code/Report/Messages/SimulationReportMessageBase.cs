/*
 * Base for report messages: it supplies an empty caption and body, an HTML form that falls back to
 * ToString, and a dispose pattern in which subclasses release their data by overriding
 * Dispose(bool).
 */
namespace PDNAnalyzer.Source_Code.Report.Messages
{
    using System;

    public class SimulationReportMessageBase : IDisposable
    {
        #region IDisposable interface
        /// <summary>
        /// Set after the first explicit Dispose, so later calls do nothing.
        /// </summary>
        bool disposed = false;

        //================================================================================
        ~SimulationReportMessageBase()
        {
            // From the finalizer, disposing is false, so the overrides in these messages skip
            // their clearing step.
            Dispose(false);
        }

        //========================================================================================
        public void Dispose()
        {
            if (disposed == false)
            {
                // Dispose(true) runs before the flag is set; suppressing finalization keeps the
                // finalizer from calling Dispose(false) afterwards.
                Dispose(true);
                GC.SuppressFinalize(this);
                disposed = true;
            }
        }

        //================================================================================
        public bool IsDisposed
        {
            get
            {
                return disposed;
            }
        }
        #endregion


        //============================================================
        public virtual string GetMsgCaption()
        {
            return "";
        }

        //============================================================
        public virtual string GetMsgBody()
        {
            return "";
        }

        #region IDisposable virt
        //================================================================================
        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion

        //============================================================
        public override string ToString()
        {
            // Unless a subclass overrides it, this yields the type name, as object.ToString does.
            return base.ToString();
        }

        /// <summary>
        /// Use custom HTML tags for inserted text only
        /// </summary>
        public virtual string ToHTMLString()
        {
            // Subclasses override this to return HTML; the default returns the plain ToString text
            // unchanged.
            return ToString();
        }


    }
}
