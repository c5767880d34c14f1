using System;
using System.Threading;
using Basic;
using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// The host's vault objects as the explorer's plug-ins read them: an interface list by index
    /// (through the host's list adapter), a record's parameter by name, the folder of a GUID in a
    /// folders result, a content types result's first type, and a wait for an asynchronous result.
    /// </summary>
    public static class EdmsExtensions
    {
        public static int GetCount(this rt_basic.IInterfaceList list) => DotNetHelpers.Factory.CreateInterfaceListAdapter(list).GetCount();

        public static object Get(this rt_basic.IInterfaceList list, int index) => DotNetHelpers.Factory.CreateInterfaceListAdapter(list).Get(index);

        public static int Add(this rt_basic.IInterfaceList list, object item) => DotNetHelpers.Factory.CreateInterfaceListAdapter(list).Add(item);

        public static void Insert(this rt_basic.IInterfaceList list, int index, object item) => DotNetHelpers.Factory.CreateInterfaceListAdapter(list).Insert(index, item);

        public static object First(this rt_basic.IInterfaceList list) => DotNetHelpers.Factory.CreateInterfaceListAdapter(list).First();

        /// <summary>The value of the record's parameter of that name (names compared ignoring case), or null.</summary>
        public static string GetParameterByName(this IEDM_ParameterizedRecord record, string name)
        {
            for (int i = 0, count = record.GetParameterCount(); i < count; i++)
            {
                var parameter = record.GetParameter(i);
                if (string.Equals(parameter?.GetParameterName(), name, StringComparison.OrdinalIgnoreCase))
                    return parameter.GetParameterValue();
            }
            return null;
        }

        public static IULB_Folder GetFolderByGUID(this IULB_FoldersResult result, string guid)
        {
            var folders = result.GetFolders();
            for (int i = 0, count = folders?.GetCount() ?? 0; i < count; i++)
            {
                if (folders.Get(i) is IULB_Folder folder && string.Equals(folder.GetGUID(), guid, StringComparison.OrdinalIgnoreCase))
                    return folder;
            }
            return null;
        }

        public static IULB_ContentType GetFirstContentType(this IULB_ContentTypesResult result)
        {
            var types = result.GetContentTypes();
            return types != null && types.GetCount() > 0 ? types.Get(0) as IULB_ContentType : null;
        }

        /// <summary>Waits until the result is done.</summary>
        public static void WaitUntilDone(this IEDM_AsyncResult result)
        {
            while (!result.IsDone())
                Thread.Sleep(10);
        }

        /// <summary>Waits until the result is done or the seconds have passed; whether it is done.</summary>
        public static bool WaitUntilDone(this IEDM_AsyncResult result, int seconds)
        {
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!result.IsDone())
            {
                if (DateTime.UtcNow >= deadline)
                    return false;
                Thread.Sleep(10);
            }
            return true;
        }
    }
}
