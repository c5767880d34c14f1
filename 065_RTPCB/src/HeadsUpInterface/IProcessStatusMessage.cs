namespace HeadsUpInterface;

/// <summary>
/// The host's status line for a long job: a message shown for an object (by its address) and taken
/// away again, and the text of the first status box.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IProcessStatusMessage
{
	void SetStatusMessage(System.IntPtr argObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argMessage);
	void ResetStatusMessage(System.IntPtr argObject);
	void StatusBox1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argMessage);
}
