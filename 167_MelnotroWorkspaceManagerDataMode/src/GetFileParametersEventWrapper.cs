/*
 * Adapts a delegate to IGetFileParametersEvent so a callback can report the full and short
 * revision identifiers for a file path.
 */
using System;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class GetFileParametersEventWrapper : IGetFileParametersEvent
    {
        public delegate void GetFileParametersEvent(String aFullFilePath, out string aVCSRevisionID, out string aVCSShortRevisionID);
        private GetFileParametersEvent fCallback;

        public GetFileParametersEventWrapper(GetFileParametersEvent aCallback)
        {
            fCallback = aCallback;
        }

        #region IGetFileParametersEvent Members
        public void Invoke(string argFullFilePath, out string argVCSRevisionID, out string argVCSShortRevisionID)
        {
            // Both out values are set to null first, because C# requires them to be assigned
            // before return. They stay null when no callback was given.
            argVCSRevisionID = null;
            argVCSShortRevisionID = null;

            if (fCallback != null)
                fCallback(argFullFilePath, out argVCSRevisionID, out argVCSShortRevisionID);
            
        }
        #endregion
    }
}
