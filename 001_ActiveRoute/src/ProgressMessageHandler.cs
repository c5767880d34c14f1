/*
 * Turns text lines emitted by the router into status bar text, progress bar positions and entries
 * in a log list owned by the caller. HandleLineAdded sorts each line by prefix and hands it to one
 * handler. The handlers share statusMessage, which gathers pass and conflict text until
 * post-processing flushes it. Progress runs in two phases: each preprocessing line moves the bar
 * by one percent, then pass start lines spread the remaining range up to MaxRoutingPercent evenly
 * over the passes. Call Init before a run, InitRouting once the pass count is known, and Finish at
 * the end.
 */
using DXP;

namespace ActiveRoute;

// just to split out code addressing messages from the renderer/router
internal class ProgressMessageHandler
{
    /// <summary>
    /// Upper bound of the bar during preprocessing and passes; anything above it is reached only
    /// through Set.
    /// </summary>
    public const int MaxRoutingPercent = 80;
    private const string WorkerMessage = "ActiveRoute";
    private const string PreProcessPrefix = "PREPROCESS|";
    private const string PreProcessMessage = "Processing board...";
    private const string InfoPrefix = "<INFO>";
    private const string ConflictsPefix = "Conflicts";
    private const string PassStartPrefix = "PASS ";
    private const string CompletionRatePrefix = "Completion rate:";
    private const string PostProcessPrefix = "Post-processing";
    private const string TimePrefix = "time:";
    private const string RouteCompletedPrefix = "route completed";
    private int passMaximum;
    /// <summary>
    /// Starts at -1, so the first PASS line raises it to 0 and places the bar at routingPercent.
    /// </summary>
    private int passCounter;
    /// <summary>
    /// Bar position when InitRouting ran, plus one for each preprocessing line; it is the base of
    /// the pass-based calculation.
    /// </summary>
    private int routingPercent;
    private int currentPercent;
    private string statusMessage;
    private string progressMessage;
    private readonly List<string> log;
    /// <summary>
    /// Percentage text from the latest completion rate line, put in front of post-processing
    /// messages.
    /// </summary>
    public string LastCompletionStr { get; private set; }
    /// <summary>
    /// Integer part before the first dot or percent sign. "12.5%" gives dot 2, percent 4, length 2,
    /// so 12; "0%" gives 0. With no percent sign, or a non-numeric prefix, the result is 0.
    /// </summary>
    public int LastCompletionInt
    {
        get
        {
            int tmp;
            // 0.0299% Total Airwires
            var dotIndex = LastCompletionStr.IndexOf(".", StringComparison.OrdinalIgnoreCase);
            var percentIndex = LastCompletionStr.IndexOf("%", StringComparison.OrdinalIgnoreCase);
            var length = dotIndex < 0 ? percentIndex : Math.Min(dotIndex, percentIndex);
            return length > 0 && int.TryParse(LastCompletionStr.Substring(0, length), out tmp) ? tmp : 0;
        }
    }

    public ProgressMessageHandler(List<string> argLog)
    {
        // The list is shared rather than copied, so Init clears the caller's list.
        log = argLog;
    }

    public void Init()
    {
        log.Clear();
        passMaximum = 1;
        passCounter = -1;
        statusMessage = "";
        progressMessage = "";
        currentPercent = 0;
        LastCompletionStr = "0%"; // so there is a default
        DXP.Utils.PercentInit(WorkerMessage, 100);
    }

    public void InitRouting(int max)
    {
        // Fixes the current bar position as the start that pass progress is spread from.
        passMaximum = max;
        routingPercent = currentPercent;
    }

    public void Finish()
    {
        DXP.Utils.PercentFinish();
    }

    /// <summary>
    /// A null message keeps the previous progress text, so the bar can move without changing the
    /// status.
    /// </summary>
    public void Set(int argPos, string? message = null)
    {
        SetProgressBarPosition(argPos);
        progressMessage = message ?? progressMessage;
        SetRoutingStatusMessage(progressMessage);
    }

    public void HandlePinSwapMessage(string pad1, string pad2)
    {
        log.Add(pad1 + " to " + pad2);
    }

    /// <summary>
    /// Order matters because the first matching prefix wins. The preprocess marker is tested on the
    /// raw line; all other tests run after the info tag is removed and the text is trimmed.
    /// </summary>
    public void HandleLineAdded(object sender, LineAddedEventArgs e)
    {
        var s = e.Line;
        if (s.StartsWith(PreProcessPrefix))
        {
            HandlePreProcessMessage();
            return;
        }

        var infoString = e.Line.Replace(InfoPrefix, "").Trim();
        if (infoString.StartsWith(PassStartPrefix))
        {
            HandlePassStartMessage(infoString);
            return;
        }

        if (infoString.Contains(CompletionRatePrefix))
        {
            HandleCompletionRateMessage(infoString);
            return;
        }

        if (infoString.Contains(ConflictsPefix))
        {
            // Conflict text is appended with no separator and is shown with the next pass or
            // post-processing line.
            statusMessage += infoString;
            return;
        }

        if (infoString.StartsWith(PostProcessPrefix))
        {
            HandlePostProcessMessage(infoString);
            return;
        }

        if (infoString.StartsWith(RouteCompletedPrefix))
        {
            log.Add("Routing Finished");
            return;
        }

        if (!infoString.StartsWith(TimePrefix)) // we don't need to display this to the world
        {
            SetRoutingStatusMessage(infoString);
            log.Add(infoString);
        }
    }

    private void SetRoutingStatusMessage(string message)
    {
        DXP.Utils.StatusBarSetState(3, message);
    }

    /// <summary>
    /// Advances the DXP percent counter by the gap to argPos, and only forward. A lower argPos
    /// updates currentPercent but leaves the bar where it is.
    /// </summary>
    private void SetProgressBarPosition(int argPos)
    {
        currentPercent = argPos;
        DXP.Utils.StatusBarSetState(2, "ActiveRoute - ESC to Cancel");
        var incremented = DXP.Utils.CurrentPercentState().CurrentPercentCount;
        var incrementBy = argPos - incremented;
        if (incrementBy > 0) // yes, it is possible
        {
            DXP.Utils.PercentUpdateByNumber(incrementBy);
        }
    }

    private void HandlePreProcessMessage()
    {
        SetRoutingStatusMessage(PreProcessMessage);
        // Each preprocessing line adds one percent, stopping at MaxRoutingPercent.
        if (routingPercent < MaxRoutingPercent)
        {
            routingPercent++;
            SetProgressBarPosition(routingPercent);
        }
    }

    private void HandlePassStartMessage(string infoString)
    {
        statusMessage = string.IsNullOrEmpty(statusMessage)
            ? infoString
            : statusMessage + " - " + infoString;
        SetRoutingStatusMessage(statusMessage);
        log.Add(statusMessage);

        // Example: routingPercent 20, passMaximum 4, and the third PASS line makes passCounter 2,
        // so the bar goes to 20 + 60*2/4 = 50 in integer math. Passes beyond passMaximum leave the
        // bar unchanged.
        passCounter++;
        if (passCounter <= passMaximum)
        {
            SetProgressBarPosition(routingPercent + ((MaxRoutingPercent - routingPercent) * passCounter) / passMaximum);
        }
    }

    private void HandlePostProcessMessage(string infoString)
    {
        // Flushes the pending pass and conflict text to the status bar and log once, before the
        // post-processing text replaces it.
        if (!string.IsNullOrEmpty(statusMessage))
        {
            SetRoutingStatusMessage(statusMessage);
            log.Add(statusMessage);
            statusMessage = "";
        }

        infoString = LastCompletionStr + " - " + infoString;
        SetRoutingStatusMessage(infoString);
        log.Add(infoString);
    }

    private void HandleCompletionRateMessage(string infoString)
    {
        // Completion rate: 0% (Total Airwires: 97, Permanent: 0, Broken & Regular: 97)
        var percentPositionAfterNumber = infoString.IndexOf('%');
        // From the sample above: index 0, startIndex 0+16+1 = 17 (the +1 skips the space), and the
        // percent sign sits at 18, so the substring is the two characters "0%".
        var index = infoString.IndexOf(CompletionRatePrefix, StringComparison.Ordinal);
        var startIndex = index + CompletionRatePrefix.Length + 1;
        if (startIndex < percentPositionAfterNumber)
        {
            LastCompletionStr = infoString.Substring(startIndex, percentPositionAfterNumber - startIndex + 1);
        }

        // Any text before the prefix is logged on its own, and only the completion part is kept
        // for the status.
        if (index > 0)
        {
            log.Add(infoString[..index].Replace("." + Environment.NewLine, "."));
            infoString = infoString.Substring(index);
        }

        // Line breaks become periods so the status is one line. This replaces earlier status text
        // rather than appending to it.
        statusMessage = infoString.Replace("  " + Environment.NewLine, ".");
        statusMessage = statusMessage.Replace(Environment.NewLine, ".");
    }
}
