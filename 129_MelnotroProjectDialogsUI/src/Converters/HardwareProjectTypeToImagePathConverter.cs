/*
 * Maps a THardwareProjectType value to an icon path by translating it into a document kind name
 * and asking ConfirmSaveHelper for that kind's icon.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Rt_EDMS;
using Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog.Helpers;

namespace Melnotro.ProjectDialogs.UI.Converters;

[ValueConversion(typeof(string), typeof(string))]
public class HardwareProjectTypeToImagePathConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null, or a value that is not a defined member, returns an empty path without calling the
        // helper.
        if (value == null || !Enum.IsDefined(typeof(THardwareProjectType), value))
        {
            return string.Empty;
        }

        var projectType = (THardwareProjectType)value;

        var kindName = string.Empty;

        // Defined members not listed here keep an empty kind name, which is still passed to the
        // helper.
        switch (projectType)
        {
            case THardwareProjectType.hwPCB:
                kindName = "PCBPROJECT";
                break;
            case THardwareProjectType.hwSoD:
                kindName = "SystemDesign";
                break;
            case THardwareProjectType.hwHarness:
                kindName = "HarnessProject";
                break;
        }

        return ConfirmSaveHelper.GetIconPathFromDocumentKind(kindName);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
