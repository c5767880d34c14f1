/*
 * Wraps a PinObject as a row in a checkable list. Designator, descriptor and name are read
 * straight from the model, and the IsChecked flag raises change notification through SetProperty.
 */
using PDNA.DataModel;
using PDNAnalyzer.WPF.ViewModel;

namespace PDNAnalyzer.WPF.Dialogs;
public class PinItem : ViewModelBase<PinObject>
{
    public string Designator
    {
        get
        {
            return Model.Designator;
        }
    }
    public string Descriptor
    {
        get
        {
            return Model.Descriptor;
        }
    }
    public string Name
    {
        get
        {
            return Model.Name;
        }
    }
    private bool isChecked;
    public bool IsChecked
    {
        get
        {
            return isChecked;
        }
        set
        {
            SetProperty(ref isChecked, value);
        }
    }
    public PinItem(PinObject pin)
    {
        Model = pin;
        // Starts unchecked; TerminalDataItem checks it when it builds its list.
        IsChecked = false;
    }
}
