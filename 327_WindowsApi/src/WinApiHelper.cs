using static WindowsApi.WinApiHelper;

#pragma warning disable SA1402 // File may only contain a single type
#pragma warning disable IDE1006 // Naming Styles

namespace WindowsApi;

public static class WinApiHelper
{
    /// <summary>The file's short (8.3) path; the path itself where the system gives none (or has no such call).</summary>
    public static string GetShortFilePath(string path)
    {
        try
        {
            var buffer = new System.Text.StringBuilder(260);
            var length = WinApi.GetShortPathName(path, buffer, (uint)buffer.Capacity);
            return length == 0 || length > buffer.Capacity ? path : buffer.ToString();
        }
        catch (DllNotFoundException)
        {
            return path;
        }
        catch (EntryPointNotFoundException)
        {
            return path;
        }
    }

    /// <summary>
    /// Process messages for the current thread.
    /// </summary>
    /// <param name="filter">Optional filter for messages to process, defaults to all messages.</param>
    /// <param name="msgFilterMin">Optional minimum message ID value for filtering.</param>
    /// <param name="msgFilterMax">Optional maximum message ID value for filtering.</param>
    /// <returns>Number of messages that were processed.</returns>
    public static int ProcessMessages(ProcessMessagesFilter filter = ProcessMessagesFilter.NoFilter, uint msgFilterMin = default, uint msgFilterMax = default)
    {
        // PM_REMOVE goes in the low bits and the filter's PM_QS_* bits go in the high word, so one
        // value carries both. Example: ExcludeInput gives 0x00F80001.
        uint flags = 0x0001u | (uint)filter; // PM_REMOVE
        uint messages_total = default;

        while (true)
        {
            // A window handle of 0 takes messages for every window of this thread plus thread
            // messages. A min and max of 0 means no range filter.
            if (!WinApi.PeekMessage(out var msg, 0, msgFilterMin, msgFilterMax, flags))
                break;

            if (msg.message == 0x0012u) // WM_QUIT
            {
                // WM_QUIT is posted again so the caller's own message loop still sees it and ends
                // with the same exit code.
                WinApi.PostQuitMessage((int)msg.wParam); // Next time around it'll return false
                break;
            }

            ++messages_total;
            WinApi.TranslateMessage(ref msg);
            WinApi.DispatchMessage(ref msg);
        }

        // The count leaves out WM_QUIT.
        return (int)messages_total;
    }

    /// <summary>
    /// Process all message except input.
    /// </summary>
    /// <param name="removeInputMessages">Remove input messages instead of skipping them.</param>
    public static void ProcessMessagesNoInput(bool removeInputMessages = false)
    {
        // Non-input messages are pumped first, and only then is queued input thrown away. This
        // keeps the interface painting and answering sent messages, while clicks and keys made
        // during the work are dropped.
        ProcessMessages(ProcessMessagesFilter.ExcludeInput);

        if (removeInputMessages)
            RemoveMessages(ProcessMessagesFilter.Input);
    }

    /// <summary>
    /// Remove messages from the current thread's message queue.
    /// </summary>
    /// <param name="filter">Optional filter for messages to process, defaults to all messages.</param>
    /// <param name="msgFilterMin">Optional minimum message ID value for filtering.</param>
    /// <param name="msgFilterMax">Optional maximum message ID value for filtering.</param>
    /// <returns>Number of messages that were removed.</returns>
    public static int RemoveMessages(ProcessMessagesFilter filter = ProcessMessagesFilter.NoFilter, uint msgFilterMin = default, uint msgFilterMax = default)
    {
        uint flags = 0x0001u | (uint)filter; // PM_REMOVE
        uint messages_total = default;

        while (true)
        {
            // Messages taken here are never translated or dispatched, so they are lost. WM_QUIT is
            // the only exception.
            if (!WinApi.PeekMessage(out var msg, 0, msgFilterMin, msgFilterMax, flags))
                break;

            if (msg.message == 0x0012u) // WM_QUIT
            {
                WinApi.PostQuitMessage((int)msg.wParam); // Next time around it'll return false
                break;
            }

            // The count leaves out WM_QUIT.
            ++messages_total;
        }

        return (int)messages_total;
    }

    /// <summary>
    /// Each value is a QS_* mask shifted left by 16, which is the PM_QS_* form PeekMessage expects.
    /// Example: 0x0407 &lt;&lt; 16 = 0x04070000.
    /// </summary>
    [Flags]
    public enum ProcessMessagesFilter : uint
    {
        NoFilter = default,

        /// <summary>
        /// Keyboard, mouse &amp; raw input (QS_INPUT).
        /// </summary>
        Input = 0x0407u << 16,

        /// <summary>
        /// Paint messages (QS_PAINT).
        /// </summary>
        Paint = 0x0020u << 16,

        /// <summary>
        /// Posted messages, timers &amp; hot keys (QS_POSTMESSAGE | QS_TIMER | QS_HOTKEY).
        /// </summary>
        PostMessage = 0x0098u << 16,

        /// <summary>
        /// Sent messages (QS_SENDMESSAGE).
        /// </summary>
        SendMessage = 0x0040u << 16,

        /// <summary>
        /// Process everything except input messages.
        /// </summary>
        ExcludeInput = SendMessage | PostMessage | Paint,
    }
}
