/*
 * Wraps a pie data object as a schematic arc engine object, adding solid fill and area colour to
 * what the arc base handles. Instances are built through Create, which calls the constructor and
 * then Init, and the base CreateInstance hook routes through Create as well. Parameter loading and
 * hashing extend the base versions with the IsSolid field.
 */
using System.Collections.Generic;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base;
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchPie : SchArc, ISch_Pie, IPie
    {
        private SchDataPie DataObject { get; }

        protected SchPie(SchDataPie dataObject) : base(dataObject)
        {
            // With a null argument, the base container's data object is used, and the property is
            // null if that object isn't a SchDataPie.
            DataObject = dataObject ?? ((SchContainer)this).DataObject as SchDataPie;
        }

        public static SchPie Create(SchDataPie dataObject)
        {
            var pie = new SchPie(dataObject);
            // Init runs only after the constructor has set DataObject.
            pie.Init();
            return pie;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataPie);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.ePie;
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The single | makes every Process call run, so the result is true if any of them
            // returns true.
            return base.SetFromParameters(parameters) |
                ParameterUtils.Process(parameters, "AreaColor", new System.Action<uint>(SetState_AreaColor)) |
                ParameterUtils.Process(parameters, "IsSolid", new System.Action<bool>(DataObject.SetIsSolid), new System.Func<bool>(DataObject.GetIsSolid));
        }

        public override void AddFieldsToHash(IList<string> parameters)
        {
            base.AddFieldsToHash(parameters);
            this.AddFieldToHash(parameters, "IsSolid", DataObject.GetIsSolid());
        }

        public bool GetState_IsSolid()
        {
            return DataObject.GetIsSolid();
        }

        public void SetState_IsSolid(bool value)
        {
            DataObject.SetIsSolid(value);
        }
    }
}
