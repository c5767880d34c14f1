/*
 * Adds harness document state to the base schematic document: three separate connection arrays for
 * wires, harness wires and buses, each bound to this document, plus a length unit stored on the
 * data object. Editing is allowed only when the base allows it and the system features do not make
 * harness design view only. Reference item refresh walks the text frames and notes on the sheet.
 */
namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    using System.Linq;
    using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
    using Melnotro.Sch.DataModel.EngineObjects.Iterator;
    using Melnotro.Sch.DataModel.EngineObjects.Primitives;
    using Melnotro.Sch.DataModel.Objects.Harness;
    using Melnotro.Sch.DataModel.Services.ContainerAccessExtension;
    using Melnotro.Sch.Base.Utils;
    using Melnotro.Sch.DataModel.Objects;
    using Basic;
    using RT_ProductFeatureInterfaces;
    using RT_SchDataModel;
    using Rt_Schematic;
    using SCHInterfaces;

    public abstract class SchHarnessDocument : SchDocument, ISchHarnessDocument, ISch_HarnessDocument
    {
        private ConnectionsArray BusConnections { get; }
        private ConnectionsArray WireConnections { get; }
        private ConnectionsArray HarnessWireConnections { get; }
        private SchDataHarnessDocument DataObject { get; set; }

        protected SchHarnessDocument(SchDataHarnessDocument dataObject) : base((SchDataDocument)dataObject)
        {
            // The fallback uses a hard cast, so a base data object of another type throws instead
            // of leaving DataObject null.
            DataObject = dataObject ?? (SchDataHarnessDocument)base.DataObject;
            // Each array is built once here and returned by reference from its getter.
            BusConnections = new ConnectionsArray(this);
            HarnessWireConnections = new ConnectionsArray(this);
            WireConnections = new ConnectionsArray(this);
        }

        public IConnectionsArray GetState_WireConnections()
        {
            return WireConnections;
        }

        public IConnectionsArray GetState_HarnessWireConnections()
        {
            return HarnessWireConnections;
        }

        public IConnectionsArray GetState_BusConnections()
        {
            return BusConnections;
        }

        /// <summary>
        /// Checks every text frame and note, so each one rebuilds its reference items; one redraw
        /// is requested when any of them reports a reference item.
        /// </summary>
        public void GraphicallyInvalidateReferenceItems()
        {
            SchIterator schIterator = new SchIterator(this, TLookupDepth.eLookupSheet, new TObjectSet(TObjectId.eTextFrame, TObjectId.eNote));
            // Count evaluates the check on every frame before comparing with zero, so frames after
            // the first match still run their check.
            if (schIterator.GetObjects<ITextFrame>().Count(
                textFrame => textFrame.CheckAndReportIfContainsAnyReferenceItems()) > 0)
            {
                GraphicallyInvalidate();
            }
        }

        protected bool IsHarnessDesignViewOnly()
        {
            // Uses Resolve rather than ResolveOptional, so the system features service has to be
            // registered.
            return IoCProvider.Resolve<ISystemFeatures>().HarnessDesignViewOnly();
        }

        public override bool GetState_IsEditable()
        {
            return base.GetState_IsEditable() && !IsHarnessDesignViewOnly();
        }

        public THarnessLengthUnit GetState_LengthUnit()
        {
            // The unit is read from and written to the data object directly, with no conversion
            // applied here.
            return DataObject.LengthUnit;
        }

        public void SetState_LengthUnit(THarnessLengthUnit unit)
        {
            DataObject.LengthUnit = unit;
        }
    }
}
