using Rt_EDesignData;

namespace DXP
{
    /// <summary>
    /// Calls on the design data server given as an argument; a missing server gives null.
    /// </summary>
    public static class IEDesignDataInterfaceHelper
    {
        public static IEDesignData_GUIActions GetGUIActions(IEDesignDataInterface eDesignData) => eDesignData?.GetGUIActions();

        public static IEDesignData_ReleaseManager GetState_ReleaseManager(IEDesignDataInterface eDesignData) => eDesignData?.GetState_ReleaseManager();

        public static RT_CommonInterfaces.IStrings GetSubFolderTypesFromFolderType(IEDesignDataInterface eDesignData, string folderTypeGuid) =>
            eDesignData.GetSubFolderTypesFromFolderType(folderTypeGuid);
    }
}
