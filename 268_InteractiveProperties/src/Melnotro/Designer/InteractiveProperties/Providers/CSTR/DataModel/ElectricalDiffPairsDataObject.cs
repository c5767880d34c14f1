using Melnotro.Designer.InteractiveProperties.Contracts;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using InteractiveProperties.Providers.CSTR.DataModel.Wrappers;
using System.Collections.Generic;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;

/// <summary>
/// The class ElectricalDiffPairsDataObject .
/// </summary>
public class ElectricalDiffPairsDataObject : BaseCstrDataObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ElectricalDiffPairsDataObject"/> class.
    /// </summary>
    public ElectricalDiffPairsDataObject()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ElectricalDiffPairsDataObject"/> class.
    /// </summary>
    /// <param name="parentObject">The  externalObject passed into the object.</param>
    /// <param name="dataObjectHelper">The data object helper.</param>
    public ElectricalDiffPairsDataObject(IElectricalDiffPairsEntity parentObject, IDataObjectHelper dataObjectHelper) :
        base(parentObject, dataObjectHelper)
    {
    }

    /// <summary>
    /// Gets the constraint sets.
    /// </summary>
    public List<IElectricalDiffPairsConstraintSetWrapper> ConstraintSets
    {
        // Builds fresh wrappers on every read from the host's current sets.
        get
        {
            List<IElectricalDiffPairsConstraintSetWrapper> list = new List<IElectricalDiffPairsConstraintSetWrapper>();
            if (ParentObject == null)
            {
                // An empty list rather than null when no parent entity is attached.
                return list;
            }

            for (var i = 0; i < ParentObject.GetConstraintSetCount(); i++)
            {
                list.Add(new ElectricalDiffPairsConstraintSetWrapper(ParentObject.GetConstraintSet(i)));
            }

            return list;
        }
    }

    /// <summary>
    /// Removes the constraint set.
    /// </summary>
    /// <param name="selectedConstraintSet">The selected constraint set.</param>
    public void RemoveConstraintSet(IElectricalDiffPairsConstraintSetWrapper selectedConstraintSet)
    {
        // Ignores wrappers whose source is not a differential-pair set; this throws if the
        // argument is null.
        if (selectedConstraintSet.GetSourceObject() is IElectricalDiffPairsConstraintSetEntity stackupConstraintSetEntity)
        {
            ParentObject?.RemoveConstraintSet(stackupConstraintSetEntity);
        }
    }

    /// <summary>
    /// Gets the parant object.
    /// </summary>
    protected IElectricalDiffPairsEntity ParentObject => base.ParentObject as IElectricalDiffPairsEntity;

    /// <summary>
    /// Gets the object id.
    /// </summary>
    public override int ObjectId => 5;
}
