/*
 * Keeps a list of handlers. Each is tied to a process launcher ID and to the shortcut keys that
 * the GUI manager reports for that launcher in one document kind. Calls are dispatched either by
 * key press or by launcher ID. Registering copies the launcher's description and two key bindings
 * into a HandlerInfo. It first drops any entry with the same ID or the same pair of bindings, so
 * re-registering replaces an entry instead of adding a second one. Both lookups take the last
 * matching entry, and GetAllKeysHelp renders the list as shortcut=description lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Sch.Base.Utils;
using RT_ClientServerInterface;
using SCHInterfaces;
using rt_basic;

namespace Melnotro.Sch.Commands.CommandRunner
{
    public class EventHandlersList : IEventHandlersList
    {
        /// <summary>
        /// Header line that GetAllKeysHelp writes first when asked.
        /// </summary>
        private const string InteractiveShortcuts = "Interactive shortcuts";
        private readonly string serverDocumentKind;
        private readonly List<IHandlerInfo> handlers = new List<IHandlerInfo>();

        /// <summary>
        /// Captures the document kind once from the view's owner document; it scopes every launcher
        /// lookup in AddHandler.
        /// </summary>
        public EventHandlersList(ISCH_GraphicalViewInterface schView)
        {
            serverDocumentKind = schView.GetOwnerDocument().GetKind();
        }

        public EventHandlersList(string documentKind)
        {
            serverDocumentKind = documentKind;
        }

        /// <summary>
        /// Registers only if a GUI manager exists and reports an active launcher for this document
        /// kind and ID; otherwise it returns quietly and nothing is added.
        /// </summary>
        public void AddHandler(string processLauncherId, Action<object> handler)
        {
            var guiManager = DXP.GlobalVars.GUIManager;

            var info = guiManager?.GetActivePLByCommand(serverDocumentKind, processLauncherId, string.Empty);
            if (info == null)
                return;

            // HandlerInfo copies every value it needs out of info inside this block and keeps no
            // reference to it, so the wrapper can be disposed straight after.
            using (new ComWrapperExt<IProcessLauncherInfo>(info, guiManager, false))
            {
                var newHandlerInfo = new HandlerInfo(info, processLauncherId, handler);

                AddHandler(newHandlerInfo);
            }
        }

        public void AddHandler(string processLauncherId, Action handler)
        {
            // Adapts a parameterless handler by discarding the argument given at call time.
            AddHandler(processLauncherId, _ => { handler.Invoke(); });
        }

        public bool CallHandlerByKey(int key, TShiftState shiftState, object handlerArg)
        {
            // The last match wins: two entries can still both match when one's first binding
            // equals the other's second, and the one added later is called.
            var handlerInfo = handlers.LastOrDefault(h => h.CanHandle(key, shiftState));
            handlerInfo?.Invoke(handlerArg);

            // True means an entry was found and invoked, even if its delegate was null.
            return handlerInfo != null;
        }

        public bool CallHandlerByPLID(string processLauncherId, object handlerArg)
        {
            // The ID match here ignores case, while IsSameHandler compares IDs with case-sensitive
            // ==.
            var handlerInfo = handlers.LastOrDefault(h => string.Equals(h.GetPLID(), processLauncherId, StringComparison.OrdinalIgnoreCase));
            handlerInfo?.Invoke(handlerArg);

            return handlerInfo != null;
        }

        public void AddHandler(IHandlerInfo argHandlerInfo)
        {
            // Removing every entry the new one calls the same before appending means
            // re-registration replaces the old entry and moves it to the end, which affects
            // LastOrDefault.
            handlers.RemoveAll(argHandlerInfo.IsSameHandler);
            handlers.Add(argHandlerInfo);
        }

        public bool CallHandlerByKey(int argKey, TShiftState argShift)
        {
            return CallHandlerByKey(argKey, argShift, null);
        }

        public bool CallHandlerByPLID(string processLauncherId)
        {
            return CallHandlerByPLID(processLauncherId, null);
        }

        public string GetAllKeysHelp(bool addHeader)
        {
            var sb = new StringBuilder();
            if (addHeader)
            {
                sb.Append(InteractiveShortcuts);
                sb.Append('=');
                sb.Append("\r\n");
            }

            // With the header and two entries the text is "Interactive
            // shortcuts=\r\nS1=D1\r\nS2=D2", where S is shortcut text and D description.
            for (var i = 0; i < handlers.Count; i++)
            {
                var handler = handlers[i];
                sb.Append(handler.GetShortcutText());
                sb.Append('=');
                sb.Append(handler.GetDescription());
                sb.Append("\r\n");
            }

            // Strips only the final "\r\n"; with the header but no handlers, the trailing line
            // break is kept.
            if (handlers.Count > 0)
                sb.Length -= 2;
            return sb.ToString();
        }

        public void Clear() => handlers.Clear();

        public int GetCount() => handlers.Count;

        /// <summary>
        /// The List indexer throws ArgumentOutOfRangeException for an index outside 0 to GetCount()
        /// - 1.
        /// </summary>
        public IHandlerInfo Get(int index) => handlers[index];
    }

    /// <summary>
    /// Snapshot of one launcher's description and its primary and secondary shortcut bindings,
    /// taken at construction and paired with the delegate to run.
    /// </summary>
    public class HandlerInfo : IHandlerInfo
    {
        public string Id { get; set; }
        public Action<object> Handler { get; set; }
        public string Description { get; set; }
        public int Key { get; set; }
        public TShiftState Shift { get; set; }
        public int Key2 { get; set; }
        public TShiftState Shift2 { get; set; }
        public string ShortcutText { get; set; }

        public HandlerInfo(IProcessLauncherInfo info, string id, Action<object> handler)
        {
            Id = id;

            Handler = handler;

            Description = info.GetDescription();
            Key = info.GetKey();
            Shift = info.GetShift();
            Key2 = info.GetKey2();
            Shift2 = info.GetShift2();
            ShortcutText = info.GetShortcutText();
        }

        public HandlerInfo(IProcessLauncherInfo info, string id, Action handler)
            : this(info, id, _ =>
            {
                handler.Invoke();
            })
        {
        }

        public bool CanHandle(int key, TShiftState shiftState)
        {
            // Matches when key and shift equal either the primary or the secondary binding; a key
            // alone with different modifiers does not match.
            return (Key == key && Shift == shiftState) || (Key2 == key && Shift2 == shiftState);
        }

        /// <summary>
        /// Entries count as the same if their IDs are equal, or if both key bindings match on key
        /// and shift.
        /// </summary>
        public bool IsSameHandler(IHandlerInfo argHandlerInfo)
        {
            return Id == argHandlerInfo.GetPLID() ||
                   (Key == argHandlerInfo.GetKey() && Shift == argHandlerInfo.GetShift() &&
                   Key2 == argHandlerInfo.GetKey2() && Shift2 == argHandlerInfo.GetShift2());
        }

        public void Invoke()
        {
            // A null Handler makes invocation do nothing.
            Handler?.Invoke(null);
        }

        public void Invoke(object handlerArg)
        {
            Handler?.Invoke(handlerArg);
        }

        public string GetPLID() => Id;

        public string GetDescription() => Description;

        public int GetKey() => Key;

        public TShiftState GetShift() => Shift;

        public int GetKey2() => Key2;

        public TShiftState GetShift2() => Shift2;

        public string GetShortcutText() => ShortcutText;
    }
}
