/*
 * Exports a view model class through MEF under a string contract built from a dialog or popup
 * type, with IViewModel as the exported type; the public helpers rebuild that same contract for
 * lookups.
 */
using System;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Services.DialogDirector;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels;

[MetadataAttribute]
[AttributeUsage(AttributeTargets.Class)]
public class ViewModelAttribute : ExportAttribute
{
    public ViewModelAttribute(DialogType dialogType) : base(GetContractByType(dialogType), typeof(IViewModel))
    {
    }

    public ViewModelAttribute(PopupType popupType) : base(GetContractByType(popupType), typeof(IViewModel))
    {
    }

    public static string GetContractByType(DialogType itemType)
    {
        return GetContractByTypeImpl(itemType.ToString());
    }

    private static string GetContractByTypeImpl(string itemType)
    {
        // The suffix is the class name with "Attribute" removed, which is "ViewModel", so an enum
        // value named Foo yields "FooViewModel".
        return itemType + nameof(ViewModelAttribute).Replace(nameof(Attribute), string.Empty);
    }

    public static string GetContractByType(PopupType itemType)
    {
        return GetContractByTypeImpl(itemType.ToString());
    }
}
