/*
 * Exposes a label's list of associated harness components, stored as entries on its data object.
 * Reads resolve an entry through its owner and cast it to ISch_HarnessComponent, returning null
 * when the owner is not one. Adds and replacements go through HarnessAssociatedPartUtils, while
 * removals edit the list directly.
 */
#nullable enable
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness;

public class SchHarnessAssociatedPartsOwner : SchLabel, ISch_HarnessAssociatedPartsOwner
{
    protected SchHarnessAssociatedPartsOwner(SchDataHarnessAssociatedPartsOwner dataObject) : base(dataObject)
    {
        // A null argument falls back to the data object already held by the base class, cast to
        // this type.
        DataObject = dataObject ?? (SchDataHarnessAssociatedPartsOwner)((SchContainer)this).DataObject;
    }

    private SchDataHarnessAssociatedPartsOwner DataObject { get; }

    public void RemoveAssociatedPart(int index)
    {
        DataObject.AssociatedParts.RemoveAt(index);
    }

    public void RemoveAllAssociatedParts()
    {
        DataObject.AssociatedParts.Clear();
    }

    public bool AddAssociatedPart(ISch_HarnessComponent part)
    {
        return HarnessAssociatedPartUtils.AddAssociatedPart(DataObject, part);
    }

    public bool SetAssociatedPart(int index, ISch_HarnessComponent part)
    {
        return HarnessAssociatedPartUtils.SetAssociatedPart(DataObject, index, part);
    }

    public ISch_HarnessComponent? GetAssociatedPart(int index)
    {
        return DataObject.AssociatedParts[index].GetOwner() as ISch_HarnessComponent;
    }

    public ISch_HarnessComponent? GetAssociatedPartByUniqueId(string uniqueId)
    {
        // Returns the first entry whose unique id matches regardless of case, or null when none
        // matches.
        return DataObject.AssociatedParts
            .FirstOrDefault(associatedPart => associatedPart.GetUniqueId().EqualsIgnoreCase(uniqueId))
            ?.GetOwner() as ISch_HarnessComponent;
    }

    public int GetAssociatedPartsCount()
    {
        return DataObject.AssociatedParts.Count;
    }

    public bool SetFirstAssociatedPart(ISch_HarnessComponent part)
    {
        // An empty list has no slot 0 to replace, so the part is appended instead.
        if (DataObject.AssociatedParts.Count == 0)
        {
            return AddAssociatedPart(part);
        }

        return SetAssociatedPart(0, part);
    }

    public ISch_HarnessComponent? GetFirstAssociatedPart()
    {
        // Checked first so that an empty list returns null instead of indexing slot 0.
        if (DataObject.AssociatedParts.Count == 0)
        {
            return null;
        }

        return GetAssociatedPart(0);
    }
}
