/*
 * Extends a pin with a reference to its diagram hierarchy object, a source handle and the source
 * part's unique id. CopyTo and Replicate both carry these three values across and share the
 * DiagramObject reference. Descriptors use the bare pin name.
 */
using System;
using System.Collections.Generic;
using Melnotro.WS.Classes.Utils;
using Rt_TreeListAdapter;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DiagramPin : Pin
    {
        public DiagramHierarchyObject DiagramObject
        {
            get;
            set;
        }

        /// <summary>
        /// Set to empty by the first constructor and otherwise changed only when CopyTo or
        /// Replicate copies it from another pin.
        /// </summary>
        public string SourcePartUniqueId
        {
            get;
            private set;
        }

        public string SourceHandle
        {
            get;
            set;
        }

        public DiagramPin(Connective aDocument)
            : base(aDocument)
        {
            DiagramObject = null;
            SourceHandle = String.Empty;
            SourcePartUniqueId = String.Empty;
        }

        public DiagramPin(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        {
        }

        /// <summary>
        /// The casts require the target to be a DiagramPin; any other NetItem throws
        /// InvalidCastException.
        /// </summary>
        public override void CopyTo(NetItem otherName)
        {
            base.CopyTo(otherName);
            ((DiagramPin)otherName).DiagramObject = DiagramObject;
            ((DiagramPin)otherName).SourceHandle = SourceHandle;
            ((DiagramPin)otherName).SourcePartUniqueId = SourcePartUniqueId;
        }

        public override NetItem Replicate(Connective aDocument)
        {
            // The casts below rely on base.Replicate returning a DiagramPin.
            NetItem r = base.Replicate(aDocument);
            ((DiagramPin)r).DiagramObject = DiagramObject;
            ((DiagramPin)r).SourceHandle = SourceHandle;
            ((DiagramPin)r).SourcePartUniqueId = SourcePartUniqueId;
            return r;
        }

        public override bool IsValidForComparision()
        {
            return true;
        }

        public override string GetState_TreeDescriptorString()
        {
            // Gives, for example, "Pin 3 (Inferred)" for an inferred pin named 3.
            string descriptor = "Pin " + this.PinName;
            if (IsInferredObject)
            {
                descriptor += " (Inferred)";
            }
            return descriptor;
        }

        public override string GetState_ShortDescriptorString()
        {
            return this.PinName;
        }

        public override string GetState_FullPinName()
        {
            return this.PinName;
        }

        public override void Export_ToListView(ITree listView)
        {
            base.Export_ToListView(listView);
            BasicUtils.AddListViewParameter(listView, "Source Handle", this.SourceHandle);
            BasicUtils.AddListViewParameter(listView, "Source Part UniqueId", this.SourcePartUniqueId);
        }
    }
}
