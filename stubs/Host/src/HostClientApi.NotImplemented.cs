// Stands in for the native host program's client API (RT_ClientServerInterface.IClientAPI_Interface): the members that no plug-in started
// by the host stand-in calls. They answer NotImplementedException; HostClientApi.cs has the ones that work.
using System;
using RT_ClientServerInterface;

namespace Host
{
    public partial class HostClientApi
    {
        string IClientAPI_Interface.GetPrevSettings_SpecialKey_SoftwareMelnotroAppDXP(int argPreviousVersionIndex) => throw new NotImplementedException();
        string IClientAPI_Interface.GetPrevSettings_SpecialFolder_MelnotroApplicationData(int argPreviousVersionIndex) => throw new NotImplementedException();
        IEncryptUtils IClientAPI_Interface.GetEncryptUtils() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_AdvSimExtension() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_AllUserDocuments() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_CyleLioublicDocuments() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_DesignExamples() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_DesignTemplates() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_ExportPreferences() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroAllUserApplicationData() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroAllUserDocuments() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroConstraintFiles() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroDesignExplorer() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroExtensions() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroLibraryIntegrated() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroLocalApplicationData() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroMeshApplicationData() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroScripts() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroSecurityAllUserApplicationData() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroSecurityService() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroSystemLibrary() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroSystemResources() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroSystemTextures() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroTaskingApplicationData() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroVaultEditCache() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroViewConfigurationsApplicationData() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MyDesigns() => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_Recovery() => throw new NotImplementedException();
        bool IClientAPI_Interface.IsMelnotroViewer() => throw new NotImplementedException();
        string IClientAPI_Interface.GetCurrentProductFullBuild() => throw new NotImplementedException();
        string IClientAPI_Interface.ExtractWholeFileNameFromPath(string argPath) => throw new NotImplementedException();
        bool IClientAPI_Interface.ExistSpecific(string argFileName) => throw new NotImplementedException();
        string IClientAPI_Interface.ConvertFileNameToExeFileName(string argFileName) => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefSuppressStartupScreen() => throw new NotImplementedException();
        void IClientAPI_Interface.SetPrefSuppressStartupScreen(bool argValue) => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefOpenTasksIfNothingOpen() => throw new NotImplementedException();
        void IClientAPI_Interface.SetPrefOpenTasksIfNothingOpen(bool argValue) => throw new NotImplementedException();
        bool IClientAPI_Interface.GetUseSystemLocaleLanguage() => throw new NotImplementedException();
        void IClientAPI_Interface.SetUseSystemLocaleLanguage(bool argValue) => throw new NotImplementedException();
        bool IClientAPI_Interface.GetUseLocalizedDialogs() => throw new NotImplementedException();
        void IClientAPI_Interface.SetUseLocalizedDialogs(bool argValue) => throw new NotImplementedException();
        bool IClientAPI_Interface.GetUseLocalizedResources() => throw new NotImplementedException();
        void IClientAPI_Interface.SetUseLocalizedResources(bool argValue) => throw new NotImplementedException();
        void IClientAPI_Interface.SetReloadDocumentsModifiedOutside(TConfirmationOption argValue) => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefAutoTransparency() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefDynamicAutoTransparency() => throw new NotImplementedException();
        int IClientAPI_Interface.GetPrefTransparencyHighest() => throw new NotImplementedException();
        int IClientAPI_Interface.GetPrefTransparencyLowest() => throw new NotImplementedException();
        int IClientAPI_Interface.GetPrefTransparencyForce() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefEnableDocumentInsight() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefEnableProjectInsight() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefEnableConnectivityInsight() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefEnableHyperlinkInsight() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefConnectivityInsightHoverTree() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefConnectivityInsightHoverPreview() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefConnectivityInsightHoverTextHint() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefConnectivityInsightClickTree() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefConnectivityInsightClickPreview() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefConnectivityInsightClickTextHint() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefHyperlinkInsightHoverEnabled() => throw new NotImplementedException();
        bool IClientAPI_Interface.GetPrefHyperlinkInsightClickEnabled() => throw new NotImplementedException();
        int IClientAPI_Interface.GetPrefConnectivityInsightHoverDelay() => throw new NotImplementedException();
        void IClientAPI_Interface.BeginCursor(int argCursor) => throw new NotImplementedException();
        void IClientAPI_Interface.EndCursor() => throw new NotImplementedException();
        IDxpNavigator IClientAPI_Interface.GetDxpNavigator() => throw new NotImplementedException();
        IInternalOptions IClientAPI_Interface.GetInternalOptions() => throw new NotImplementedException();
        void IClientAPI_Interface.DisableMainThreadWakeup() => throw new NotImplementedException();
        void IClientAPI_Interface.EnableMainThreadWakeup() => throw new NotImplementedException();
        void IClientAPI_Interface.CheckSynchronize() => throw new NotImplementedException();
        void IClientAPI_Interface.SetPrinotiareadingInUse(bool argValue) => throw new NotImplementedException();
        void IClientAPI_Interface.SetDisableClearFlag(bool argValue) => throw new NotImplementedException();
        string IClientAPI_Interface.SpecialFolder_MelnotroSystemTemplates() => throw new NotImplementedException();
    }
}
