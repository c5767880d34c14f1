using System.Runtime.InteropServices;

namespace RT_AutomaticReleaser
{
    /// <summary>
    /// Releases a project automatically (to a local zip or a managed vault), reporting progress to a callback. The workspace manager exposes it and the Delphi service concentrator hands it out.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAutomaticReleaser
    {
        TAutomaticReleaseMode GetReleaseMode();
        void SetReleaseMode(TAutomaticReleaseMode argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalReleaseFolder();
        void SetLocalReleaseFolder([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetOutJobTemplateName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetOutJobFileName([MarshalAs(UnmanagedType.BStr)] string argFabOutJobFileName, [MarshalAs(UnmanagedType.BStr)] string argAsmOutJobFileName);
        void SetGenerateSource([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run([MarshalAs(UnmanagedType.BStr)] string argProjectFileName, [MarshalAs(UnmanagedType.Interface)] IAutomaticReleaseProgressCallback argCallback);
        void Terminate();
    }
}
