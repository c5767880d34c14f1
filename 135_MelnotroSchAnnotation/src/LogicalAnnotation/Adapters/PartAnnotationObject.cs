/*
 * Lets annotation logic read a part's inferred flag, location, designator location, maximum part
 * count and parameters straight from the part on every access. Band id is the one writable value,
 * and it goes through the injected helper instead of the part. The constructor requires that
 * helper to be non-null.
 */
using DMObjectInteraction.Interfaces;
using System;

namespace Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;

/// <summary>
/// Part-specific annotation object adapter
/// </summary>
public class PartAnnotationObject : AnnotationObject
{
    /// <summary>
    /// Gets the underlying DM part object
    /// </summary>
    protected RT_Workspace.IPart DmPart { get; }

    /// <summary>
    /// Gets the DM object helper
    /// </summary>
    protected IDMObjectHelper DmObjectHelper { get; }

    /// <inheritdoc />
    public PartAnnotationObject(RT_Workspace.IPart dmPart, IDMObjectHelper dmObjectHelper)
        : base((RT_Workspace.IDDMAnnotationObject)dmPart)
    {
        // The part is stored without a null check, unlike the helper below.
        DmPart = dmPart;
        // Rejecting a null helper here means BandId accessors cannot hit a null helper later.
        DmObjectHelper = dmObjectHelper ?? throw new ArgumentNullException(nameof(dmObjectHelper));
    }

    /// <inheritdoc />
    public override bool IsInferredObject => DmPart.DM_IsInferredObject();

    /// <inheritdoc />
    public override int LocationX => DmPart.DM_LocationX();

    /// <inheritdoc />
    public override int LocationY => DmPart.DM_LocationY();

    /// <inheritdoc />
    public override int DesignatorLocationX => DmPart.DM_DesignatorLocationX();

    /// <inheritdoc />
    public override int DesignatorLocationY => DmPart.DM_DesignatorLocationY();

    /// <inheritdoc />
    public override int MaxPartCount => DmPart.DM_MaxPartCount();

    /// <inheritdoc />
    public override int BandId
    {
        // The band id is fetched through the helper with the wrapped part each time; this adapter
        // keeps no copy.
        get => DmObjectHelper.Part_GetBandId(DmPart);
        // Writes likewise go only through the helper, so a later get returns whatever the helper
        // reports.
        set => DmObjectHelper.Part_SetBandId(DmPart, value);
    }

    /// <inheritdoc />
    public override RT_Workspace.IParameter GetParameterByName(string parameterName) => DmPart.DM_GetParameterByName(parameterName);
}
