/*
 * Pairs one designator interface string with a list of implementation designators. When the
 * definer is placed in an owner list, UpdateOwner registers it with the owning implementation map
 * through AddMapDefiner. That map skips a definer whose interface name is already registered,
 * ignoring case. CopyFieldsTo gives the target the interface string and assigns this list's
 * contents into the target's own list.
 */
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Objects.Types;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataMapDefiner : SchDataContainer, ISchDataMapDefiner
    {
        /// <summary>
        /// Readonly, so the list object itself never changes; CopyFieldsTo fills the target's list
        /// through Assign instead of replacing it.
        /// </summary>
        private readonly ISchDataImplementationDesignatorList implementationDesignatorList = new SchDataImplementationDesignatorList();
        private string designatorInterface = string.Empty;

        public SchDataMapDefiner(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }

        public string GetDesignatorInterface()
        {
            return designatorInterface;
        }

        public ISchDataImplementationDesignatorList GetImplementationDesignatorList()
        {
            return implementationDesignatorList;
        }

        public void SetDesignatorInterface(string value)
        {
            // The implementation map keys its dictionary by the name the definer had when it was
            // added. Changing the name later leaves that old key in place.
            designatorInterface = value;
        }

        // Add mapDefiner to the owner (SchDataImplementationMap instance)
        // the mapdefiner is automatically displayed as a child of the DataImplementationMap
        public override void UpdateOwner(ISchDataObjectList list)
        {
            (GetOwnerFromList(list) as ISchDataImplementationMap)?.AddMapDefiner(this);
        }

        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);

            // Base fields are copied for any target; the interface and designators only when the
            // target is an ISchDataMapDefiner.
            if (!(dataObject is ISchDataMapDefiner mapDefiner))
            {
                return;
            }

            mapDefiner.SetDesignatorInterface(designatorInterface);
            mapDefiner.GetImplementationDesignatorList().Assign(implementationDesignatorList);
        }
    }
}
