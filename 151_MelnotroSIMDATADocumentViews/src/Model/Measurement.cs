using Melnotro.SimData.DocumentViews.Common;
using Melnotro.Controls.Wpf;

namespace Melnotro.SimData.DocumentViews.Model;

/// <summary>
/// One row of the measurements between the two cursors: its name, the X (or frequency) text and
/// the value text. Copied to the clipboard in that order.
/// </summary>
public class Measurement : NotifyPropertyChangedBase
{
    private string x = string.Empty;
    private string value = string.Empty;

    public Measurement(string name, string value = "")
    {
        Name = name;
        this.value = value;
    }

    [Clipboard(0)]
    public string Name { get; }

    [Clipboard(1)]
    public string X { get => x; set => Set(ref x, value); }

    [Clipboard(2)]
    public string Value { get => value; set => Set(ref this.value, value); }
}
