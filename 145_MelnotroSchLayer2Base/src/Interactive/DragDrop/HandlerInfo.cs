/*
 * Holds one shortcut handler: the process-launcher id, the callback, and the description, two
 * key-and-shift bindings and shortcut text copied from the launcher at construction.
 * EventHandlerList matches and de-duplicates entries through CanHandle and IsSameHandler.
 */
using System;
using rt_basic;
using RT_ClientServerInterface;
using IHandlerInfo = SCHInterfaces.IHandlerInfo;

namespace Melnotro.Sch.Layer2Base.Interactive.DragDrop;

public class HandlerInfo : IHandlerInfo
{
    public HandlerInfo(IProcessLauncherInfo info, string id, Action<object?> handler)
    {
        this.Id = id;
        this.Handler = handler;
        this.Description = info.GetDescription();
        this.Key = info.GetKey();
        this.Shift = info.GetShift();
        this.Key2 = info.GetKey2();
        this.Shift2 = info.GetShift2();
        this.ShortcutText = info.GetShortcutText();
    }
    public HandlerInfo(IProcessLauncherInfo info, string id, Action handler) : this(info, id, _ => handler())
    {
    }
        
    public string? Id { get; set; }
    public Action<object?> Handler { get; set; }
    public string? Description { get; set; }
    public int Key { get; set; }
    public TShiftState Shift { get; set; }
    public int Key2 { get; set; }
    public TShiftState Shift2 { get; set; }

    public string? ShortcutText { get; set; }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so either binding pair can match. With Key 65 and Shift
    /// Ctrl, the call (65, Ctrl) matches, while (65, no shift) matches only if the second pair is
    /// exactly that.
    /// </summary>
    public bool CanHandle(int key, TShiftState shiftState)
    {
        return this.Key == key && this.Shift == shiftState || this.Key2 == key && this.Shift2 == shiftState;
    }

    /// <summary>
    /// Two entries count as the same when their ids are equal, with two null ids counting as equal,
    /// or when all four key and shift values agree.
    /// </summary>
    public bool IsSameHandler(IHandlerInfo argHandlerInfo)
    {
        return this.Id == argHandlerInfo.GetPLID() || (this.Key == argHandlerInfo.GetKey() && this.Shift == argHandlerInfo.GetShift() && this.Key2 == argHandlerInfo.GetKey2() && this.Shift2 == argHandlerInfo.GetShift2());
    }

    /// <summary>
    /// Runs the callback with a null argument.
    /// </summary>
    public void Invoke()
    {
        this.Handler(null);
    }

    public void Invoke(object? argArg)
    {
        this.Handler(argArg);
    }

    public string? GetPLID()
    {
        return this.Id;
    }

    public string? GetDescription()
    {
        return this.Description;
    }

    public int GetKey()
    {
        return this.Key;
    }

    public TShiftState GetShift()
    {
        return this.Shift;
    }

    public int GetKey2()
    {
        return this.Key2;
    }

    public TShiftState GetShift2()
    {
        return this.Shift2;
    }

    public string? GetShortcutText()
    {
        return this.ShortcutText;
    }
}
