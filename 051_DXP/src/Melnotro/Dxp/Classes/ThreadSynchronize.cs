/*
 * Base for work handed to the client API's Synchronize: each instance records its creating thread
 * and owns a manual-reset wait handle, exposed as a native handle. RunSynchronized forwards to the
 * subclass's DoRunSynchronized. Exec runs an action inline on the thread recorded as main;
 * otherwise it wraps the action in SynchronizedProc and passes it on.
 */
using rt_basic;
using System;
using System.Threading;

namespace Melnotro.Dxp.Classes;

public abstract class ThreadSynchronize : Disposable, IThreadSynchronize
{
    /// <summary>
    /// Captured when the type is first initialized, so the main thread is whichever thread first
    /// touches this class.
    /// </summary>
    private static int MainThreadID = Thread.CurrentThread.ManagedThreadId;
    private int fSourceThreadID;

    private EventWaitHandle eventWaitHandle;

    public ThreadSynchronize()
    {
        fSourceThreadID = Thread.CurrentThread.ManagedThreadId;
        eventWaitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
    }

    protected override void Dispose(bool disposing)
    {
        eventWaitHandle.Dispose();
        base.Dispose(disposing);
    }

    abstract protected void DoRunSynchronized();

    public static void Exec(Action action)
    {
        if (Thread.CurrentThread.ManagedThreadId == MainThreadID)
        {
            action();
            return;
        }

        DXP.GlobalVars.ClientAPIAgile.Synchronize(new SynchronizedProc(action));
    }

    public void AfterRunSynchronized()
    {
    }

    public nint GetSignalHandle()
    {
        return eventWaitHandle.Handle;
    }

    public uint GetSourceThreadID()
    {
        return (uint)fSourceThreadID;
    }

    public void RunSynchronized()
    {
        DoRunSynchronized();
    }

}
