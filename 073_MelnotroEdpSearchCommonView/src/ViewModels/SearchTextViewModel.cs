using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.Search.Common.View.ViewModels;

/// <summary>
/// The text of a search box over a list: each change of the text is applied to the list.
/// </summary>
public class SearchTextViewModel : NotifyPropertyChangedBase
{
    private readonly Action<string> apply;
    private string value = string.Empty;

    public SearchTextViewModel(Action<string> apply)
    {
        this.apply = apply;
    }

    public string Value
    {
        get => value;
        set
        {
            if (Set(ref this.value, value ?? string.Empty))
            {
                apply(this.value);
            }
        }
    }

    /// <summary>Applies the text again (after the list changed).</summary>
    public void Reapply() => apply(value);
}
