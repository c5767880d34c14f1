using Melnotro.SimData.DocumentViews.Common;
using Melnotro.Controls.Wpf;

namespace Melnotro.SimData.DocumentViews.Model;

/// <summary>The chart's two measurement cursors, A and B (indices 0 and 1 of the chart).</summary>
public enum CursorIndex
{
    A = 0,
    B = 1,
}

/// <summary>
/// One row of the cursor grid: the cursor, the wave it sits on and its X and Y texts (edited by
/// the user; the view model listens for the edits).
/// </summary>
public class Cursor : NotifyPropertyChangedBase
{
    private string x;
    private string y;

    [Clipboard(0, "Cursor")]
    public CursorIndex Index { get; set; }

    [Clipboard(1, "Wave")]
    public string WaveName { get; set; }

    [Clipboard(2)]
    public string X { get => x; set => Set(ref x, value); }

    [Clipboard(3)]
    public string Y { get => y; set => Set(ref y, value); }

    public Cursor Clone() => new Cursor { Index = Index, WaveName = WaveName, X = X, Y = Y };
}
