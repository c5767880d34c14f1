/*
 * Wraps a SchDataBus as a sheet bus, a wire subclass that reports the bus object id and answers
 * true to IsBusObject. It widens its bounding rectangle from the wire line width to the bus line
 * width. Create builds the object and then calls Init, and CreateInstance goes through Create.
 */
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Basic;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Helper;
using Melnotro.Sch.DataModel.Iterators;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Validators;
using Melnotro.Edp.Classes.Collections;
using Melnotro.Edp.Classes.StringParameters;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchBus : SchWire, ISch_Bus
    {
        private SchDataBus DataObject { get; }

        protected SchBus(SchDataBus dataObject) : base(dataObject)
        {
            DataObject = dataObject != null ? dataObject : DataObject as SchDataBus;
        }

        public static SchBus Create(SchDataBus dataObject)
        {
            var schBus = new SchBus(dataObject);

            schBus.Init();

            return schBus;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // The as cast turns a data object that is not a SchDataBus into null before Create
            // receives it.
            return Create(dataObject as SchDataBus);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eBus;
        }

        public override bool IsBusObject()
        {
            return true;
        }

        /// <summary>
        /// Returns a bounding rectangle, including the width of the line.
        /// </summary>
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            var rect = base.GetState_OwnBoundingRectangle();

            // Inflate by the line width
            if (GetState_VerticesCount() > 1)
            {
                // Both widths are looked up with the same GetState_LineWidth index, one in the
                // wire table and one in the bus table. The base rectangle is first inflated by the
                // negated wire width and then by the bus width, so each side moves by their
                // difference. With one vertex or none, the base rectangle is returned unchanged.
                var wireW = Rt_Schematic.Consts.LineWidthArrayC[GetState_LineWidth()];
                rect = rect.InflateRect(-wireW, -wireW);
                var w = Rt_Schematic.Consts.BusLineWidthArrayC[GetState_LineWidth()];
                rect = rect.InflateRect(w, w);
            }

            return rect;
        }
    }
}
