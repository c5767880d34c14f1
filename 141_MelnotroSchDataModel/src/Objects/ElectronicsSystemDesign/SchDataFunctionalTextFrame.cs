/*
 * A text frame with a vertical alignment, a hidden flag and an optional key component. SetDefault
 * clears the key component to null, and CopyFieldsTo gives the target its own key component object
 * rather than the source's.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;

[SdkPublic]
public class SchDataFunctionalTextFrame : SchDataTextFrame, ISchDataFunctionalTextFrame
{
    [SdkPublic]
    public TVerticalAlign VerticalAlignment { get; set; }

    [SdkPublic]
    public bool IsHidden { get; set; }

    [SdkPublic]
    public ISchDataKeyComponent KeyComponent { get; set; }

    public SchDataFunctionalTextFrame(ISch_BasicContainer owner,
                                      TObjectId objectId) : base(owner, objectId)
    {
    }

    [SdkPublic]
    public override void CopyFieldsTo(ISchDataObject dataObject)
    {
        base.CopyFieldsTo(dataObject);

        if (dataObject is ISchDataFunctionalTextFrame copyTextFrame)
        {
            copyTextFrame.VerticalAlignment = VerticalAlignment;
            copyTextFrame.IsHidden = IsHidden;
            // The copy gets a new SchDataKeyComponent with the same strings, but PinFunctions and
            // PinSymbolicNames are assigned by reference, so both frames share those dictionaries.
            // A null component stays null.
            copyTextFrame.KeyComponent = KeyComponent == null
                ? null
                : new SchDataKeyComponent
                {
                    UniqueId = KeyComponent.UniqueId,
                    FamilyDescription = KeyComponent.FamilyDescription,
                    PinFunctions = KeyComponent.PinFunctions,
                    PinSymbolicNames = KeyComponent.PinSymbolicNames
                };
        }
    }

    [SdkPublic]
    public override void SetDefault(TUnitSystem unit)
    {
        base.SetDefault(unit);

        VerticalAlignment = TVerticalAlign.eVerticalAlign_Bottom;
        IsHidden = false;
        KeyComponent = null;
    }
}
