/*
 * Snapshots an IParameter's name, value, kind and system flag, and lazily computes an id for its
 * upper-cased full name.
 */
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class Parameter : DMObject
    {
        private int? fullNameUpperValueId;
        public IParameter ParameterIntf { get; private set; }
        public string Name { get; }
        public string Value { get; }
        public TParameterKind Kind { get; }
        /// <summary>
        /// Reads DM_FullName only on first access, not in the constructor, and then caches the id.
        /// Upper-casing first means full names that differ only in case are passed as the same
        /// string.
        /// </summary>
        public int FullName_Upper_ValueId
        {
            get
            {
                if (!fullNameUpperValueId.HasValue)
                    fullNameUpperValueId = WrapperFactory.Instance.GetStringId(ParameterIntf.DM_FullName().Unnull().ToUpper());

                return fullNameUpperValueId.Value;
            }
        }
        public bool IsSystemParameter { get; }

        public Parameter(IParameter parameter) : base(parameter)
        {
            ParameterIntf = parameter;
            Name = parameter.DM_Name().Unnull();
            Value = parameter.DM_Value().Unnull();
            Kind = parameter.DM_Kind();
            IsSystemParameter = parameter.DM_IsSystemParameter();
        }
    }
}
