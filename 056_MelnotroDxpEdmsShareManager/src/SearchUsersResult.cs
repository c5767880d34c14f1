/*
 * Collects the outcome of an asynchronous user search. It keeps the context given at construction,
 * a result and a user list set by whoever completes the search, and done and canceled flags.
 * Completion is signalled by Complete and read by polling IsDone, because WaitUntilDone throws.
 */
using System;
using System.Runtime.InteropServices;
using DXP;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.ShareManager;

internal class SearchUsersResult : IEDM_Users2Result
{
    private readonly IEDM_AsyncContext context;
    private IEDM_Result result;
    private RT_CommonInterfaces.IInterfaces users;
    private bool isDone;

    public SearchUsersResult(IEDM_AsyncContext context)
    {
        this.context = context;
        Canceled = false;
    }

    /// <summary>
    /// Only records the request; nothing in this class stops work or clears the result or the
    /// users.
    /// </summary>
    public void CancelCallback()
    {
        Canceled = true;
    }

    public bool Canceled { get; private set; }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IEDM_AsyncContext GetContext()
    {
        return context;
    }

    /// <summary>
    /// Returns the same object as GetResult.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    public IEDM_Result GetOutput()
    {
        return result;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IEDM_Result GetResult()
    {
        return result;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public RT_CommonInterfaces.IInterfaces GetUsers()
    {
        return users;
    }

    /// <summary>
    /// Neither this flag nor Canceled is ever reset, so once set each stays set.
    /// </summary>
    public void Complete()
    {
        isDone = true;
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool IsDone()
    {
        return isDone;
    }

    public void SetResult([MarshalAs(UnmanagedType.Interface)] IEDM_Result argValue)
    {
        result = argValue;
    }

    public void SetUsers([MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IInterfaces argValue)
    {
        users = argValue;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string VaultGUID()
    {
        throw new NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool WaitUntilDone(int argSeconds)
    {
        throw new NotSupportedException();
    }
}
