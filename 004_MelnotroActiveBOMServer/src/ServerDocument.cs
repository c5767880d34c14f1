/*
 * Base class for Active BOM server documents that runs a closing hook once per close and keeps its
 * own modified date. SetBeingClosed counts close notifications so that OnClosing runs once, and
 * the modified-date overrides skip their updates while the client is doing a recovery save.
 */
using System;
using System.Threading;
using RT_ClientServerInterface;

namespace Melnotro.ActiveBOM.Server
{
    public abstract class ServerDocument : global::DXP.ServerDocument
    {
        private int beingClosedCalledTimes;
        /// <summary>
        /// Held as an OLE Automation date and returned by GetDocumentModifiedDate.
        /// </summary>
        private double docModifiedDate;

        protected ServerDocument(IServerModule argServerModule, string argKind, string argFileName)
            : base(argServerModule, argKind, argFileName) { }

        public override void SetBeingClosed(bool argValue)
        {
            base.SetBeingClosed(argValue);

            if (argValue)
            {
                // Interlocked ensures that only the first true call after a reset sees 1, so
                // repeated or concurrent calls run OnClosing once; a false call resets the count,
                // so a later close runs it again.
                if (Interlocked.Increment(ref beingClosedCalledTimes) == 1)
                    OnClosing();
            }
            else
            {
                Volatile.Write(ref beingClosedCalledTimes, 0);
            }
        }

        public override double GetDocumentModifiedDate()
        {
            return docModifiedDate;
        }

        protected bool NonActualFileSavePerforming =>
            (GetServerModule() as global::DXP.ServerModule)?.Client?.InRecoverySave() == true;

        public void NotifyModified()
        {
            // This call will lead to updating of docModifiedDate.
            // As client application is informed by ModifiedDateChanged event.
            if (!GetModified())
                SetModified(true);
            else
                docModifiedDate = DateTime.Now.ToOADate();
        }

        public override void SetModified(bool argValue)
        {
            base.SetModified(argValue);
            
            if (argValue && !NonActualFileSavePerforming)
            {
                docModifiedDate = DateTime.Now.ToOADate();
            }
        }

        public override void UpdateModifiedDate()
        {
            if (NonActualFileSavePerforming)
                return;
            
            base.UpdateModifiedDate();
        }

        // Used to initiate any actions before document close e.g. save server workers properties
        protected virtual void OnClosing()
        {
        }
    }
}
