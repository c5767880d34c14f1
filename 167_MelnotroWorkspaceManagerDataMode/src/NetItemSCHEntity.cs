/*
 * Builds a schematic net-item entity from a live schematic object and keeps its kind-specific
 * values in a NetItemSCHEntitySharedData held by the SCHEntity base. The constructor reads the
 * object's kind-specific data: a pin's swap ids, a port's name, or the text of a net label, power
 * object or cross-sheet connector. It then reads the owner part id and full bounding rectangle of
 * any graphical object. Each property reads and writes that shared data, and each setter calls
 * UniqueSharedData only when the new value differs from the stored one.
 */
using Melnotro.Dxp.Classes;
using Rt_Schematic;
using WS_DocumentWorkspace;
using Rt_TreeListAdapter;
using Basic;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class NetItemSCHEntity : SCHEntity, IWSM_NetItemSCHEntity
    {

        /// <summary>
        /// When elaborated is false, or aSchObject is null, the constructor returns with every
        /// net-item field left unset; in both cases the base constructor has already received the
        /// object.
        /// </summary>
        public NetItemSCHEntity(ISch_BasicContainer aSchObject, bool elaborated = true) : base(aSchObject, true)
        {
            if (!elaborated)
            {
                return;
            }

            if (aSchObject == null)
            {
                return;
            }

            // Object ids other than these five cases fall through with no kind-specific field set.
            // Within a case, a failed cast also leaves the field unset, so a pin-id object that
            // does not implement ISch_Pin gets no swap ids.
            switch (aSchObject.GetState_ObjectId())
            {
                case TObjectId.ePin:
                    ISch_Pin schPin = aSchObject as ISch_Pin;
                    if (schPin != null)
                    {
                        PartPinSwapId = schPin.GetState_SwapIdPartPin();
                        PairSwapId = schPin.GetState_SwapIdPair();
                    }

                    break;
                case TObjectId.ePort:
                    ISch_Port schPort = aSchObject as ISch_Port;
                    if (schPort != null)
                    {
                        PortName = schPort.GetState_Name();
                    }

                    break;
                case TObjectId.eNetLabel:
                    ISch_NetLabel schNetLabel = aSchObject as ISch_NetLabel;
                    if (schNetLabel != null)
                    {
                        NetLabelText = schNetLabel.GetState_Text();
                    }

                    break;
                case TObjectId.ePowerObject:
                    ISch_PowerObject schPowerObject = aSchObject as ISch_PowerObject;
                    if (schPowerObject != null)
                    {
                        // Power objects write their text into PowerText.
                        PowerText = schPowerObject.GetState_Text();
                    }

                    break;
                case TObjectId.eCrossSheetConnector:
                    ISch_CrossSheetConnector connector = aSchObject as ISch_CrossSheetConnector;
                    if (connector != null)
                    {
                        CrossSheetText = connector.GetState_Text();
                    }

                    break;
            }

            // This step runs after the switch for every object kind, including ids matched by no
            // case, so any graphical object gets its owner part id and full bounding rectangle.
            ISch_GraphicalObject graphicalObject = aSchObject as ISch_GraphicalObject;
            if (graphicalObject != null)
            {
                OwnerPartId = graphicalObject.GetState_OwnerPartId();
                BoundingRectangle_Full = graphicalObject.BoundingRectangle_Full();
            }
        }

        /// <summary>
        /// Supplies the subtype that the SharedData cast below expects; SharedData throws
        /// InvalidCastException if FSharedData holds any other type.
        /// </summary>
        protected override SCHEntitySharedData CreateSharedData()
        {
            return new NetItemSCHEntitySharedData();
        }
        
        protected NetItemSCHEntitySharedData SharedData => (NetItemSCHEntitySharedData)FSharedData;

        public string CrossSheetText
        {
            get => SharedData.CrossSheetText;
            set
            {
                // string.Equals treats two nulls as equal, so assigning null over null returns
                // without calling UniqueSharedData.
                if (string.Equals(value, this.CrossSheetText))
                {
                    return;
                }
                // UniqueSharedData runs before the write and only when the value actually changes;
                // every setter in this class keeps this order.
                this.UniqueSharedData();
                SharedData.CrossSheetText = value;
            }
        }

        public string NetLabelText
        {
            get => SharedData.NetLabelText;
            set
            {
                if (string.Equals(value, this.NetLabelText))
                {
                    return;
                }
                this.UniqueSharedData();
                SharedData.NetLabelText = value;
            }
        }

        public int OwnerPartId
        {
            get => SharedData.OwnerPartId;
            set
            {
                // Integer comparison: assigning the value already stored, including the initial 0,
                // returns early.
                if (value == this.OwnerPartId)
                {
                    return;
                }
                this.UniqueSharedData();
                SharedData.OwnerPartId = value;
            }
        }

        public string PairSwapId
        {
            get => SharedData.PairSwapId;
            set
            {
                if (string.Equals(value, this.PairSwapId))
                {
                    return;
                }
                this.UniqueSharedData();
                SharedData.PairSwapId = value;
            }
        }

        public string PartPinSwapId
        {
            get => SharedData.PartPinSwapId;
            set
            {
                if (string.Equals(value, this.PartPinSwapId))
                {
                    return;
                }
                this.UniqueSharedData();
                SharedData.PartPinSwapId = value;
            }
        }

        public string PortName
        {
            get => SharedData.PortName;
            set
            {
                if (string.Equals(value, this.PortName))
                {
                    return;
                }
                this.UniqueSharedData();
                SharedData.PortName = value;
            }
        }

        public string PowerText
        {
            get => SharedData.PowerText;
            set
            {
                if (string.Equals(value, this.PowerText))
                {
                    return;
                }
                this.UniqueSharedData();
                SharedData.PowerText = value;
            }
        }

        public TCoordRect BoundingRectangle_Full
        {
            get => SharedData.BoundingRectangle_Full;
            set
            {
                // Equality is decided by TCoordRect.Equals, so an equal rectangle leaves the
                // shared data untouched.
                if (value.Equals(this.BoundingRectangle_Full))
                {
                    return;
                }
                UniqueSharedData();
                SharedData.BoundingRectangle_Full = value;
            }
        }
        
        /// <summary>
        /// The Get methods read through the properties, so they return whatever the constructor or
        /// a later setter stored.
        /// </summary>
        public string GetCrossSheetText()
        {
            return CrossSheetText;
        }

        public string GetNetLabelText()
        {
            return NetLabelText;
        }

        public int GetOwnerPartId()
        {
            return OwnerPartId;
        }

        public string GetPairSwapId()
        {
            return PairSwapId;
        }

        public string GetPartPinSwapId()
        {
            return PartPinSwapId;
        }

        public string GetPortName()
        {
            return PortName;
        }

        public string GetPowerText()
        {
            return PowerText;
        }
    }
}
