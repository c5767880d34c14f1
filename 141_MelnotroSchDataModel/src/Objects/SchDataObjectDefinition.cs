/*
 * Captures a schematic component's identity and a normalized copy of its graphics as a reusable
 * definition, and later rebuilds those graphics inside another object. FillDataObjectDefinition
 * copies the library and vault identifiers and may reset the source component's pose. It then adds
 * a line tracing the first pin, replicates the component's first-level graphics shifted by that
 * pin's end point, and stores the owner's graphical hash. Equality and hashing cover the
 * identifiers and that hash, but not DefinitionId or the child graphics.
 * AddToDefinitionListForSave flattens the definition and its container children into a save list,
 * and CopyToObject turns the stored graphics into engine objects under a target.
 */
namespace Melnotro.Sch.DataModel.Objects;

using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using DataModel.Extensions;
using DataModel.Iterator;
using DataModel.Utils;
using Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using System;
using System.Linq;
using System.Xml.Serialization;

public class SchDataObjectDefinition : SchDataGraphicalObject, ISchDataObjectDefinition, IEquatable<SchDataObjectDefinition>
{
    #region Constructors

    /// <summary>
    /// Only this constructor assigns DefinitionId, a fresh random GUID string per definition; the
    /// copy constructor below sets nothing itself.
    /// </summary>
    public SchDataObjectDefinition(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) :
        base(owner, objectId)
    {
        DefinitionId = Guid.NewGuid().ToString();
    }

    public SchDataObjectDefinition(SchDataObjectDefinition dataHarnessAssociatedPart) :
        base(dataHarnessAssociatedPart)
    {
    }

    #endregion Constructors

    #region IEquatable<SchDataObjectDefinition>
    
    /// <summary>
    /// ReferenceEquals is used for the left operand so the null check does not re-enter this
    /// operator; null == null is true, and every other pairing defers to Equals.
    /// </summary>
    public static bool operator ==(SchDataObjectDefinition obj1, SchDataObjectDefinition obj2)
    {
        if (ReferenceEquals(obj1, null))
        {
            return ReferenceEquals(obj2, null);
        }
        return obj1.Equals(obj2);
    }

    public static bool operator !=(SchDataObjectDefinition e1, SchDataObjectDefinition e2)
    {
        return !(e1 == e2);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as SchDataObjectDefinition);
    }

    public bool Equals(SchDataObjectDefinition other)
    {
        // This goes through operator ==, which for a non-null argument calls other.Equals(null);
        // that inner call returns false, so the comparison proceeds.
        if (other == null) return false;

        // Strings compare with OrdinalIgnoreCase, so GUIDs differing only in letter case match,
        // and two nulls count as equal. DefinitionId is not compared, so two separately created
        // definitions of the same part with the same Hash are equal.
        return string.Equals(VaultGUID, other.VaultGUID, StringComparison.OrdinalIgnoreCase)
               && string.Equals(ItemGUID, other.ItemGUID, StringComparison.OrdinalIgnoreCase)
               && string.Equals(RevisionGUID, other.RevisionGUID, StringComparison.OrdinalIgnoreCase)
               && string.Equals(DesignItemId, other.DesignItemId, StringComparison.OrdinalIgnoreCase)
               && string.Equals(SourceLibraryName, other.SourceLibraryName, StringComparison.OrdinalIgnoreCase)
               && string.Equals(LibReference, other.LibReference, StringComparison.OrdinalIgnoreCase)
               && UseLibraryName == other.UseLibraryName
               && string.Equals(DatabaseTableName, other.DatabaseTableName, StringComparison.OrdinalIgnoreCase)
               && UseDBTableName == other.UseDBTableName
               && string.Equals(TargetFileName, other.TargetFileName, StringComparison.OrdinalIgnoreCase)
               && string.Equals(LibraryPath, other.LibraryPath, StringComparison.OrdinalIgnoreCase)
               && string.Equals(Hash, other.Hash, StringComparison.OrdinalIgnoreCase);

    }

    public override int GetHashCode()
    {
        // Folds the same twelve fields that Equals compares, using the same case-insensitive
        // comparer so equal objects hash alike; null strings add 0, and unchecked lets the
        // multiply by 397 wrap. Example: with every string null, UseLibraryName true and
        // UseDBTableName false, the UseLibraryName step yields 1, and the five later steps each
        // multiply by 397, giving 397 to the fifth power wrapped to 32 bits.
        unchecked
        {
            var hashCode = (VaultGUID != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(VaultGUID) : 0);
            hashCode = (hashCode * 397) ^ (ItemGUID != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(ItemGUID) : 0);
            hashCode = (hashCode * 397) ^ (RevisionGUID != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(RevisionGUID) : 0);
            hashCode = (hashCode * 397) ^ (DesignItemId != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(DesignItemId) : 0);
            hashCode = (hashCode * 397) ^ (SourceLibraryName != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(SourceLibraryName) : 0);
            hashCode = (hashCode * 397) ^ (LibReference != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(LibReference) : 0);
            hashCode = (hashCode * 397) ^ UseLibraryName.GetHashCode();
            hashCode = (hashCode * 397) ^ (DatabaseTableName != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(DatabaseTableName) : 0);
            hashCode = (hashCode * 397) ^ UseDBTableName.GetHashCode();
            hashCode = (hashCode * 397) ^ (TargetFileName != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(TargetFileName) : 0);
            hashCode = (hashCode * 397) ^ (LibraryPath != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(LibraryPath) : 0);
            hashCode = (hashCode * 397) ^ (Hash != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(Hash) : 0);
            return hashCode;
        }
    }

    #endregion IEquatable<SchDataObjectDefinition>

    #region ISchDataObjectDefinition fields

    public string DefinitionId { get; set; }

    /// <summary>
    /// Set by FillDataObjectDefinition; null when the component's owner is not a SchComponent.
    /// </summary>
    public string Hash { get; set; }

    public string VaultGUID { get; set; }
    public string ItemGUID { get; set; }
    public string RevisionGUID { get; set; }
    public string DesignItemId { get; set; }
    public string SourceLibraryName { get; set; }
    public string LibReference { get; set; }
    public bool UseLibraryName { get; set; }
    public string DatabaseTableName { get; set; }
    public bool UseDBTableName { get; set; }
    public string TargetFileName { get; set; }
    public string LibraryPath { get; set; }

    #endregion ISchDataObjectDefinition fields

    #region ISchDataObjectDefinition Methods

    /// <summary>
    /// A null component leaves the definition untouched. Identifiers are copied before the graphics
    /// step because that step may rotate and move the source component, and the hash is read last,
    /// after any such reset.
    /// </summary>
    public void FillDataObjectDefinition(ISchDataComponent component, bool forceRotation, bool needsCorrection)
    {
        if (component == null)
        {
            return;
        }

        CopyIdentifyingData(component);
        CopyGraphicalData(component, forceRotation, needsCorrection);

        Hash = (component.GetOwner() as SchComponent)?.GetGraphicalHash();
    }

    #endregion ISchDataObjectDefinition Methods

    #region SchDataGraphicalObject methods

    /// <summary>
    /// Changes the source component, not the definition. It clears mirroring, rotates the component
    /// about the origin by eRotate180 turned right by the pin orientation, then places it at (0,
    /// 0).
    /// </summary>
    private void ResetComponentPosition(ISchDataComponent component, Rt_Schematic.TRotationBy90 pinOrientation)
    {
        component.SetIsMirrored(false);
        (component.GetOwner() as SchComponent)?.RotateBy90(new rt_basic.TLocation { X = 0, Y = 0 }, Rt_Schematic.TRotationBy90.eRotate180.RotateRight(pinOrientation));
        component.MoveToXY(0, 0);
    }

    /// <summary>
    /// Builds a line from the pin's location to its outer end, found by adding the pin length along
    /// the orientation: +X for eRotate0, +Y for eRotate90, -X for eRotate180, -Y for eRotate270.
    /// Any other value gives a zero-length line. Example: a pin at (100, 50) with length 30 and
    /// orientation eRotate0 ends at (130, 50). The line is shifted by (-130, -50), and those same
    /// values are returned as pinDX and pinDY.
    /// </summary>
    private ISchDataLine CreateLineFromPin(ISchDataPin pin, out int pinDX, out int pinDY)
    {
        rt_basic.TLocation pinLocation = pin.GetLocation();
        rt_basic.TLocation location2 = pinLocation;
        uint color = pin.GetColor();

        switch (pin.GetOrientation())
        {
            case Rt_Schematic.TRotationBy90.eRotate0:
                location2.X += pin.GetPinLength();
                break;

            case Rt_Schematic.TRotationBy90.eRotate90:
                location2.Y += pin.GetPinLength();
                break;

            case Rt_Schematic.TRotationBy90.eRotate180:
                location2.X -= pin.GetPinLength();
                break;

            case Rt_Schematic.TRotationBy90.eRotate270:
                location2.Y -= pin.GetPinLength();
                break;
        }

        SchDataLine line = new SchDataLine(null, Rt_Schematic.TObjectId.eLine);
        line.SetIsAccessible(false);
        line.MoveToXY(pinLocation.X, pinLocation.Y);
        line.SetLineStyle(Rt_Schematic.TLineStyle.eLineStyleSolid);
        line.SetLineWidth(Rt_Schematic.TSize.eSmall);
        line.SetCorner(location2);
        line.SetColor(color);
        line.MoveByXY(-location2.X, -location2.Y);

        pinDX = -location2.X;
        pinDY = -location2.Y;
        return line;
    }

    private void CopyIdentifyingData(ISchDataComponent component)
    {
        VaultGUID = component.GetVaultGUID();
        ItemGUID = component.GetItemGUID();
        RevisionGUID = component.GetRevisionGUID();
        DesignItemId = component.GetDesignItemId();
        SourceLibraryName = component.GetSourceLibraryName();
        LibReference = component.GetLibReference();
        UseLibraryName = component.GetUseLibraryName();
        DatabaseTableName = component.GetDatabaseTableName();
        UseDBTableName = component.GetUseDBTableName();
        TargetFileName = component.GetTargetFileName();
        LibraryPath = component.GetLibraryPath();
    }

    /// <summary>
    /// Only the first pin among the component's direct children is used. The component is reset
    /// when forceRotation is set, or when needsCorrection is set and that pin is not at eRotate0.
    /// With no pin the orientation counts as eRotate0, so needsCorrection alone does nothing. The
    /// reset happens before the pin line is built, so the offset reflects the new pose.
    /// </summary>
    private void CopyGraphicalData(ISchDataComponent component, bool forceRotation, bool needsCorrection)
    {
        int offsetX = 0;
        int offsetY = 0;
        SchDataIterator iter = new(component);
        iter.SetDepth(RT_SchDataModel.TLookupDepth.eLookupFirstLevel);
        iter.AddObjectIdFilter(new Rt_Schematic.TObjectSet(new[] { Rt_Schematic.TObjectId.ePin }));
        ISchDataPin pin = iter.GetObjects<ISchDataPin>().FirstOrDefault();

        Rt_Schematic.TRotationBy90 pinOrientation = pin != null ? pin.GetOrientation() : Rt_Schematic.TRotationBy90.eRotate0;
        if ((needsCorrection && pinOrientation != Rt_Schematic.TRotationBy90.eRotate0) || forceRotation)
        {
            ResetComponentPosition(component, pinOrientation);
        }

        // With no pin, offsetX and offsetY stay 0 and the graphics are copied unshifted.
        if (pin != null)
        {
            Add(CreateLineFromPin(pin, out offsetX, out offsetY));
        }

        // The same iterator is reused, so the pin filter is cleared before the graphical-object
        // filter is added.
        iter.ClearFilterList();
        iter.SetDepth(RT_SchDataModel.TLookupDepth.eLookupFirstLevel);
        iter.AddObjectIdFilter(RtSchematicExt.GraphicalObjectsSet);

        foreach (RT_SchDataModel.ISchDataObject definition in iter)
        {
            // Each direct graphical child is replicated rather than moved. The copy is shifted by
            // the pin offset, so all copies keep their placement relative to the pin's outer end.
            ISchDataGraphicalObject graphicalObject = definition.Replicate() as ISchDataGraphicalObject;
            graphicalObject.MoveByXY(offsetX, offsetY);
            Add(graphicalObject);
        }
    }

    /// <summary>
    /// The definition is appended first so its index is known. If the list already holds 3 items,
    /// the definition lands at index 3, and each direct ISchDataContainer child gets owner index 3
    /// and is appended after it.
    /// </summary>
    public void AddToDefinitionListForSave(RT_SchDataModel.ISchDataObjectList list)
    {
        list.Add(this);
        SetIndexInSheetForSave(-1);
        int ownerIndex = list.Count() - 1;
        SchDataIterator iter = new(this);
        iter.SetDepth(RT_SchDataModel.TLookupDepth.eLookupFirstLevel);
        foreach (ISchDataContainer item in iter.Where(o => o is ISchDataContainer).Cast<ISchDataContainer>())
        {
            item.SetOwnerIndexForSave(ownerIndex);
            list.Add(item);
        }
    }

    public void CopyToObject(SCHInterfaces.IGraphicalObject graphicalObject, 
        Rt_Schematic.TRotationBy90 orientation = Rt_Schematic.TRotationBy90.eRotate0)
    {
        // The target's location is saved and the target sits at the origin while replicas are
        // added. The finally block restores the location and recomputes the size even if creation
        // throws.
        Rt_Schematic.TUnitSystem eUnit = graphicalObject.GetDocument().GetState_UnitSystem();
        rt_basic.TLocation location = graphicalObject.GetState_Location();
        graphicalObject.MoveToXY(0, 0);
        try
        {
            rt_basic.TLocation location2 = default;
            SchDataIterator iter = new(this);
            iter.SetDepth(RT_SchDataModel.TLookupDepth.eLookupFirstLevel);
            foreach (RT_SchDataModel.ISchDataObject item in iter.Where(o => o is ISchDataGraphicalObject))
            {
                RT_SchDataModel.ISchDataObject schDataObject = item.Replicate();
                // Replicas are marked to be ignored on save, and any factory result that is not a
                // SchGraphicalObject is dropped. A rotation other than eRotate0 turns about the
                // origin, since location2 stays default.
                schDataObject.SetIgnoreOnSave(true);
                if (ObjectsFactory.Instance.CreateObjectByDataObject(schDataObject, eUnit) is SchGraphicalObject schGraphicalObject)
                {
                    schGraphicalObject.ApplyDataObject(RT_SchDataModel.TFileFormatVersion.eSchDoc140_1004);
                    if (orientation != Rt_Schematic.TRotationBy90.eRotate0)
                    {
                        schGraphicalObject.RotateBy90(location2, orientation);
                    }
                    graphicalObject.AddContainedObject(schGraphicalObject);
                }
            }
            
        }
        finally
        {
            graphicalObject.MoveToXY(location.X, location.Y);
            graphicalObject.SetState_xSizeySize();
        }
    }

    #endregion SchDataGraphicalObject methods
}
