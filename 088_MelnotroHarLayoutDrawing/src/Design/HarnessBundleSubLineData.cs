/*
 * Abstract base for non-canvas data placed on a bundle sub-line. It holds a length, item and
 * library identifiers as strings, and the ids of the bundles the sub-line passes through. All
 * values are read once from the data object in the constructor, or copied from another instance by
 * the cloning constructor, and are then read-only.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Extensions;
using Melnotro.Sch.Layer2Base.Utils;

namespace Melnotro.Har.LayoutDrawing.Design;

public abstract class HarnessBundleSubLineData : CoreNonCanvasObject
{
    public long Length { get; }

    public string VaultGUID { get; }

    public string ItemGUID { get; }

    public string RevisionGUID { get; }

    public string DesignItemId { get; }

    public string SourceLibraryName { get; }

    public IReadOnlyList<Layer2Id> BundlesToGoThroughIds { get; }

    #region Constructors

    protected HarnessBundleSubLineData(Layer2Id id, ISchDataHarnessBundleSubLineData dataObject) : base(id, dataObject)
    {
        Length = dataObject.Length;
        // Each identifier is converted with ToLayer2String when it is read.
        VaultGUID = dataObject.VaultGUID.ToLayer2String();
        ItemGUID = dataObject.ItemGUID.ToLayer2String();
        RevisionGUID = dataObject.RevisionGUID.ToLayer2String();
        DesignItemId = dataObject.DesignItemId.ToLayer2String();
        SourceLibraryName = dataObject.SourceLibraryName.ToLayer2String();
        // The data object's unique ids are turned into a Layer2Id list.
        BundlesToGoThroughIds = Layer2Utils.ConvertToConnectedObjectsIds(dataObject.BundlesToGoThroughUniqueIds);
    }

    /// <summary>
    /// This constructor is used by the cloning routine.
    /// </summary>
    protected HarnessBundleSubLineData(HarnessBundleSubLineData harnessBundleSubLineData) : base(harnessBundleSubLineData)
    {
        Length = harnessBundleSubLineData.Length;
        VaultGUID = harnessBundleSubLineData.VaultGUID;
        ItemGUID = harnessBundleSubLineData.ItemGUID;
        RevisionGUID = harnessBundleSubLineData.RevisionGUID;
        DesignItemId = harnessBundleSubLineData.DesignItemId;
        SourceLibraryName = harnessBundleSubLineData.SourceLibraryName;
        // The clone refers to the same list object as the source; both expose it read-only.
        BundlesToGoThroughIds = harnessBundleSubLineData.BundlesToGoThroughIds;
    }

    #endregion
}
