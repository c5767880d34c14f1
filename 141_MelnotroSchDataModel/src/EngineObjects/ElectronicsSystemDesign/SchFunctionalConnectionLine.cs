/*
 * Adds functional connection line behaviour to a parametrized wire: object-id reporting, getters
 * for its label and end vertex connections, and a Signals list. The getters read from its
 * SchDataFunctionalConnectionLine. Signals looks up the project's ESD document and finds the
 * interface whose schematic handle contains this line's unique id. It then turns each of that
 * interface's nets into a signal record.
 */
using System.Globalization;
using Melnotro.Edp.Interfaces.ElectronicsSystemDesignInterfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;
using Rt_Schematic;
using Melnotro.Edp.Classes;
using Melnotro.Sch.Interfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.ElectronicsSystemDesign;

public class SchFunctionalConnectionLine : SchParametrizedWire, ISch_FunctionalConnectionLine, IElectronicsSystemDesignSignalsOwner
{
    /// <summary>
    /// Null when the data object is not a SchDataFunctionalConnectionLine, because of the as cast.
    /// </summary>
    public SchDataFunctionalConnectionLine DataObject => GetDataObject() as SchDataFunctionalConnectionLine;

    protected SchFunctionalConnectionLine(SchDataFunctionalConnectionLine dataObject) : base(dataObject)
    {
    }

    /// <summary>
    /// Instances are made through Create so that Init runs right after construction; CreateInstance
    /// routes through here for the same reason.
    /// </summary>
    public static SchFunctionalConnectionLine Create(SchDataFunctionalConnectionLine dataObject)
    {
        var functionalConnectionLine = new SchFunctionalConnectionLine(dataObject);
        functionalConnectionLine.Init();
        
        return functionalConnectionLine;
    }
    
    protected override SchBasicContainer CreateInstance(object dataObject)
    {
        return Create(dataObject as SchDataFunctionalConnectionLine);
    }
    #region ISch_FunctionalConnectionLine Members

    public override TObjectId GetState_ObjectId() => TObjectId.eFunctionalConnectionLine;

    public string GetState_InstanceLabel() => DataObject.InstanceLabel;

    public void SetState_InstanceLabel(string value) => DataObject.InstanceLabel = value;

    public bool GetState_IsEndVertex1ConnectedToAnyObject() => DataObject.IsEndVertex1ConnectedToAnyObject();

    public bool GetState_IsEndVertex2ConnectedToAnyObject() => DataObject.IsEndVertex2ConnectedToAnyObject();

    public string GetState_EndVertex1ConnectedObjectUniqueId() => DataObject.EndVertex1ConnectedObjectUniqueId;

    public string GetState_EndVertex2ConnectedObjectUniqueId() => DataObject.EndVertex2ConnectedObjectUniqueId;

    public string GetState_LineEndMarker(int idx) => DataObject.GetLineEndMarker(idx);

    #endregion

    #region IElectronicsSystemDesignSignalsOwner

    /// <summary>
    /// Built fresh on every read. An empty list is returned when there is no project, no ESD
    /// document, or no matching interface.
    /// </summary>
    public IReadOnlyList<IElectronicsSystemDesignSignal> Signals
    {
        get
        {
            var signals = new List<IElectronicsSystemDesignSignal>();

            var project = this.GetProject();
            if (project == null)
            {
                return signals;
            }

            var esdDoc = project.GetEsdDocument();
            if (esdDoc == null)
            {
                return signals;
            }

            // Matches by containment, not equality: the handle only has to include this line's
            // unique id, compared case-insensitively with the invariant culture. The first
            // matching interface wins.
            var interfaceByItsWireId = esdDoc.DM_InterfacesCount()
                .GetObjects(esdDoc.DM_Interface)
                .ToList()
                .FirstOrDefault(@interface => CultureInfo.InvariantCulture.CompareInfo
                    .IndexOf(@interface.DM_SchHandle(), GetState_UniqueId(), CompareOptions.IgnoreCase) != -1);
            if (interfaceByItsWireId == null)
            {
                return signals;
            }

            foreach (var net in interfaceByItsWireId.DM_NetsCount().GetObjects(interfaceByItsWireId.DM_Net))
            {
                // When the net's implementation is not an
                // IElectronicsSystemDesignNetImplementationOwner, AssignedNetName and
                // AssignedNetId stay null, while SignalName is still set.
                var implementationOwner = net.DM_Implementation() as IElectronicsSystemDesignNetImplementationOwner;

                signals.Add(new ElectronicsSystemDesignSignal
                {
                    SignalName = net.DM_NetName(),
                    AssignedNetName = implementationOwner?.NetName(),
                    AssignedNetId = implementationOwner?.InterfacedWireSchHandle()
                });
            }

            return signals;
        }
    }
    #endregion
}
