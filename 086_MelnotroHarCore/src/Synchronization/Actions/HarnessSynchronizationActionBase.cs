/*
 * Base class shared by the harness synchronization actions. Each action holds a wiring data
 * object, an optional layout data object, a destination document and an id synchronizer, and
 * subclasses supply Execute and RecreateIds. It provides helpers for describing objects in
 * messages, and for copying parameters from the wiring object onto the layout object. It also
 * wraps data-model edits in begin and end modify messages sent through a robot manager resolved at
 * construction. Finally, it replicates harness components, stamping each replica and its
 * first-level pins with origin ids.
 */
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Utils;
using NLog;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Core.Synchronization.Actions
{
    /// <summary>
    /// Subclasses set Message and implement Execute and RecreateIds, and they use the protected
    /// helpers below against WiringObject and LayoutObject.
    /// </summary>
    internal abstract class HarnessSynchronizationActionBase
    {
        /// <summary>
        /// A single static logger is shared by all actions, and it is used when a harness object
        /// has no usable data object.
        /// </summary>
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Message code sent before a data-model edit, always paired with EndModifyMessage in
        /// InvokeDataModelObjectUpdate.
        /// </summary>
        private const ushort BeginModifyMessage = 2;

        private const ushort EndModifyMessage = 3;

        private readonly IRobotManager robotManager;

        /// <summary>
        /// Subclasses set this text, and SynchronizationMessage pairs it with WiringObject,
        /// building a new instance on every read.
        /// </summary>
        public string Message { get; protected set; }

        public virtual SynchronizationMessage SynchronizationMessage => new(Message, WiringObject);

        protected ISchDataContainer WiringObject { get; }

        /// <summary>
        /// This is null for create actions, and subclasses may assign it once they have a layout
        /// object to work on.
        /// </summary>
        protected ISchDataContainer? LayoutObject { get; set; }

        protected ISchHarnessDocument DestinationDocument { get; }

        protected IIdSynchronizer IdSynchronizer { get; }

        /// <summary>
        /// Defaults to false, and subclasses may set it. It is not read in this class.
        /// </summary>
        protected bool SkipRecreateIds { get; set; } = false;

        protected HarnessSynchronizationActionBase(IIdSynchronizer idSynchronizer, ISchDataContainer wiringObject, ISchDataContainer? layoutObject, ISchHarnessDocument destinationDocument)
        {
            // The robot manager is resolved from the IoC container here, so the container must be
            // configured before any action is constructed.
            robotManager = IoCProvider.Resolve<IRobotManager>();
            IdSynchronizer = idSynchronizer;
            WiringObject = wiringObject;
            LayoutObject = layoutObject;
            DestinationDocument = destinationDocument;
        }

        public abstract void Execute();

        public abstract void RecreateIds(IReadOnlyDictionary<string, string> wiringToLayoutIds);

        protected string GetObjectDescription(ISchDataContainer dataObject)
        {
            // Cases are checked in order, so the first matching interface decides the text.
            // Rectangle-like kinds add their location and corner, for example "Shield W1
            // [10,20]x[30,40]". Unmatched kinds return an empty string.
            switch (dataObject)
            {
                case ISchDataHarnessComponent dataObjectHarnessComponent:
                    return "Component " + ((ISchDataDesignatorOwner)dataObjectHarnessComponent).GetDesignator().GetText();

                case ISchDataHarnessSpliceData dataObjectHarnessSplice:
                    return "Splice " + dataObjectHarnessSplice.Designator;

                case ISchDataHarnessWireData dataObjectHarnessWire:
                    return "Wire " + dataObjectHarnessWire.Name;

                case ISchDataHarnessNoConnectData dataObjectHarnessNoConnect:
                    return "NoConnect " + dataObjectHarnessNoConnect.Designator;

                case ISchDataHarnessShield dataObjectHarnessShield:
                    TLocation shieldLocation = ((ISchDataGraphicalObject)dataObjectHarnessShield).GetLocation();
                    TLocation shieldCorner = ((ISchDataRectangle)dataObjectHarnessShield).GetCorner();
                    return $"Shield {((ISchDataDesignatorOwner)dataObjectHarnessShield).GetDesignator().GetText()} [{shieldLocation.X},{shieldLocation.Y}]x[{shieldCorner.X},{shieldCorner.Y}]";

                case ISchDataHarnessTwist dataObjectHarnessTwist:
                    TLocation twistLocation = ((ISchDataGraphicalObject)dataObjectHarnessTwist).GetLocation();
                    TLocation twistCorner = ((ISchDataRectangle)dataObjectHarnessTwist).GetCorner();
                    return $"Twist {((ISchDataDesignatorOwner)dataObjectHarnessTwist).GetDesignator().GetText()} [{twistLocation.X},{twistLocation.Y}]x[{twistCorner.X},{twistCorner.Y}]";

                case ISchDataHarnessCable dataObjectHarnessCable:
                    TLocation cableLocation = ((ISchDataGraphicalObject)dataObjectHarnessCable).GetLocation();
                    TLocation cableCorner = ((ISchDataRectangle)dataObjectHarnessCable).GetCorner();
                    return $"Cable {((ISchDataDesignatorOwner)dataObjectHarnessCable).GetDesignator().GetText()} [{cableLocation.X},{cableLocation.Y}]x[{cableCorner.X},{cableCorner.Y}]";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Requires LayoutObject to be non-null. Layout parameters are indexed by name, excluding
        /// image parameters. Each wiring parameter then updates a namesake or adds a new one, and
        /// the layout parameters left unmatched are deleted. For example, layout {A, B, B} and
        /// wiring {A, B} updates A and one B, then removes the other B.
        /// </summary>
        protected void CopyDataParametersFromWiringToLayout()
        {
            // The ordinal comparer makes the match case-sensitive, so "Len" and "len" are
            // different parameters.
            var layoutParameters = new MultiMapFast<string, ISchDataParameter>(StringComparer.Ordinal);

            foreach (ISchDataParameter dataParameter in Layer1Utils.GetObjects<ISchDataParameter>(LayoutObject!))
            {
                if (IsRelevantParameter(dataParameter))
                {
                    layoutParameters.Add(dataParameter.GetName(), dataParameter);
                }
            }

            foreach (ISchDataParameter wiringParameter in Layer1Utils.GetObjects<ISchDataParameter>(WiringObject))
            {
                string wiringParameterName = wiringParameter.GetName();
                string wiringParameterValue = wiringParameter.GetText();

                if (layoutParameters.TryGetValue(wiringParameterName, out IEnumerable<ISchDataParameter> layoutParameter))
                {
                    // Only the first namesake is updated and removed from the map. A second wiring
                    // parameter with the same name then updates the next duplicate instead of the
                    // same one.
                    ISchDataParameter layParameterToUpdate = layoutParameter.First();
                    layParameterToUpdate.SetText(wiringParameterValue);
                    layoutParameters.Remove(wiringParameterName, layParameterToUpdate);
                }
                else
                {
                    // A wiring parameter with no non-image namesake in the layout gets a new
                    // hidden parameter.
                    LayoutObject!.AddEx(CreateParameter(wiringParameterName, wiringParameterValue));
                }
            }

            // Whatever is still in the map had no wiring namesake and is removed. Image parameters
            // were never indexed, so they stay.
            layoutParameters.Values.ForEach(p => LayoutObject!.RemoveEx(p));
        }

        private ISchDataParameter CreateParameter(string name, string value)
        {
            // Creates the parameter through the engine factory, sets its name, text and hidden
            // flag, and hands back its data-model object for AddEx.
            SchParameter dataParameter = (SchParameter)ObjectsFactory.Instance.CreateObjectById(TObjectId.eParameter)!;
            dataParameter.SetState_Name(name);
            dataParameter.SetState_Text(value);
            dataParameter.SetState_IsHidden(true);
            return dataParameter.DataObject;
        }

        /// <summary>
        /// Filters the layout-side index in CopyDataParametersFromWiringToLayout, so image
        /// parameters are neither updated nor removed there.
        /// </summary>
        private bool IsRelevantParameter(ISchDataParameter dataParameter)
        {
            //We are not interested in preserving images in layout after synchronization
            return dataParameter is not ISchDataImageParameter;
        }

        /// <summary>
        /// Runs the action between the begin and end modify messages. The end message sits in
        /// finally, so it is sent even when the action throws.
        /// </summary>
        protected void InvokeDataModelObjectUpdate(ISch_BasicContainer dataObject, Action action)
        {
            try
            {
                robotManager.SendMessage(dataObject, IntPtr.Zero, BeginModifyMessage, null);
                action();
            }
            finally
            {
                robotManager.SendMessage(dataObject, IntPtr.Zero, EndModifyMessage, null);
            }
        }

        /// <summary>
        /// Resets unique ids through the layout object's owner, and does nothing when that owner is
        /// not an IBasicContainer.
        /// </summary>
        protected void ResetUniqueIdsOnLayoutObject()
        {
            if (((ISchDataObject)LayoutObject!).GetOwner() is IBasicContainer basicContainer)
            {
                basicContainer.ResetUniqueIds();
            }
        }

        /// <summary>
        /// Returns the owner's data object when it exists and has type T. Otherwise it logs the
        /// owner's unique id and returns default, which is null for reference types.
        /// </summary>
        protected T? GetDataObject<T>(IBasicContainer obj)
        {
            if (obj is IDataObjectOwner dataObjectOwner && dataObjectOwner.GetDataObject() is T dataObject)
            {
                return dataObject;
            }

            Logger.Error("DataObject not set on Harness Object {0}", obj.GetState_UniqueId());
            return default;
        }

        /// <summary>
        /// Maps connected wiring ids to layout ids and skips ids with no entry. For example, [a, b,
        /// c] with {a→x, c→z} gives [x, z]. The result is null, not an empty list, when nothing
        /// maps.
        /// </summary>
        protected List<string>? GetRecreatedIds(IReadOnlyDictionary<string, string> wiringToLayoutIds, IReadOnlyList<string> connectedUniqueIds)
        {
            List<string>? recreatedIds = null;
            foreach (string uniqueId in connectedUniqueIds)
            {
                if (wiringToLayoutIds.TryGetValue(uniqueId, out string recreatedId))
                {
                    recreatedIds ??= [];
                    recreatedIds.Add(recreatedId);
                }
            }
            return recreatedIds;
        }

        protected ISchDataHarnessComponent? ReplicateComponent(ISchDataHarnessComponent wiringDataComponent)
        {
            return ReplicateComponent(wiringDataComponent, out _);
        }

        /// <summary>
        /// Two paths lead to a replica. If the data object has an engine owner, the owner is
        /// replicated. Otherwise the data object is replicated, its designator and comment fields
        /// are copied, and it is wrapped in an engine object. Either way the replica gets origin
        /// ids, and its data object is returned.
        /// </summary>
        protected ISchDataHarnessComponent? ReplicateComponent(ISchDataHarnessComponent wiringDataComponent, out ISchHarnessComponent? replicatedComponent)
        {
            if (((ISchDataObject)wiringDataComponent).GetOwner() is ISchHarnessComponent wiringComponent)
            {
                replicatedComponent = wiringComponent.I_Replicate_ForgetOriginal() as ISchHarnessComponent;
            }
            else
            {
                // If replication does not yield a harness component, both the result and the out
                // parameter are null.
                if (((ISchDataObject)wiringDataComponent).Replicate() is not ISchDataHarnessComponent replicatedDataComponent)
                {
                    replicatedComponent = null;
                    return null;
                }
                // The replica's field objects are attached to it before the designator and comment
                // fields are copied across.
                replicatedDataComponent.SetOwnerContainerForFieldObjects();
                ((ISchDataObject)((ISchDataDesignatorOwner)wiringDataComponent).GetDesignator()).CopyFieldsTo(((ISchDataDesignatorOwner)replicatedDataComponent).GetDesignator());
                ((ISchDataObject)((ISchDataCommentOwner)wiringDataComponent).GetComment()).CopyFieldsTo(((ISchDataCommentOwner)replicatedDataComponent).GetComment());
                // The unit system comes from the document that owns the wiring data component and
                // is used when wrapping the replica.
                TUnitSystem unitSystem = SchDataUtils.GetUnitSystem(((ISchDataObject)wiringDataComponent).GetOwnerContainer() as ISchDataDocument);
                replicatedComponent = Layer1Utils.WrapLayer1ObjectInLayer1Engine(replicatedDataComponent, unitSystem) as ISchHarnessComponent;
            }
            // The origin ids are set from the replica's ids as they stand at this point.
            SetWiringDiagramOriginId(replicatedComponent);
            return GetDataObject<ISchDataHarnessComponent>(replicatedComponent);
        }

        /// <summary>
        /// Replicates a part and then gives it a fresh GUID. The origin ids stamped during
        /// replication keep the earlier id, so WiringDiagramOriginUniqueId and the unique id differ
        /// afterwards.
        /// </summary>
        protected ISchDataHarnessComponent ReplicateAssociatedPart(ISchDataHarnessComponent wiringPart)
        {
            ISchDataHarnessComponent? partReplica = ReplicateComponent(wiringPart);
            partReplica.SetUniqueId(Guid.NewGuid().ToString());
            return partReplica;
        }

        /// <summary>
        /// Copies each unique id into WiringDiagramOriginUniqueId, for the component itself and for
        /// each first-level pin.
        /// </summary>
        private void SetWiringDiagramOriginId(ISchHarnessComponent layoutComponent)
        {
            ISchDataHarnessComponent dataLayoutComponent = GetDataObject<ISchDataHarnessComponent>(layoutComponent);
            //container
            dataLayoutComponent.WiringDiagramOriginUniqueId = dataLayoutComponent.GetUniqueId();

            //pins
            foreach (ISchDataHarnessPin dataHarnessPin in GetDataHarnessPins(dataLayoutComponent))
            {
                dataHarnessPin.WiringDiagramOriginUniqueId = dataHarnessPin.GetUniqueId();
            }
        }

        /// <summary>
        /// The iterator is limited to the first level and filtered to harness pins, so pins nested
        /// deeper are not returned. Cast is deferred, so the iteration runs when the result is
        /// enumerated.
        /// </summary>
        protected IEnumerable<ISchDataHarnessPin> GetDataHarnessPins(ISchDataHarnessComponent dataHarnessComponent)
        {
            // We cannot use ChildrenWithoutObject extension method here
            SchDataIterator iterator = new SchDataIterator(dataHarnessComponent);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(new TObjectSet(TObjectId.eHarnessPin));
            return ((IEnumerable<ISchDataObject>)iterator).Cast<ISchDataHarnessPin>();
        }
    }
}
