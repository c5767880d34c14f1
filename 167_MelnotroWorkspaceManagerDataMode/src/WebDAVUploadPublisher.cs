/*
 * Uploads through a native WebDAV publisher component loaded from a library in the system folder.
 * The constructor loads the library, gets the component's interface from an exported function, and
 * passes it the URL and credentials. Each operation then delegates to the component and copies its
 * last error message afterwards.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using Core;
using DXP;
using RT_Workspace;
using WS_Interfaces;

internal class WebDAVUploadPublisher : UploadPublisher
{
    private IWebDAVPublisher fWebDAVPublisher;
    private IWSM_PublishWebSettingsForWebDAV fWebDAVSettings;
    private IntPtr fLibraryHandle;

    public WebDAVUploadPublisher(IWSM_PublishWebSettings aSettings)
    {
        GetWebDAVInterface();

        fWebDAVSettings = (IWSM_PublishWebSettingsForWebDAV)aSettings;

        fWebDAVPublisher.Configure(fWebDAVSettings.GetUrl(), fWebDAVSettings.GetUserName(), fWebDAVSettings.GetPassword());
    }

    private void GetWebDAVInterface()
    {
        var name = System.IO.Path.Combine(GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), "WebDAVPublisher.dll");
        // A library that is already loaded is reused; otherwise it is loaded from this path.
        fLibraryHandle = WindowsAPI.GetModuleHandle(name);

        if (fLibraryHandle == IntPtr.Zero)
        {
            fLibraryHandle = WindowsAPI.LoadLibrary(name);
        }

        if (fLibraryHandle == IntPtr.Zero)
        {
            return;
        }

        var func = WindowsAPI.GetFunctionAddress(fLibraryHandle, "GetWebDAVPublisherInterface",
            typeof(TGetWebDAVPublisherInterface));
        if (func is not null)
        {
            // The export returns a result code, which is turned into an exception when it signals
            // failure.
            Utils.RaiseSafecallExceptionIfFailed(((TGetWebDAVPublisherInterface)func).Invoke(out fWebDAVPublisher));
        }
    }

    /// <summary>
    /// Matches the export's signature: it returns a 32-bit result code and hands back the interface
    /// through an out parameter.
    /// </summary>
    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
    private delegate Int32
        TGetWebDAVPublisherInterface([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out IWebDAVPublisher result);

    public override string GetIndexURL()
    {
        return fWebDAVPublisher.GetIndexURL();
    }

    public override bool UploadFile(string aFileName)
    {
        var result = fWebDAVPublisher.UploadFile(aFileName);

        SaveErrorMessage();

        return result;
    }

    public override bool Login()
    {
        var result = fWebDAVPublisher.Login();

        SaveErrorMessage();

        return result;
    }

    public override bool ConnectionParamsOK()
    {
        var result = fWebDAVPublisher.ConnectionParamsOK();

        SaveErrorMessage();

        return result;
    }

    /// <summary>
    /// Called after each operation, so the stored message always reflects the latest call, even a
    /// successful one.
    /// </summary>
    private void SaveErrorMessage()
    {
        fLastErrorMessage = fWebDAVPublisher.GetLastErrorMessage();
    }

    public override bool ConfirmOverwrite(TStringList aFileNames)
    {
        // The file names are passed as one line-separated string.
        return fWebDAVPublisher.ConfirmOverwrite(aFileNames.Text);
    }
}
