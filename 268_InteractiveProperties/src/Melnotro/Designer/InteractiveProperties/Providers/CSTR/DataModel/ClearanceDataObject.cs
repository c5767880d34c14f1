using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP.Features;
using InteractiveProperties.Providers.CSTR.DataModel.Wrappers;
using System.Collections.Generic;
using Melnotro.Designer.InteractiveProperties.Contracts;
using ConstraintsManager.Contracts.Integration.IPP.Pages;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;

/// <summary>
/// The class ClearanceDataObject.
/// </summary>
public class ClearanceDataObject : BaseCstrDataObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ClearanceDataObject"/> class.
    /// </summary>
    public ClearanceDataObject()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ClearanceDataObject"/> class.
    /// </summary>
    /// <param name="parentObject">The  externalObject passed into the object.</param>
    /// <param name="dataObjectHelper">The data object helper.</param>
    public ClearanceDataObject(IClearanceEntity parentObject, IDataObjectHelper dataObjectHelper) :
        base(parentObject, dataObjectHelper)
    {
    }

    /// <summary>
    /// Gets the parent object.
    /// </summary>
    protected IClearanceEntity ParentObject => base.ParentObject as IClearanceEntity;

    /// <summary>
    /// Gets the object id.
    /// </summary>
    public override int ObjectId => 1;

    /// <summary>
    /// Gets the constraint sets.
    /// </summary>
    public List<IClearanceConstraintSetWrapper> ConstraintSets
    {
        // Builds new wrappers on every read, so callers should keep the list rather than reread it
        // in a loop.
        get
        {
            List<IClearanceConstraintSetWrapper> list = new List<IClearanceConstraintSetWrapper>();
            if (ParentObject == null)
            {
                // An empty list rather than null when there is no parent entity.
                return list;
            }

            for (var i = 0; i < ParentObject.GetConstraintSetCount(); i++)
            {
                list.Add(new ClearanceConstraintSetWrapper(ParentObject.GetConstraintSet(i)));
            }

            return list;
        }
    }

    /// <summary>
    /// Removes the constraint set.
    /// </summary>
    /// <param name="selectedConstraintSet">The selected constraint set.</param>
    public void RemoveConstraintSet(IClearanceConstraintSetWrapper selectedConstraintSet)
    {
        // Ignores wrappers whose source is not a clearance set, including those built from an
        // empty value; this throws if the argument is null.
        if (selectedConstraintSet.GetSourceObject() is IClearanceConstraintSetEntity clearanceConstraintSetEntity)
        {
            ParentObject?.RemoveConstraintSet(clearanceConstraintSetEntity);
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether  to ignore pad to pad clearance within fooprint.
    /// </summary>
    public bool IgnorePadToPadClearanceWithinFootprint
    {
        // Both settings below throw when no parent entity is attached.
        get => ParentObject.IgnorePadToPadClearanceWithinFootprint;
        set
        {
            ParentObject.IgnorePadToPadClearanceWithinFootprint = value;
            OnPropertyChanged(nameof(IgnorePadToPadClearanceWithinFootprint));
        }
    }


    /// <summary>
    /// Gets or sets a value indicating whether  to ignore keepout primitives.
    /// </summary>
    public bool IgnoreKeepoutPrimitivesClearance
    {
        get => ParentObject.IgnoreKeepoutPrimitivesClearance;
        set
        {
            ParentObject.IgnoreKeepoutPrimitivesClearance = value;
            OnPropertyChanged(nameof(IgnoreKeepoutPrimitivesClearance));
        }
    }
}
