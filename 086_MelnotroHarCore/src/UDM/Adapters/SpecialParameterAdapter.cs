/*
 * Presents a fixed name and value as a virtual parameter of an owner object. It has no layer2
 * source (Layer2Id.Empty) and library synchronization is switched off.
 */
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.Layer2Base.Design;
using System;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class SpecialParameterAdapter : ParameterAdapterBase
    {
        private string Name { get; }
        private string Value { get; }

        public SpecialParameterAdapter(Guid id, DMObjectAdapter ownerObject, string name, string value) : base(id, Layer2Id.Empty, ownerObject)
        {
            Name = name;
            Value = value;
        }

        public override string DM_Name() => Name;
        public override string DM_Value() => Value;

        public override string DM_UniqueId() => Name;    // This identifier should be unique enough.
        /// <summary>
        /// The name also serves as the description, just as it serves as the unique id.
        /// </summary>
        public override string DM_Description() => Name;

        public override bool DM_IsVirtual() => true;
        public override bool DM_GetAllowLibrarySynchronize() => false;
    }
}
