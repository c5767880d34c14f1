/*
 * Captures layout-drawing data from a harness component so it can be written back later. For each
 * harness pin it records the wiring-diagram origin id and which end (1 or 2) of which document
 * wire data points at the pin, and it also keeps replicated image parameters. CreateIfRequired
 * gathers both, returning null when the component is not a harness component or nothing was found.
 * RestoreAfterUpdateFromLibrary then walks the pins of the given component, matches them to stored
 * entries by a PinInfo built from each pin, rewrites pin ids and wire ends, and re-adds the image
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    /// <summary>
    /// Stored per pin; ConnectionsData stays null until a wire end matching the pin is found.
    /// </summary>
    internal struct LayoutDrawingPinData
    {
        public string WiringDiagramOriginUniqueId { get; set; }
        public List<LayoutDrawingPinConnectionData> ConnectionsData { get; set; }
    }

    internal struct LayoutDrawingPinConnectionData
    {
        public ISchHarnessWireData WireData { get; set; }
        /// <summary>
        /// 1 or 2 for the wire end whose connected-object id matched the pin; 0 is never stored.
        /// </summary>
        public int ConnectedEnd { get; set; }
    }

    internal class LayoutDrawingDataState
    {
        /// <summary>
        /// Holds only pins with at least one matched wire end, so ConnectionsData is non-null for
        /// every value.
        /// </summary>
        private readonly Dictionary<PinInfo, LayoutDrawingPinData> pinToConnectionData;
        /// <summary>
        /// Replicas made with I_Replicate_ForgetOriginal from the component's first-level image
        /// parameters.
        /// </summary>
        private readonly List<ISchImageParameter> imageParameters;

        private LayoutDrawingDataState(Dictionary<PinInfo, LayoutDrawingPinData> pinToConnectionData, List<ISchImageParameter> imageParameters)
        {
            this.pinToConnectionData = pinToConnectionData;
            this.imageParameters = imageParameters;
        }

        public static LayoutDrawingDataState CreateIfRequired(SchComponent schComponent)
        {
            if (schComponent is not SchHarnessComponent schHarnessComponent)
            {
                return null;
            }

            Dictionary<PinInfo, LayoutDrawingPinData> pinToConnectionData = CollectPinToConnectionData(schHarnessComponent);
            List<ISchImageParameter> imageParameters = CollectImageParameters(schHarnessComponent);

            // With no pin data and no image parameters there is nothing to restore, so no state
            // object is made.
            if (!pinToConnectionData.Any() && !imageParameters.Any())
            {
                return null;
            }
            return new LayoutDrawingDataState(pinToConnectionData, imageParameters);
        }

        private static List<ISchImageParameter> CollectImageParameters(SchHarnessComponent schHarnessComponent)
        {
            List<ISchImageParameter> imageParameters = new List<ISchImageParameter>();
            foreach(ISchImageParameter parameter in SchIterator.GetObjects<ISchImageParameter>(schHarnessComponent.DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eImageParameter))
            {
                imageParameters.Add(parameter.I_Replicate_ForgetOriginal() as ISchImageParameter);
            }
            return imageParameters;
        }

        /// <summary>
        /// Scans only the component's first-level harness pins; pins that are not SchHarnessPin are
        /// skipped.
        /// </summary>
        private static Dictionary<PinInfo, LayoutDrawingPinData> CollectPinToConnectionData(SchHarnessComponent schHarnessComponent)
        {
            Dictionary<PinInfo, LayoutDrawingPinData> data = new Dictionary<PinInfo, LayoutDrawingPinData>();
            ISchDocument document = schHarnessComponent.GetOwnerDocumentExt();
            foreach (ISchHarnessPin wiringDiagramPin in SchIterator.GetObjects<ISchHarnessPin>(schHarnessComponent.DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eHarnessPin))
            {
                if (wiringDiagramPin is SchHarnessPin schPin)
                {
                    PinInfo pinInfo = new PinInfo(schPin);
                    LayoutDrawingPinData pinData = new LayoutDrawingPinData()
                    {
                        WiringDiagramOriginUniqueId = schPin.GetState_WiringDiagramOriginUniqueId(),
                    };

                    // The count is re-read from the pin on each pass; each connected wire id is
                    // resolved against the owner document, and ids with no matching wire data are
                    // skipped.
                    for (int wireIndex = 0; wireIndex < schPin.GetState_ConnectedWiresUniqueIdsCount(); wireIndex++)
                    {
                        string pinUniqueId = schPin.GetState_UniqueId();
                        string wiringDataUniqueId = schPin.GetState_ConnectedWireUniqueId(wireIndex);
                        ISchHarnessWireData wiringDataForPinUniqueId = FindWireData(document, wiringDataUniqueId);
                        if (wiringDataForPinUniqueId != null)
                        {
                            int connectedEnd = 0;
                            // End 1 is tested first, so if both ends name this pin only end 1 is
                            // recorded; a wire whose ends name neither leaves connectedEnd at 0
                            // and is dropped.
                            if (String.Equals(wiringDataForPinUniqueId.GetState_EndVertex1ConnectedObjectUniqueId(), pinUniqueId))
                            {
                                connectedEnd = 1;
                            }
                            else if (String.Equals(wiringDataForPinUniqueId.GetState_EndVertex2ConnectedObjectUniqueId(), pinUniqueId))
                            {
                                connectedEnd = 2;
                            }

                            if (connectedEnd != 0)
                            {
                                pinData.ConnectionsData ??= new List<LayoutDrawingPinConnectionData>();
                                pinData.ConnectionsData.Add(new LayoutDrawingPinConnectionData()
                                {
                                    WireData = wiringDataForPinUniqueId,
                                    ConnectedEnd = connectedEnd,
                                });
                            }

                        }
                    }

                    // Dictionary.Add throws if two pins produce equal PinInfo keys.
                    if (pinData.ConnectionsData != null)
                    {
                        data.Add(pinInfo, pinData);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Linear search over the document's first-level wire data on each call; returns null when
        /// no unique id matches.
        /// </summary>
        private static ISchHarnessWireData FindWireData(ISchDocument document, string wireDataId)
        {
            var data = SchIterator.GetObjects<ISchHarnessWireData>(document, TLookupDepth.eLookupFirstLevel, TObjectId.eHarnessWireData);
            return data.FirstOrDefault(wireData => String.Equals(wireData.GetState_UniqueId(), wireDataId));
        }

        /// <summary>
        /// Pin data is restored first, then every stored image parameter is added to the component;
        /// non-harness components are ignored.
        /// </summary>
        public void RestoreAfterUpdateFromLibrary(SchComponent schComponent)
        {
            if (schComponent is not SchHarnessComponent schHarnessComponent)
            {
                return;
            }
            RestorePinToConnectionData(schHarnessComponent);
            imageParameters.ForEach(item => schHarnessComponent.AddContainedObject(item));
        }

        private void RestorePinToConnectionData(SchHarnessComponent schHarnessComponent)
        {
            foreach (ISchHarnessPin wiringDiagramPin in SchIterator.GetObjects<ISchHarnessPin>(schHarnessComponent.DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eHarnessPin))
            {
                // Pins with no stored entry for their PinInfo keep their current values.
                if (wiringDiagramPin is SchHarnessPin schPin && pinToConnectionData.TryGetValue(new PinInfo(schPin), out LayoutDrawingPinData data))
                {

                    schPin.DataObject.WiringDiagramOriginUniqueId = data.WiringDiagramOriginUniqueId;
                    foreach (LayoutDrawingPinConnectionData connectionData in data.ConnectionsData)
                    {
                        if (connectionData.WireData is SchHarnessWireData wireData)
                        {
                            string pinUniqueId = schPin.GetState_UniqueId();
                            string wireDataUniqueId = wireData.GetState_UniqueId();

                            // The pin's current unique id is written into the recorded end, so the
                            // wire points at this pin even if its id differs from the one
                            // captured.
                            if (connectionData.ConnectedEnd == 1)
                            {
                                wireData.DataObject.EndVertex1ConnectedObjectUniqueId = pinUniqueId;
                            }
                            else if (connectionData.ConnectedEnd == 2)
                            {
                                wireData.DataObject.EndVertex2ConnectedObjectUniqueId = pinUniqueId;
                            }
                            // A new list made of the existing ids followed by this wire's id
                            // replaces the property, once per restored connection.
                            schPin.DataObject.ConnectedWiresUniqueIds = new List<string>(schPin.DataObject.ConnectedWiresUniqueIds) 
                            { 
                                wireDataUniqueId 
                            };
                        }
                    }
                }
            }
        }
    }
}
