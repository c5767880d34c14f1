/*
 * Backs the abstract members of ParameterAdapterBase with a stored HarnessParameter, reading name,
 * value, description, unique id and library-sync flag straight from it. The base class supplies
 * kind, descriptors, ordering and the owner document.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Layer2Base.Design;

using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters
{
    /// <summary>
    /// Parameter of harness component.
    /// </summary>
    public class ParameterAdapter : ParameterAdapterBase
    {
        private HarnessParameter Parameter { get; }

        public ParameterAdapter(System.Guid id, DMObjectAdapter ownerObject, HarnessParameter parameter) : 
            base(id, parameter.Id, ownerObject)
        {
            Parameter = parameter;
        }

        public override string DM_Name() => Parameter.Name;

        public override string DM_Value() => Parameter.Value;

        public override string DM_UniqueId() => Parameter.GetUniqueId();

        public override string DM_Description() => Parameter.Description;

        public override bool DM_GetAllowLibrarySynchronize() => Parameter.AllowLibrarySynchronize;

        public override ISchDataObject GetSourceObject() => Parameter.DataObject;
    }
}
