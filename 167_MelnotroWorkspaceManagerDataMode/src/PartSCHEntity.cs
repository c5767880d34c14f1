/*
 * Builds a schematic part entity from a component and stores its values in a
 * PartSCHEntitySharedData: target file name, designator text and rectangle, full bounding
 * rectangle and comment string. Each property reads that shared data, and each setter calls
 * UniqueSharedData only when the new value differs from the stored one.
 */
using System;
using Rt_Schematic;
using WS_DocumentWorkspace;
using Rt_TreeListAdapter;
using Basic;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class PartSCHEntity : SCHEntity, IWSM_PartSchEntity
    {

        /// <summary>
        /// With elaborated false, or an object that is not an ISch_Component, every part field is
        /// left unset; the base constructor still receives the object.
        /// </summary>
        public PartSCHEntity(ISch_BasicContainer aSchObject, bool elaborated = true) : base(aSchObject, true)
        {
            if (!elaborated)
            {
                return;
            }

            ISch_Component schComponent = aSchObject as ISch_Component;
            if (schComponent != null)
            {
                TargetFileName = schComponent.GetState_TargetFileName();
                // The designator and the comment are optional children. When either is missing,
                // its fields stay unset while the file name and full rectangle are still read.
                if (schComponent.GetState_SchDesignator() != null)
                {
                    BoundingRectangle_Designator = schComponent.GetState_SchDesignator().BoundingRectangle();
                    DesignatorText = schComponent.GetState_SchDesignator().GetState_Text();
                }

                BoundingRectangle_Full = schComponent.BoundingRectangle_Full();
                if (schComponent.GetState_SchComment() != null)
                {
                    SimpleCalculatedString = schComponent.GetState_SchComment().GetState_SimpleCalculatedString();
                }
            }
        }
        
        protected override SCHEntitySharedData CreateSharedData()
        {
            return new PartSCHEntitySharedData();
        }
        
        
        /// <summary>
        /// The cast expects FSharedData to be the type returned by CreateSharedData above and
        /// throws InvalidCastException otherwise.
        /// </summary>
        protected PartSCHEntitySharedData SharedData => (PartSCHEntitySharedData)FSharedData;

        public TCoordRect BoundingRectangle_Full
        {
            get => SharedData.BoundingRectangle_Full;
            set
            {
                // Equality is decided by TCoordRect.Equals, so assigning an equal rectangle does
                // not call UniqueSharedData.
                if (value.Equals(this.BoundingRectangle_Full))
                {
                    return;
                }
                UniqueSharedData();
                SharedData.BoundingRectangle_Full = value;
            }
        }

        public TCoordRect BoundingRectangle_Designator
        {
            get => SharedData.BoundingRectangle_Designator;
            set
            {
                if (value.Equals(this.BoundingRectangle_Designator))
                {
                    return;
                }
                UniqueSharedData();
                SharedData.BoundingRectangle_Designator = value;
            }
        }

        public string DesignatorText
        {
            get => SharedData.DesignatorText;
            set
            {
                // Two nulls count as equal, so assigning null to an already null text is a no-op.
                if (string.Equals(value, this.DesignatorText))
                {
                    return;
                }
                this.UniqueSharedData();
                SharedData.DesignatorText = value;
            }
        }

        public string SimpleCalculatedString
        {
            get => SharedData.SimpleCalculatedString;
            set
            {
                if (string.Equals(value, this.SimpleCalculatedString))
                {
                    return;
                }
                this.UniqueSharedData();
                SharedData.SimpleCalculatedString = value;
            }
        }

        public string TargetFileName
        {
            get => SharedData.TargetFileName;
            set
            {
                if (string.Equals(value, this.TargetFileName))
                {
                    return;
                }
                this.UniqueSharedData();
                SharedData.TargetFileName = value;
            }
        }
        
        /// <summary>
        /// Reads through the property, so it returns the comment string read by the constructor or
        /// set later.
        /// </summary>
        public string GetSimpleCalculatedString()
        {
            return SimpleCalculatedString;
        }

    }
    
}
