using Melnotro.Har.Base.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Utils;

namespace Melnotro.Har.Base.DesignUtils;

/// <summary>
/// Selects component pins by current part, hidden state and display mode.
/// </summary>
public static class HarnessDocumentModelBuilderUtils
{
    #region Data component pins collecting

    /// <summary>
    /// A pin qualifies when it belongs to the current part or to part 0, and is not hidden unless
    /// the component shows hidden pins. Because &amp;&amp; binds looser than |, the hidden test
    /// reads as (!hidden | show). For example, a hidden pin of part 0 is kept only when
    /// ShowHiddenPins is true.
    /// </summary>
    public static IEnumerable<HarnessPinBase> CollectDataPinsFromCurrentPartAndDisplayMode(
        HarnessComponentBase dataComponent)
    {
        // Collect all pins from current part
        var dataComponentCurrentPartId = dataComponent.DataObject.GetCurrentPartID();
        var dataComponentShowHiddenPins = dataComponent.DataObject.GetShowHiddenPins();

        return CollectDataPins(dataComponent,
            dataPin => (dataPin.DataObject.GetOwnerPartId() == dataComponentCurrentPartId ||
                        dataPin.DataObject.GetOwnerPartId() ==
                        0) && !dataPin.DataObject.GetIsHidden() | dataComponentShowHiddenPins);
    }

    public static IEnumerable<ISchDataHarnessPin> CollectDataPinsFromCurrentPartAndDisplayMode(
        ISchDataHarnessComponent dataComponent)
    {
        // Collect all pins from current part
        var dataComponentCurrentPartId = dataComponent.GetCurrentPartID();
        var dataComponentShowHiddenPins = dataComponent.GetShowHiddenPins();

        return CollectDataPins(dataComponent,
            dataPin => (dataPin.GetOwnerPartId() == dataComponentCurrentPartId ||
                        dataPin.GetOwnerPartId() ==
                        0) && !dataPin.GetIsHidden() | dataComponentShowHiddenPins);
    }

    /// <summary>
    /// Applies the same hidden-pin rule but does not compare part ids.
    /// </summary>
    public static IEnumerable<ISchDataHarnessPin> CollectDataPinsFromCurrentDisplayMode(
        ISchDataHarnessComponent dataComponent)
    {
        var dataComponentShowHiddenPins = dataComponent.GetShowHiddenPins();

        return CollectDataPins(dataComponent, dataPin => !dataPin.GetIsHidden() | dataComponentShowHiddenPins);
    }

    /// <summary>
    /// With more than one display mode, pins must also match the component's current display mode.
    /// With one or none, the mode is not compared.
    /// </summary>
    private static IEnumerable<ISchDataHarnessPin> CollectDataPins(ISchDataHarnessComponent dataComponent,
        Predicate<ISchDataHarnessPin> isDataPinValid)
    {
        // Performance optimization when component is single-part, and hence not multi-part
        if (dataComponent.GetDisplayModeCount() <= 1)
            return dataComponent.GetObjects(isDataPinValid);

        // Collect all pins from current part and mode
        // IMPORTANT: For mechanical component, part ID is ignored and current part ID is a part ID regardless of GraphicalLocking value
        //            This is also true for appearing of part direction in Library component asset
        var dataComponentDisplayMode = dataComponent.GetDisplayMode();

        return dataComponent.GetObjects<ISchDataHarnessPin>(dataPin =>
            isDataPinValid(dataPin) && dataPin.GetOwnerPartDisplayMode() == dataComponentDisplayMode);
    }

    /// <summary>
    /// Entries of HarnessPins that are not HarnessPinBase are never returned.
    /// </summary>
    private static IEnumerable<HarnessPinBase> CollectDataPins(HarnessComponentBase dataComponent,
        Predicate<HarnessPinBase> isDataPinValid)
    {
        // Performance optimization when component is single-part, and hence not multi-part
        if (dataComponent.DataObject.GetDisplayModeCount() <= 1)
        {
            return dataComponent.HarnessPins.OfType<HarnessPinBase>().Where(harnessPin => isDataPinValid(harnessPin));
        }

        // Collect all pins from current part and mode
        // IMPORTANT: For mechanical component, part ID is ignored and current part ID is a part ID regardless of GraphicalLocking value
        //            This is also true for appearing of part direction in Library component asset
        var dataComponentDisplayMode = dataComponent.DataObject.GetDisplayMode();

        return dataComponent.HarnessPins.OfType<HarnessPinBase>().Where(harnessPin => isDataPinValid(harnessPin) &&
            ((ISchDataPin)harnessPin.DataObject).GetOwnerPartDisplayMode() ==
            dataComponentDisplayMode);
    }

    #endregion
}
