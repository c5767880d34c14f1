using Melnotro.Har.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;

using RT_SchDataModel;

namespace Melnotro.Har.Core.UDM.Adapters
{
    /// <summary>
    /// Parameter of document model collector - will be provided as nested RT_Workspace.IParameter interface to document model.
    /// </summary>
    public class ParameterInfoAdapter : ParameterAdapterBase
    {
        /// <summary>
        /// Wraps an evaluated parameter record produced by the builder, not a stored design object.
        /// </summary>
        private HarnessParameterInfo ParameterInfo { get; }

        public ParameterInfoAdapter(System.Guid id, DMObjectAdapter ownerObject, HarnessParameterInfo parameterInfo) : 
            base(id, Layer2Id.Create(), ownerObject)
        {
            ParameterInfo = parameterInfo;
        }

        public override string DM_Name() => ParameterInfo.Name;

        public override string DM_Value() => ParameterInfo.Value;

        public override string DM_UniqueId() => ParameterInfo.UniqueId!; // not null becasue HarnessParameterInfo is created via ParameterData

        public override string DM_Description() => ParameterInfo.Description;

        /// <summary>
        /// Virtual status comes from the record itself rather than the Designator or Comment name
        /// rule.
        /// </summary>
        public override bool DM_IsVirtual() => ParameterInfo.IsVirtual;

        public override bool DM_GetAllowLibrarySynchronize() => ParameterInfo.AllowLibSync;

        /// <summary>
        /// The source object is the parameter data the record was built from.
        /// </summary>
        public override ISchDataObject GetSourceObject() => ParameterInfo.ParameterData;
    }
}
