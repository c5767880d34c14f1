/*
 * Declares two parameterless notifications for an object that is registered through
 * ILastRevisionsCache.SetCallback.
 */
using System.Runtime.InteropServices;


namespace RT_VcsInterfaces
{
    [ComVisible (true)]
    [Guid("ECCBB0E7-159B-4DED-8316-DCFC6F3EE4ED")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILastRevisionsCacheCallback 
    {
        void UpdateStartedCallback();
        void UpdateFinishedCallback();
    }

}
