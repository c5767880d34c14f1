/*
 * Wraps one allowed value of a select field with a selection flag. When IsSelected is set, it
 * passes the option's Id to the given callback, which may be null.
 */
using Melnotro.Comments.Contracts.Model;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.ViewModels.TaskProperties;

public class PropertyOptionViewModel(AllowedValueModel model, Action<string> valueChangedCallback) : NotifyPropertyChangedBase
{
    private bool isSelected;

    public string Id => model.Id;
    public string Name => model.Name;
    public string IconUrl => model.IconUrl;

    public bool IsSelected
    {
        get => isSelected;
        set
        {
            SetAndRun(ref isSelected, value, () =>
            {
                valueChangedCallback?.Invoke(Id);
            });
        }
    }

    public AllowedValueModel GetModel()
    {
        return model;
    }
}
