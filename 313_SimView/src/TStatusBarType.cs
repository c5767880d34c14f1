namespace SimView;

/// <summary>
/// Status bar fields the chart editor clears, as (int) numbers for DXP.Utils.StatusBarSetState. The
/// host's own numbers are in no file: members in the order the files first use them, plain sequential.
/// </summary>
public enum TStatusBarType
{
    compatible_text,
    compatible_text_ansi,
    x
}

/// <summary>
/// Status bar state set when a wave label shows its hint (numbered as TStatusBarType is).
/// </summary>
public enum TStatusBarStates
{
    esbHintSet
}
