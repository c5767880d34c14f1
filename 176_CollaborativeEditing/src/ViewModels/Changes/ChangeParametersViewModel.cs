/*
 * Leaf row that shows one property change as a before/after pair. ValueBefore carries the old
 * value followed by an arrow and ValueAfter carries the new value, so a view can show "old ➝ new".
 * Rows built from comparison differences replace the pair with a single localized word when the
 * object was removed or when either value is an MD5 hash.
 */
using CollaborativeEditing.Enums;
using CollaborativeEditing.Helpers;
using RT_Comparison.Interfaces;
using SR = CollaborativeEditing.Resources.Resources;

namespace CollaborativeEditing.ViewModels.Changes;

public class ChangeParametersViewModel : BaseChangeViewModel
{
    private string valueBefore;

    private string valueAfter;

    public ChangeParametersViewModel(string name, string oldValue, string newValue, ChangesKind changesKind)
        : base(name, ViewModelKind.Property)
    {
        ValueBefore = oldValue + " ➝ ";
        ValueAfter = newValue;
        ChangesKind = changesKind;
    }

    public ChangeParametersViewModel(string name, ICMP_ObjectDifference diff, ICMP_SimplePropertyDifference propValue)
        : base(name, ViewModelKind.Property)
    {
        // The change kind is mapped first because a removal returns before any property value is
        // read.
        ChangesKind = ChangesKindHelper.MapChangesKind(diff.GetChangesKind());

        if (ChangesKind == ChangesKind.Removed)
        {
            ValueBefore = SR.DataModel_Removed;
            ValueAfter = string.Empty;
            return;
        }

        string oldValue = propValue.GetOldValue();
        string newValue = propValue.GetNewValue();

        // If either side is an MD5 hash, only the changed text is shown. Plain values such as old
        // "10" and new "12" reach the end instead and give "10 ➝ " and "12".
        if (StringHelpers.IsMD5Hash(propValue.GetOldValue()) || StringHelpers.IsMD5Hash(propValue.GetNewValue()))
        {
            ValueBefore = SR.DataModel_Changed;
            ValueAfter = string.Empty;
            return;
        }

        ValueBefore = oldValue + " ➝ ";
        ValueAfter = newValue;
    }

    public ChangeParametersViewModel(ICMP_ObjectDifference diff, ICMP_SimplePropertyDifference propValue)
        : this(ObjectNameHelper.GetPropName(diff, propValue), diff, propValue)
    {
    }

    /// <summary>
    /// The chained constructors first take the name from ObjectNameHelper.GetPropName and fill the
    /// values, and only then is Parent set.
    /// </summary>
    public ChangeParametersViewModel(BaseChangeViewModel parent, ICMP_ObjectDifference diff, ICMP_SimplePropertyDifference propValue)
    : this(diff, propValue)
    {
        Parent = parent;
    }

    public BaseChangeViewModel Parent { get; set; }

    public string ValueBefore
    {
        get { return valueBefore; }
        set { Set(ref valueBefore, value); }
    }

    public string ValueAfter
    {
        get { return valueAfter; }
        set { Set(ref valueAfter, value); }
    }

    /// <summary>
    /// This is false for removed and hashed rows, whose ValueAfter is empty.
    /// </summary>
    public bool IsValueAfterExist => !string.IsNullOrEmpty(ValueAfter);

    public override bool IsLastLevel => true;

    public override void SetChildrenSelected(bool selected)
    {
    }
}
