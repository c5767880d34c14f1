/*
 * Shared base for the constraint data objects, binding display options to the wrapped IBaseEntity:
 * unit system, zoom, primitive selection, deselect overlay, the default and custom value filters,
 * and read-only state. Each property reads straight from the entity, and each setter writes to it
 * and then raises a change under the property's own name. ZoomSelected, SelectPrimitives,
 * DeselectOverlayKind and IsReadOnly tolerate a missing parent by returning a fixed default and
 * skipping writes. DisplayUnit, ShowDefaultValues and ShowOnlyCustomValues use the entity directly
 * and so need one.
 */
using System;
using Melnotro.Designer.InteractiveProperties.DataModel;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using Melnotro.Data.Dimensional;
using Melnotro.Designer.InteractiveProperties.Contracts;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;

/// <summary>
/// The class BaseCstrDataObject .
/// </summary>
public abstract class BaseCstrDataObject : BaseDataObject
{
    /// <summary>
    /// Enum for display unit.
    /// </summary>
    public enum CmUnitSystem
    {
        /// <summary>
        /// International system.
        /// </summary>
        SI = 0,

        /// <summary>
        /// American system.
        /// </summary>
        Imperial = 1
    }

    protected BaseCstrDataObject()
    {
    }

    protected BaseCstrDataObject(object parentObject, IDataObjectHelper dataObjectHelper) : base(
        parentObject, dataObjectHelper)
    {
    }

    /// <summary>
    /// Gets teh domain.
    /// </summary>
    /// <returns>data object domain.</returns>
    public override DataObjectDomain GetDomain() => DataObjectDomain.CSTR;

    /// <summary>
    /// Gets the parent object.
    /// </summary>
    protected IBaseEntity ParentObject => base.ParentObject as IBaseEntity;

    /// <summary>
    /// Maps the entity's UnitSystem to the two display choices: Integer and any unlisted value show
    /// as SI, and Imperial shows as Imperial.
    /// </summary>
    public CmUnitSystem DisplayUnit
    {
        get
        {
            switch (ParentObject.UnitSystem)
            {
                case UnitSystem.Integer:
                    return CmUnitSystem.SI;
                case UnitSystem.Imperial:
                    return CmUnitSystem.Imperial;
                default: return CmUnitSystem.SI;
            }
        }
        set
        {
            // Converts by number rather than through the getter's mapping, so SI sends UnitSystem
            // value 0 and Imperial sends 1.
            ParentObject.UnitSystem = (UnitSystem)value;
            OnPropertyChanged(nameof(DisplayUnit));
        }
    }

    /// <summary>
    /// Gets or sets the zoom selected.
    /// </summary>
    public bool ZoomSelected
    {
        // Reads false when there is no parent entity.
        get => ParentObject?.ZoomSelected ?? false;
        set
        {
            // With no parent the value is dropped and no change is raised.
            if (ParentObject != null)
            {
                ParentObject.ZoomSelected = value;
                OnPropertyChanged(nameof(ZoomSelected));
            }
        }
    }

    /// <summary>
    /// Gets or sets the select primitives.
    /// </summary>
    public bool SelectPrimitives
    {
        get
        {
            if (ParentObject == null)
            {
                return false;
            }

            return ParentObject.SelectPrimitives;
        }
        set
        {
            if (ParentObject == null)
            {
                return;
            }

            ParentObject.SelectPrimitives = value;
            // Turning selection on also sets the mask overlay flag; turning it off leaves the
            // overlay flags as they are.
            if (value)
            {
                ParentObject.IsMaskOverlay = true;
            }

            OnPropertyChanged(nameof(SelectPrimitives));
        }
    }

    /// <summary>
    /// Gets or sets the deselect overlay kind.
    /// </summary>
    public DeselectOverlayKind DeselectOverlayKind
    {
        get => GetOverlayKind();
        set => SetOverlayKind(value);
    }

    private void SetOverlayKind(DeselectOverlayKind value)
    {
        if (ParentObject == null)
        {
            return;
        }

        // Only the chosen flag is set to true here; any other value sets nothing but still raises
        // the change.
        switch (value)
        {
            case DeselectOverlayKind.Normal:
                ParentObject.IsNormalOverlay = true;
                break;
            case DeselectOverlayKind.Mask:
                ParentObject.IsMaskOverlay = true;
                break;
            case DeselectOverlayKind.Dim:
                ParentObject.IsDimOverlay = true;
                break;
        }

        OnPropertyChanged(nameof(DeselectOverlayKind));
    }

    /// <summary>
    /// Checks Mask, then Normal, then Dim, so if both the mask and dim flags are true the result is
    /// Mask; no parent or no flag set also gives Mask.
    /// </summary>
    private DeselectOverlayKind GetOverlayKind()
    {
        if (ParentObject == null)
        {
            return DeselectOverlayKind.Mask;
        }

        if (ParentObject.IsMaskOverlay)
        {
            return DeselectOverlayKind.Mask;
        }

        if (ParentObject.IsNormalOverlay)
        {
            return DeselectOverlayKind.Normal;
        }

        if (ParentObject.IsDimOverlay)
        {
            return DeselectOverlayKind.Dim;
        }

        return DeselectOverlayKind.Mask;
    }

    /// <summary>
    /// Gets or sets the show default values.
    /// </summary>
    public bool ShowDefaultValues
    {
        get => ParentObject.ShowDefaultValues;
        set
        {
            ParentObject.ShowDefaultValues = value;
            OnPropertyChanged(nameof(ShowDefaultValues));
        }
    }

    /// <summary>
    /// Gets or sets the show only custom values.
    /// </summary>
    public bool ShowOnlyCustomValues
    {
        get => ParentObject.ShowOnlyCustomValues;
        set
        {
            ParentObject.ShowOnlyCustomValues = value;
            OnPropertyChanged(nameof(ShowOnlyCustomValues));
        }
    }

    /// <summary>
    /// Gets a value indicating whether is read only.
    /// </summary>
    public bool IsReadOnly => ParentObject?.IsReadOnly ?? false;
}
