/*
 * Data object for the electrical pin pairs page over an IElectricalPinPairsEntity parent, adding
 * only a typed parent accessor and its object id.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using ConstraintsManager.Contracts.Integration.IPP.Pages;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel
{
    public class ElectricalPinPairsDataObject : BaseCstrDataObject
    {
        public ElectricalPinPairsDataObject()
        {
        }

        public ElectricalPinPairsDataObject(IElectricalPinPairsEntity parentObject, IDataObjectHelper dataObjectHelper)
            : base(parentObject, dataObjectHelper)
        {
        }

        /// <summary>
        /// Hides the base property with a typed as-cast, which gives null when the parent is some
        /// other entity type.
        /// </summary>
        protected new IElectricalPinPairsEntity ParentObject => base.ParentObject as IElectricalPinPairsEntity;

        public override int ObjectId => 6;
    }
}
