/*
 * Extends BaseCommandManager with two abstract hooks: one builds route connections between source
 * and destination pins and returns Layer2Ids, the other refreshes the data model.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Editor;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Layer2Base.Editor
{
    public abstract class Layer2CommandManager : BaseCommandManager
    {
        public abstract List<Layer2Id> CreateRouteConnectionWithObject(List<ISchPin> srcPins, List<ISchPin> dstPins, List<Layer2Id> existingConnections, TObjectId connectionType);
        public abstract void UpdateDataModel();
    }
}
