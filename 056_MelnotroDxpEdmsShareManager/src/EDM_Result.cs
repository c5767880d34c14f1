/*
 * Holds a success flag, a message and a fault code behind the IEDM_Result getters and setters.
 * Copying and replication are not supported and throw.
 */
namespace Melnotro.Dxp.Edms.ShareManager;

using System.Runtime.InteropServices;
using DXP;
using Rt_EDMS;

internal class EDM_Result : IEDM_Result
{
    private bool isSuccess;
    private string message;
    private string faultCode;

    public void CopyTo([MarshalAs(UnmanagedType.Interface)] IEDM_Object argObject)
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetFaultCode()
    {
        return this.faultCode;
    }

    /// <summary>
    /// Returns the message only while the result is failed. Because isSuccess starts false, a fresh
    /// instance reports its message as the error, and that message is null until set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetFirstErrorMessage()
    {
        return this.isSuccess ? null : this.message;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetMessage()
    {
        return this.message;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetSuccess()
    {
        return this.isSuccess;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IEDM_Object Replicate()
    {
        throw new System.NotSupportedException();
    }

    /// <summary>
    /// Sets the message and marks failure together. A later SetSuccess(true) hides the message from
    /// GetFirstErrorMessage, but GetMessage still returns it.
    /// </summary>
    public void SetError([In][MarshalAs(UnmanagedType.BStr)] string argMessage)
    {
        this.message = argMessage;
        this.isSuccess = false;
    }

    public void SetFaultCode([In][MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        this.faultCode = argValue;
    }

    public void SetMessage([In][MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        this.message = argValue;
    }

    public void SetSuccess([In][MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        this.isSuccess = argValue;
    }
}
