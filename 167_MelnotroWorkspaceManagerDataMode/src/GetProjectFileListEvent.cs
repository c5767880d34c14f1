/*
 * Adapts a delegate to IGetProjectFileListEvent. Invoke returns the callback's file-name list, or
 * null when no callback was given.
 */
using RT_VCSFileNames;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class GetProjectFileListEvent : IGetProjectFileListEvent
    {
        public delegate IVcsFileNames GetProjectFileListEventCallback();
        private GetProjectFileListEventCallback fCallback;

        public GetProjectFileListEvent(GetProjectFileListEventCallback aCallback)
        {
            fCallback = aCallback;
        }

        public IVcsFileNames Invoke()
        {
            return fCallback?.Invoke();
        }
    }
}
