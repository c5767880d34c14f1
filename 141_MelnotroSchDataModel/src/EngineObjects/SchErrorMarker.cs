/*
 * Wraps a SchDataErrorMarker as a SchDirective engine object with no state of its own. Create
 * builds it and then calls Init, which applies the default state after the base initialization.
 */
using Melnotro.Edp.Classes.StringParameters;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Objects;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchErrorMarker : SchDirective, ISch_ErrorMarker, SCHInterfaces.IErrorMarker
    {
        #region Fields and Properties


        #endregion

        #region Constructors

        protected SchErrorMarker(SchDataErrorMarker dataObject)
            : base(dataObject)
        {
        }

        public static SchErrorMarker Create(SchDataErrorMarker dataObject)
        {
            var n = new SchErrorMarker(dataObject);
            n.Init();
            return n;
        }
        /// <summary>
        /// The as cast turns an argument of another type into null, which is passed on to Create.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataErrorMarker);
        }

        protected override void Init()
        {
            base.Init();
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        #endregion

        #region Parameters
        #endregion

        #region SCH Interface

        /// <summary>
        /// Reports the error-marker kind, overriding the base directive's identifier.
        /// </summary>
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eErrorMarker;
        }

        #endregion

        #region Implementation


        #endregion
    }
}
