/*
 * Keeps the interactive shortcut handlers for one schematic view's document as an ordered list.
 * Adding by process-launcher id copies the active launcher's bindings into a HandlerInfo and
 * replaces any entry with the same id or the same bindings. Calls by key or by id run the most
 * recently added match, and the help text lists every entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using rt_basic;
using RT_ClientServerInterface;
using SCHInterfaces;
using DXP;
using Melnotro.Sch.Base.Utils;
using IHandlerInfo = SCHInterfaces.IHandlerInfo;

namespace Melnotro.Sch.Layer2Base.Interactive.DragDrop;

public class EventHandlerList : IEventHandlersList
{
    private const string InteractiveShortcuts = "Interactive shortcuts";
    private readonly ISCH_GraphicalViewInterface schView;
    private readonly IServerDocument serverDocument;
    /// <summary>
    /// Lookups take the last match, so a later entry shadows an earlier one bound to the same key.
    /// </summary>
    private readonly List<IHandlerInfo> handlers = new();

    public EventHandlerList(ISCH_GraphicalViewInterface schView)
    {
        this.schView = schView;
        this.serverDocument = schView.GetOwnerDocument();
    }

    /// <summary>
    /// Nothing is added when there is no GUI manager or no active launcher for this command and
    /// document kind.
    /// </summary>
    public void AddHandler(string processLauncherId, Action<object?> handler)
    {
        IGUIManager guiManager = GlobalVars.GUIManager;
        IProcessLauncherInfo pli = guiManager?.GetActivePLByCommand(this.serverDocument.GetKind(), processLauncherId) as IProcessLauncherInfo;
        if (pli == null)
        {
            return;
        }
        // HandlerInfo copies every value it needs from the launcher in its constructor, so the
        // wrapper can be disposed right after.
        using (new ComWrapperExt<IProcessLauncherInfo>(pli, guiManager))
        {
            HandlerInfo handlerInfo = new HandlerInfo(pli, processLauncherId, handler);
            this.AddHandler(handlerInfo);
        }
    }

    public void AddHandler(string processLauncherId, Action handler)
    {
        this.AddHandler(processLauncherId, _ => handler());
    }

    /// <summary>
    /// Returns whether a handler ran. If A is bound to keys 65 and 66 and a later B to keys 65 and
    /// 67, both stay listed, and key 65 runs B.
    /// </summary>
    public bool CallHandlerByKey(int key, TShiftState shiftState, object? handlerArg)
    {
        IHandlerInfo? handler = this.handlers.LastOrDefault(h => h.CanHandle(key, shiftState));
        handler?.Invoke(handlerArg);
        return handler != null;
    }

    public bool CallHandlerByPLID(string argProcessLauncherID, object? handlerArg)
    {
        IHandlerInfo? handler = this.handlers.LastOrDefault(h => string.Equals(h.GetPLID(), argProcessLauncherID, StringComparison.OrdinalIgnoreCase));
        handler?.Invoke(handlerArg);
        return handler != null;
    }

    /// <summary>
    /// The new entry's IsSameHandler decides which old entries are dropped before it is appended at
    /// the end.
    /// </summary>
    public void AddHandler(IHandlerInfo argHandlerInfo)
    {
        this.handlers.RemoveAll(argHandlerInfo.IsSameHandler);
        this.handlers.Add(argHandlerInfo);
    }

    public bool CallHandlerByKey(int argKey, TShiftState argShift)
    {
        return this.CallHandlerByKey(argKey, argShift, null);
    }

    public bool CallHandlerByPLID(string argProcessLauncherID)
    {
        return this.CallHandlerByPLID(argProcessLauncherID, null);
    }

    /// <summary>
    /// Lines end in CR LF, and the last two characters are cut only when entries exist, so a header
    /// with no entries keeps its trailing line break.
    /// </summary>
    public string GetAllKeysHelp(bool argAddHeader)
    {
        StringBuilder helpTextWithKeys = new StringBuilder();
        if (argAddHeader)
        {
            helpTextWithKeys.Append(InteractiveShortcuts);
            helpTextWithKeys.Append('=');
            helpTextWithKeys.Append("\r\n");
        }

        foreach (IHandlerInfo handler in this.handlers)
        {
            helpTextWithKeys.Append(handler.GetShortcutText());
            helpTextWithKeys.Append('=');
            helpTextWithKeys.Append(handler.GetDescription());
            helpTextWithKeys.Append("\r\n");
        }

        if (this.handlers.Count > 0)
        {
            helpTextWithKeys.Length -= 2;
        }

        return helpTextWithKeys.ToString();
    }

    public void Clear()
    {
        this.handlers.Clear();
    }

    public int GetCount()
    {
        return this.handlers.Count;
    }

    public IHandlerInfo Get(int argIndex)
    {
        return this.handlers[argIndex];
    }
}
