/*
 * Bridges the host's exception-handling stack-walker interface to the library StackWalker for the
 * current process. Callers prepare the walker, either synchronously or as a background task. They
 * then fill context and parameter lists through the small list classes below and request
 * callstacks. Each request walks the thread once per context and copies name/value parameters onto
 * each resulting callstack. The set is then exported as exception-report text. Callstack requests
 * log any failure and return an empty string, whereas synchronous Prepare logs and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Performance.ExportImport;
using Melnotro.Performance.StackWalk;
using RT_CommonInterfaces;
using RT_ExceptionHandlingInterfaces;
using RT_LoggerInterfaces;
using IStackWalker = RT_ExceptionHandlingInterfaces.IStackWalker;

namespace Melnotro.Performance.DxpSdk;

internal sealed class DxpStackWalker : RT_ExceptionHandlingInterfaces.IStackWalker
{
    private readonly Performance.IStackWalker stackWalker;
    private readonly ILogger logger;

    /// <summary>
    /// Targets the current process; debug symbols and managed frames are collected, internal debug
    /// info is not.
    /// </summary>
    public DxpStackWalker(ILogger logger)
    {
        int processId = System.Diagnostics.Process.GetCurrentProcess().Id;
        stackWalker = new StackWalker(processId);

        this.logger = logger;

        Performance.IStackWalkerOptions options = stackWalker.Options;
        options.CollectDebugSymbols = true;
        options.CollectManagedFrames = true;
        options.CollectInternalDebugInfo = false;
    }

    public void Prepare()
    {
        logger?.Trace("Prepare started");

        try
        {
            stackWalker.Prepare();
            logger?.Trace("Prepare succeeded");
        }
        catch (Exception ex)
        {
            logger?.Error($"Prepare failed:\r\n{ex}");
            // Rethrown so the caller sees a failed preparation, unlike the callstack methods,
            // which swallow errors.
            throw;
        }
    }

    public void PrepareAsync()
    {
        // The task is started only after both continuations are attached. At most one of them
        // runs, depending on whether the task completes or faults. The method returns without
        // waiting for preparation to finish.
        Task task = stackWalker.CreatePrepareTask();

        task.ContinueWith(_ => logger?.Trace("PrepareAsync succeeded"), TaskContinuationOptions.OnlyOnRanToCompletion);
        task.ContinueWith(t => logger?.Error($"PrepareAsync failed:\r\n{t.Exception}"), TaskContinuationOptions.OnlyOnFaulted);
        logger?.Trace("PrepareAsync started");
        task.Start();
    }

    public IStackWalkerContextList CreateContextList()
    {
        return new DxpStackWalkerContextList();
    }

    public IStackWalkerParameter CreateParameter()
    {
        return new DxpStackWalkerParameter();
    }

    public IStackWalkerParameterList CreateParameterList()
    {
        return new DxpStackWalkerParameterList();
    }

    /// <summary>
    /// Turns any failure, including a null callstack or an empty export thrown from the internal
    /// path, into a logged error and string.Empty.
    /// </summary>
    public string GetThreadCallstack(int argThreadID, nint argContext, IStackWalkerParameterList argParameters)
    {
        try
        {
            logger?.Trace($"GetThreadCallstack (threadId: {argThreadID})");
            return GetThreadCallstackInternal(argThreadID, argContext, argParameters);
        }
        catch (Exception ex)
        {
            logger?.Error($"GetThreadCallstack failed:\r\n{ex}");
            return string.Empty;
        }
    }

    public string GetThreadCallstacks(int argThreadID, IStackWalkerContextList argContextList, IInterfaces argParameterLists)
    {
        try
        {
            logger?.Trace($"GetThreadCallstacks (threadId: {argThreadID})");
            return GetThreadCallstacksInternal(argThreadID, argContextList, argParameterLists);
        }
        catch (Exception ex)
        {
            logger?.Error($"GetThreadCallstacks failed:\r\n{ex}");
            return string.Empty;
        }
    }

    private string GetThreadCallstackInternal(int argThreadID, nint argContext, IStackWalkerParameterList argParameters)
    {
        // Passes false where the multi-context path passes true; that third argument is the only
        // difference in how the walk is requested.
        ICallstack callstack = stackWalker.GetThreadCallstack(argThreadID, argContext, false);
        if (callstack == null)
            throw new Exception("Cannot get callstack");
        // Each host parameter becomes a string parameter on the single callstack before export.
        foreach (var param in argParameters.ToEnumerable())
            callstack.Parameters.SetStringValue(param.GetName(), param.GetValue());

        ICallstackList callstacks = new CallstackList();
        callstacks.AddCallstack(callstack);

        return ExportCallstacksToExceptionReport(callstacks);
    }

    private string GetThreadCallstacksInternal(int argThreadID, IStackWalkerContextList argContextList, IInterfaces argParameterLists)
    {
        ICallstackList callstacks = new CallstackList();
        int count = argContextList.GetCount();
        for (int i = 0; i < count; ++i)
        {
            // Context i pairs with item i of argParameterLists, so both collections must be
            // ordered alike.
            ICallstack callstack = stackWalker.GetThreadCallstack(argThreadID, argContextList.GetContext(i), true);
            if (callstack == null)
                throw new Exception("Cannot get callstack");

            // An item that is not a parameter list is skipped, leaving that callstack with only
            // its index parameter.
            if (argParameterLists.GetItem(i) is IStackWalkerParameterList parameterList)
            {
                foreach (var param in parameterList.ToEnumerable())
                    callstack.Parameters.SetStringValue(param.GetName(), param.GetValue());
            }

            // One-based, so the first context gets CallstackIndex 1 and the third gets 3.
            callstack.Parameters.SetIntegerValue("CallstackIndex", i + 1);
            callstacks.AddCallstack(callstack);
        }

        return ExportCallstacksToExceptionReport(callstacks);
    }

    private string ExportCallstacksToExceptionReport(ICallstackList callstacks)
    {
        ICallstackExporter exporter = new ExceptionReportCallstackExporter();
        string text = exporter.ExportToText(callstacks, null);
        // An empty export is treated as a failure, so the public wrappers log it and return
        // string.Empty.
        if (string.IsNullOrEmpty(text))
            throw new Exception("Exception report is empty");
        return text;
    }
}

internal sealed class DxpStackWalkerContextList : IStackWalkerContextList
{
    /// <summary>
    /// Contexts stay in insertion order; GetContext throws for an index outside 0..GetCount()-1.
    /// </summary>
    private readonly List<nint> contextList = [];

    public void AddContext(nint argContext) => contextList.Add(argContext);
    public nint GetContext(int argIndex) => contextList[argIndex];
    public int GetCount() => contextList.Count;
}

internal sealed class DxpStackWalkerParameter : IStackWalkerParameter
{
    private string name;
    private string value;

    public string GetName() => name;
    public void SetName(string argParamName) => name = argParamName;
    public string GetValue() => value;
    public void SetValue(string argParamValue) => value = argParamValue;
}

internal sealed class DxpStackWalkerParameterList : IStackWalkerParameterList
{
    /// <summary>
    /// Parameters stay in insertion order, which is the order ToEnumerable yields them for copying
    /// onto a callstack.
    /// </summary>
    private readonly List<IStackWalkerParameter> parameters = [];

    public int GetCount() => parameters.Count;
    public IStackWalkerParameter GetParameter(int argIndex) => parameters[argIndex];
    public void AddParameter(IStackWalkerParameter argParameter) => parameters.Add(argParameter);
}

internal static class Extensions
{
    /// <summary>
    /// GetCount is read once when this is called, while each parameter is fetched lazily by index
    /// during enumeration.
    /// </summary>
    public static IEnumerable<IStackWalkerParameter> ToEnumerable(this IStackWalkerParameterList parameterList) => Enumerable.Range(0, parameterList.GetCount()).Select(parameterList.GetParameter);
}
