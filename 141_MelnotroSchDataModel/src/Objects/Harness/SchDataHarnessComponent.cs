/*
 * Data object for a harness component that adds two things to a schematic component: a main
 * physical model that is found lazily, and a marker saying whether the component is an associated
 * part of another object. The main model is searched for once among the image parameters on the
 * sheet and kept until ResetMainPhysicalModelCache is called, which SetDefault also does. The
 * associated-part flag and its owner can only be set together through SetAssociatedPartOwner, or
 * carried over by CopyFieldsTo.
 */
using RT_Log;
using RT_SchDataModel;
using RT_SchDataModel.Enums;
using RT_TFile.RT_IFF.Contracts;
using System.Collections.Generic;
using System.Linq;
using RT_Memberwise.Attributes;
using RT_Memberwise.Enums;
using Rt_Report;
using Rt_Schematic;
using Melnotro.Edp.Classes;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public class SchDataHarnessComponent : SchDataComponent, ISchDataHarnessComponent, ISchDataHarnessAssociatedPartsOwner
    {
        private ISchDataImageParameter mainPhysicalModel;
        /// <summary>
        /// This flag separates "not yet searched" from "searched and found nothing", so a null
        /// result is not searched for again on every call.
        /// </summary>
        private bool mainPhysicalModelChecked;

        public List<ISchDataHarnessComponent> AssociatedParts { get; }
                
        public SchDataHarnessComponent(ISch_BasicContainer owner, TObjectId objectId) :
            base(owner, objectId)
        {
            AssociatedParts = new List<ISchDataHarnessComponent>();
        }

        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            var dataObject = argDataObject as SchDataHarnessComponent;
            if (dataObject != null)
            {
                // The cache state is carried over, so the target returns this object's model
                // without doing its own search until its cache is reset.
                dataObject.mainPhysicalModel = mainPhysicalModel;
                dataObject.mainPhysicalModelChecked = mainPhysicalModelChecked;
                dataObject.IsAssociatedPart = IsAssociatedPart;
                dataObject.AssociatedPartOwner = AssociatedPartOwner;
            }
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            ResetMainPhysicalModelCache();

            IsAssociatedPart = false;
            AssociatedPartOwner = null;
        }

        public ISchDataImageParameter GetMainPhysicalModel()
        {
            if (mainPhysicalModelChecked == false)
            {
                // The first image parameter at sheet depth whose main-model flag is set is taken;
                // if several are marked, the iterator order decides which one wins.
                mainPhysicalModel = SchDataIterator
                    .GetObjects<ISchDataImageParameter>(this, TLookupDepth.eLookupSheet, TObjectId.eImageParameter)
                    .FirstOrDefault(model => model.GetIsMainModel());
                mainPhysicalModelChecked = true;
            }

            return mainPhysicalModel;
        }

        public void ResetMainPhysicalModelCache()
        {
            mainPhysicalModelChecked = false;
            mainPhysicalModel = null;
        }

        public bool IsAssociatedPart { get; private set; }

        public ISchDataObject AssociatedPartOwner { get; private set; }

        public void SetAssociatedPartOwner(ISchDataObject owner)
        {
            // The flag becomes true even when owner is null; only SetDefault clears it again.
            IsAssociatedPart = true;
            AssociatedPartOwner = owner;
        }
    }
}
