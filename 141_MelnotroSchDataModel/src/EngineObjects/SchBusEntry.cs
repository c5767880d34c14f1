/*
 * Wraps a SchDataBusEntry as the sheet line that joins a wire to a bus. It reports the bus entry
 * object id and lets connected wires be dragged along with it. Create constructs the object and
 * then runs Init, and CreateInstance routes through Create.
 */
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using System;
using System.Drawing.Drawing2D;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils.GenericHelperFunctions;
using Melnotro.Sch.DataModel.EngineObjects.Utils.LayoutHelperFunctions;
using Melnotro.Sch.DataModel.Iterators;
using Melnotro.Sch.DataModel.Validators;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// Represents the sheet object which connects a wire to a bus.
    /// </summary>
    public class SchBusEntry : SchLine, ISch_BusEntry, SCHInterfaces.IBusEntry
    {
        protected SchBusEntry(SchDataBusEntry dataObject) : base(dataObject)
        {
        }

        public static SchBusEntry Create(SchDataBusEntry dataObject)
        {
            var schBusEntry = new SchBusEntry(dataObject);

            // Init runs only after the constructor has finished, so every instance returned by
            // Create is initialised.
            schBusEntry.Init();

            return schBusEntry;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // A data object of another type becomes null through the as cast before Create sees
            // it.
            return Create(dataObject as SchDataBusEntry);
        }

        /// <summary>
        /// Gets the object id of a bus entry.
        /// </summary>
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eBusEntry;
        }

        public override bool Import_FromUser()
        {
            throw new NotImplementedException(
                $"{GetType().Name}.{System.Reflection.MethodBase.GetCurrentMethod()?.Name}");
        }

        /// <summary>
        /// Indicates whether moving busentry should reposition connected wires.
        /// </summary>
        public override bool CanDragWires()
        {
            // Returns true for a bus entry, so moving it also repositions the wires attached to
            // it.
            return true;
        }
    }
}
