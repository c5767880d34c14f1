/*
 * Wraps a GUID and a display string in a bindable view model that also implements IConvertible
 * with fixed answers, and derives a selectable category template that tells its parent settings
 * view model when its selection flag changes.
 */
using System;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels;

/// <summary>
/// Reports a String type code. ToString and ToType return DisplayValue, ToChar returns its first
/// character or a space when it is null, and ToBoolean returns true. Numeric conversions return
/// zero, ToDateTime returns DateTime.MinValue, and the byte conversions throw InvalidCastException.
/// </summary>
public class BaseDisplayViewModel : NotifyPropertyChangedBase, IConvertible
{
    public string? DisplayValue { get; }
    public string Guid { get; }

    public BaseDisplayViewModel(string guid, string displayValue)
    {
        DisplayValue = displayValue;
        Guid = guid;
    }
    
    public TypeCode GetTypeCode()
    {
        return TypeCode.String;
    }

    public bool ToBoolean(IFormatProvider provider)
    {
        return true;
    }

    public char ToChar(IFormatProvider provider)
    {
        return DisplayValue?[0] ?? ' ';
    }

    public sbyte ToSByte(IFormatProvider provider)
    {
        throw new InvalidCastException();
    }

    public byte ToByte(IFormatProvider provider)
    {
        throw new InvalidCastException();
    }

    public short ToInt16(IFormatProvider provider)
    {
        return 0;
    }

    public ushort ToUInt16(IFormatProvider provider)
    {
        return 0;
    }

    public int ToInt32(IFormatProvider provider)
    {
        return 0;
    }

    public uint ToUInt32(IFormatProvider provider)
    {
        return 0;
    }

    public long ToInt64(IFormatProvider provider)
    {
        return 0;
    }

    public ulong ToUInt64(IFormatProvider provider)
    {
        return 0;
    }

    public float ToSingle(IFormatProvider provider)
    {
        return 0;
    }

    public double ToDouble(IFormatProvider provider)
    {
        return 0;
    }

    public decimal ToDecimal(IFormatProvider provider)
    {
        return 0;
    }

    public DateTime ToDateTime(IFormatProvider provider)
    {
        return DateTime.MinValue;
    }

    public string ToString(IFormatProvider provider)
    {
        return DisplayValue!;
    }

    public object ToType(Type conversionType, IFormatProvider provider)
    {
        return DisplayValue!;
    }
}

public class CategoryTemplateViewModel : BaseDisplayViewModel
{
    private bool isSelected;

    public SettingsCategoryTemplatesViewModel ParentViewModel { get; private set; }
    public string FolderGuid { get; }
    public string FolderPath { get; }
    public bool IsSelected
    {
        get => isSelected;
        set
        {
            // The parent is notified only when Set reports that the stored value changed, so
            // assigning the current value again raises no notification.
            if (Set(ref isSelected, value))
            {
                ParentViewModel.OnSelectedTemplatesChanged();
            }
        }
    }

    public CategoryTemplateViewModel(SettingsCategoryTemplatesViewModel parentViewModel, string displayValue, string guid, string folderGuid, string folderPath, bool isSelected)
        : base(guid, displayValue)
    {
        FolderGuid = folderGuid;
        FolderPath = folderPath;
        // ParentViewModel must be assigned before IsSelected, because the setter calls into the
        // parent; passing true here therefore notifies the parent during construction.
        ParentViewModel = parentViewModel;
        IsSelected = isSelected;
    }
}
