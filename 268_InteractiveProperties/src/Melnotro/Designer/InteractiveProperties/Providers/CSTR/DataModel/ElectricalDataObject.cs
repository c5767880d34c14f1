using Melnotro.Designer.InteractiveProperties.Contracts;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.Integration.IPP.Features;
using ConstraintsManager.Contracts.Integration.IPP.Pages;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel;

/// <summary>
/// The class ElectricalDataObject .
/// </summary>
public class ElectricalDataObject : BaseCstrDataObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ElectricalDataObject"/> class.
    /// </summary>
    public ElectricalDataObject()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ElectricalDataObject"/> class.
    /// </summary>
    /// <param name="parentObject">The  externalObject passed into the object.</param>
    /// <param name="dataObjectHelper">The data object helper.</param>
    public ElectricalDataObject(IElectricalEntity parentObject, IDataObjectHelper dataObjectHelper) :
        base(parentObject, dataObjectHelper)
    {
    }

    /// <summary>
    /// Gets the parant object.
    /// </summary>
    protected IElectricalEntity ParentObject => base.ParentObject as IElectricalEntity;

    /// <summary>
    /// Gets the object id.
    /// </summary>
    public override int ObjectId => 3;
}
