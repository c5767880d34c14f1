/*
 * Pin-related difference records built on the changed-object difference, which differ mainly in
 * how each side's object is described for display. The plain pin and swap variants show the net
 * item id followed by its short descriptor in brackets; the package-length and propagation-delay
 * variants append a formatted measurement to that text. The package-length variant takes its unit
 * from the owner document: the schematic display unit when a schematic entity exists, else the PCB
 * display unit converted to schematic units, else metric. Classes that declare only a constructor
 * take all other behaviour from their base.
 */
using System;
using EDPI = Melnotro.Edp.Interfaces.V1;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Differences
{
  #region Difference_Pin

    /// <summary>
    /// Describes each side as id plus bracketed short descriptor; a present object must be a net
    /// item or the cast throws.
    /// </summary>
    internal class Difference_Pin : ChangedObjectDifference
    {
        #region Constructors
        public Difference_Pin(IDocument aOwnerDocument,
            TDifferenceKind aDifferenceKind,
            IDocument aDocument1,
            IDocument aDocument2,
            IDMObject aObjectInDocument1,
            IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2)
        { }
        #endregion
        
        protected override string ObjectDescriptor1()
        {
            // A missing side yields an empty string rather than text.
            if (ObjectInDocument1 != null)
                return ((INetItem)ObjectInDocument1).DM_Id() + " [" + ((IDMObject)ObjectInDocument1).DM_ShortDescriptorString() + "]";
            return String.Empty;
        }
        protected override string ObjectDescriptor2()
        {
            if (ObjectInDocument2 != null)
                return ((INetItem)ObjectInDocument2).DM_Id() + " [" + ((IDMObject)ObjectInDocument2).DM_ShortDescriptorString() + "]";
            return String.Empty;
        }
    }

    /// <summary>
    /// Adds the pin package length, formatted in a display unit, to the id-based description.
    /// </summary>
    internal class Difference_PinPackageLength : ChangedObjectDifference
    {
        #region Constructors
        public Difference_PinPackageLength(IDocument aOwnerDocument,
            TDifferenceKind aDifferenceKind,
            IDocument aDocument1,
            IDocument aDocument2,
            IDMObject aObjectInDocument1,
            IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2) { }
        #endregion

        protected override string ObjectDescriptor1()
        {
            return GetObjectDescriptor(ObjectInDocument1);
        }
        protected override string ObjectDescriptor2()
        {
            return GetObjectDescriptor(ObjectInDocument2);
        }
        /// <summary>
        /// Shared by both descriptor overrides; a null object gives an empty string, and any other
        /// object must be a net item.
        /// </summary>
        private string GetObjectDescriptor(IDMObject aConnective)
        {
            if (aConnective == null)
                return String.Empty;

            Rt_Schematic.TUnit unit;

            // OwnerDocument is checked before each helper call, so a null owner falls straight
            // through to metric.
            if (OwnerDocument != null && DMObjectHelper.HasSchEntity(OwnerDocument))
                unit = DMObjectHelper.SchEntityDisplayUnit(OwnerDocument);
            else if (OwnerDocument != null && DMObjectHelper.HasPcbEntity(OwnerDocument))
                unit = EDP.RtSchUtils.PcbUnitToSchUnit(DMObjectHelper.PcbEntityDisplayUnit(OwnerDocument));
            else
                unit = Rt_Schematic.TUnit.eMetric;


            // The unit used from here on is the one this package-length mapping returns, not
            // necessarily the document's unit, and it also selects the accuracy passed to the
            // formatter below.
            unit = EDP.RtSchUtils.PinPackageLength_DefaultUnit(unit);

            INetItem ni = (INetItem)aConnective;
            return ni.DM_Id() + " [" + aConnective.DM_ShortDescriptorString() + "] " +
                EDP.RtSchUtils.CoordUnitToString(ni.DM_PinPackageLength(), unit, EDP.RtSchUtils.PinPackageLength_Accuracy(unit));
        }
    }

    /// <summary>
    /// Only a constructor; descriptors, details and change orders come from the changed-object
    /// base.
    /// </summary>
    internal class Difference_PinPairName : ChangedObjectDifference
    {
        #region Constructors
        public Difference_PinPairName(IDocument aOwnerDocument,
            TDifferenceKind aDifferenceKind,
            IDocument aDocument1,
            IDocument aDocument2,
            IDMObject aObjectInDocument1,
            IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2) { }
        #endregion

    }

    /// <summary>
    /// Adds the pin propagation delay, formatted by the delay formatter, to the id-based
    /// description.
    /// </summary>
    internal class Difference_PinPropagationDelay : ChangedObjectDifference
    {
        #region Constructors
        public Difference_PinPropagationDelay(IDocument aOwnerDocument,
            TDifferenceKind aDifferenceKind,
            IDocument aDocument1,
            IDocument aDocument2,
            IDMObject aObjectInDocument1,
            IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2) { }
        #endregion

        protected override string ObjectDescriptor1()
        {
            return GetObjectDescriptor(ObjectInDocument1);
        }
        protected override string ObjectDescriptor2()
        {
            return GetObjectDescriptor(ObjectInDocument2);
        }
        private string GetObjectDescriptor(IDMObject aConnective)
        {
            if (aConnective == null)
                return String.Empty;

            INetItem ni = (INetItem)aConnective;
            // Same id and bracketed descriptor shape as the package-length variant, but with no
            // unit selection.
            return ni.DM_Id() + " [" + aConnective.DM_ShortDescriptorString() + "] " + EDP.RtSchUtils.DelayToString(ni.DM_PinPropagationDelay());
        }
    }

    /// <summary>
    /// Inherits the plain pin's id-based descriptors unchanged.
    /// </summary>
    internal class Difference_PinSwap : Difference_Pin
    {
        #region Constructors
        public Difference_PinSwap(IDocument aOwnerDocument,
            TDifferenceKind aDifferenceKind,
            IDocument aDocument1,
            IDocument aDocument2,
            IDMObject aObjectInDocument1,
            IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2) { }
        #endregion

        
    }

    /// <summary>
    /// Only a constructor; all behaviour comes from the changed-object base.
    /// </summary>
    internal class Difference_PinFunctions : ChangedObjectDifference
    {
        #region Constructors
        public Difference_PinFunctions(IDocument aOwnerDocument,
            TDifferenceKind aDifferenceKind,
            IDocument aDocument1,
            IDocument aDocument2,
            IDMObject aObjectInDocument1,
            IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2)
        { }
        #endregion
    }

  #endregion
}
