/*
 * Wraps a harness wiring diagram data object and turns its data objects into design objects
 * through a HarnessWiringDiagramModelBuilder. Create builds this wrapper around a design diagram's
 * DataObject and hands Build a model builder for that same diagram. CreateModelBuilder instead
 * makes a fresh design diagram from a file path, id generator and document state. The overrides
 * filter, add, update or delete each data object by its TObjectId and pass the work on to the
 * model builder. Connectors and lines are never modelled on their own: a change to one rebuilds
 * the wire, cable, splice, shield or twist that holds it.
 */
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Interfaces;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Har.WiringDiagram.DesignUtils;

/// <summary>
/// The class that manages the creation of <see cref="HarnessWiringDiagram"/>'s wrapper.
/// </summary>
public class HarnessWiringDiagramBuilder : HarnessDocumentBuilder
{
    /// <summary>
    /// Used by the default branches of both dispatch switches, which log object types that have no
    /// handling here instead of throwing.
    /// </summary>
    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Reference to <see cref="HarnessWiringDiagramModelBuilder"/>
    /// </summary>
    public new HarnessWiringDiagramModelBuilder? ModelBuilder => base.ModelBuilder as HarnessWiringDiagramModelBuilder;
    /// <summary>
    /// Reference to wrapped <see cref="ISchDataHarnessWiringDiagram"/>.
    /// </summary>
    private ISchDataHarnessWiringDiagram DataWiringDiagram { get; }
    /// <summary>
    /// Default constructor.
    /// </summary>
    /// <param name="dataWiringDiagram">Data wiring Diagram to wrap.</param>
    public HarnessWiringDiagramBuilder(ISchDataHarnessWiringDiagram dataWiringDiagram)
    {
        // Every ProcessAction scope and every id for a new design diagram comes from this object.
        // In Create it is the DataObject of the same diagram the model builder wraps.
        DataWiringDiagram = dataWiringDiagram;
    }

    /// <summary>
    /// Creates a new <see cref="HarnessWiringDiagramBuilder"/>, wrapping the data from the given <see cref="HarnessWiringDiagram"/>.
    /// </summary>
    /// <param name="wiringDiagram">Design <see cref="HarnessWiringDiagram"/> to parse.</param>
    /// <returns>Instance that contains parsed data.</returns>
    public static HarnessWiringDiagramBuilder Create(HarnessWiringDiagram wiringDiagram)
    {
        // The data side of the diagram goes to the wrapper and the design side goes to the model
        // builder, so both refer to one diagram.
        var builder = new HarnessWiringDiagramBuilder(wiringDiagram.DataObject);
        // Build gets a model builder around the existing design diagram, so parsed objects land in
        // that diagram's model.
        builder.Build(new HarnessWiringDiagramModelBuilder(wiringDiagram));
        return builder;
    }

    /// <summary>
    /// Creates a model that will hold all the parsed data.
    /// </summary>
    /// <param name="documentFilePath">Path to the wiring diagram's file.</param>
    /// <param name="idGenerator">Id generator of <see cref="DesignObject"/>'s.</param>
    /// <param name="documentState">Document state for new model.</param>
    /// <returns>New instance of the <see cref="HarnessWiringDiagramModelBuilder"/>.</returns>
    protected override HarnessDocumentModelBuilder CreateModelBuilder(string documentFilePath, IIdGenerator idGenerator, HarnessDocumentState documentState)
    {
        // The new diagram's Layer2Id is derived from the wrapped data object's unique id. State is
        // set in the initializer so the model starts in the caller's document state.
        return new HarnessWiringDiagramModelBuilder(new HarnessWiringDiagram(new Layer2Id(DataWiringDiagram.GetUniqueId()), DataWiringDiagram,
                                                                             idGenerator, documentFilePath)
                                                    { State = documentState });
    }

    /// <summary>
    /// Gets a <see cref="ProcessAction"/> (scope) for the whole document.
    /// </summary>
    /// <returns>Process action with the document's scope.</returns>
    protected override ProcessAction CreateWholeDocumentScopeProcessAction()
    {
        // The scope of the whole document is the wrapped data diagram itself.
        return new ProcessAction(DataWiringDiagram);
    }

    /// <summary>
    /// Checks data object is one of the <see cref="HarnessWiringDiagramModelConsts.IgnoredObjectsTypes"/>
    /// </summary>
    /// <param name="dataObjectType">The object type to check.</param>
    protected override bool IsObjectTypeSupported(TObjectId dataObjectType)
    {
        // Support works as an exclusion list: any type missing from IgnoredObjectsTypes counts as
        // supported. That includes types with no case below, which then reach the default branch
        // and are only logged.
        return !HarnessWiringDiagramModelConsts.IgnoredObjectsTypes.Contains(dataObjectType);
    }

    /// <summary>
    /// Adds given data object to model or updates it
    /// </summary>
    /// <param name="dataObject">Data object to add or update</param>
    /// <param name="dataObjectType">Object type</param>
    /// <param name="dataObjectId">Id created based on data object unique id</param>
    /// <param name="deleteExisting">Should existing object be deleted before adding or updating. If true, object will be updated.</param>
    protected override void AddOrUpdateObject(ISchDataObject dataObject, TObjectId dataObjectType, Layer2Id dataObjectId, bool deleteExisting)
    {
        // Each case also checks the runtime interface, so a data object whose interface does not
        // match its type id is skipped without any message. The ModelBuilder! calls require the
        // base model builder to be a HarnessWiringDiagramModelBuilder, since the property's as
        // cast yields null otherwise.
        switch (dataObjectType)
        {
            case TObjectId.eHarnessWiringDiagram:
                if (dataObject is ISchDataHarnessWiringDiagram harnessWiringDiagram)
                {
                    // The document itself is only updated: dataObjectId and deleteExisting play no
                    // part here.
                    ModelBuilder!.UpdateDocument(harnessWiringDiagram);
                }

                break;
            case TObjectId.eHarnessComponent:
                if (dataObject is ISchDataHarnessComponent harnessComponent)
                {
                    // deleteExisting is passed through unchanged, so the model builder decides
                    // whether the existing component is replaced or added fresh.
                    ModelBuilder!.AddOrUpdateComponent(harnessComponent, dataObjectId, deleteExisting);
                }

                break;
            case TObjectId.eHarnessWire:
                if (dataObject is ISchDataHarnessWire harnessWire)
                {
                    ModelBuilder!.AddOrUpdateWire(harnessWire, dataObjectId, deleteExisting);
                }

                break;
            case TObjectId.eHarnessSplice:
                if (dataObject is ISchDataHarnessSplice harnessSplice)
                {
                    ModelBuilder!.AddOrUpdateSplice(harnessSplice, dataObjectId, deleteExisting);
                }

                break;
            case TObjectId.eHarnessLogicalSignal:
                if (dataObject is ISchDataHarnessLogicalSignal signal)
                {
                    ModelBuilder!.AddOrUpdateLogicalSignal(signal, dataObjectId, deleteExisting);
                }

                break;
            case TObjectId.eParameter:
                // Parameters have no model object of their own, so a change to one refreshes the
                // component that owns it.
                UpdateOwnerComponent(dataObject);
                break;
            case TObjectId.eHarnessWireLabel:
                if (dataObject is ISchDataHarnessWireLabel wireLabel)
                {
                    ModelBuilder!.AddOrUpdateWireLabel(wireLabel, dataObjectId, deleteExisting);
                }

                break;
            case TObjectId.eHarnessShield:
                if (dataObject is ISchDataHarnessShield shield)
                {
                    ModelBuilder!.AddOrUpdateShield(shield, dataObjectId, deleteExisting);
                }

                break;
            case TObjectId.eHarnessTwist:
                if (dataObject is ISchDataHarnessTwist twist)
                {
                    ModelBuilder!.AddOrUpdateTwist(twist, dataObjectId, deleteExisting);
                }

                break;
            case TObjectId.eHarnessNoConnect:
                if (dataObject is ISchDataHarnessNoConnect harnessNoConnect)
                {
                    ModelBuilder!.AddOrUpdateNoConnect(harnessNoConnect, dataObjectId, deleteExisting);
                }

                break;
            case TObjectId.eHarnessCable:
                if (dataObject is ISchDataHarnessCable harnessCable)
                {
                    ModelBuilder!.AddOrUpdateCable(harnessCable, dataObjectId, deleteExisting);
                }

                break;
            case TObjectId.eHarnessWireBreak:
                if (dataObject is ISchDataHarnessWireBreak harnessWireBreak)
                {
                    ModelBuilder!.AddOrUpdateWireBreak(harnessWireBreak, dataObjectId, deleteExisting);
                }

                break;
            case TObjectId.eTextFrame:
                if (dataObject is ISchDataTextFrame textFrame)
                {
                    ModelBuilder!.AddOrUpdateTextFrame(textFrame, dataObjectId, deleteExisting);
                }

                break;
            case TObjectId.eNote:
                if (dataObject is ISchDataNote note)
                {
                    ModelBuilder!.AddOrUpdateNote(note, dataObjectId, deleteExisting);
                }

                break;
            case TObjectId.eHarnessConnector:
            case TObjectId.eHarnessLine:
                // Connectors and lines belong to a container, so adding or changing one rebuilds
                // that container.
                UpdateOwnerContainer(dataObject);
                break;
            default:
                // The verb follows deleteExisting. For example, true with eNote would not reach
                // here, but true with an unhandled type logs "Update of <type> is impossible…".
                Logger.Error("{0} of {1} is impossible in the context of Harness Wiring Diagram.",
                             deleteExisting ? "Update" : "Addition", dataObjectType);
                break;
        }
    }

    /// <summary>
    /// Deletes given data object from model
    /// </summary>
    /// <param name="dataObject">Data object to delete</param>
    /// <param name="dataObjectType">Object type</param>
    /// <param name="dataObjectId">Id created based on data object unique id</param>
    protected override void DeleteObject(ISchDataObject dataObject, TObjectId dataObjectType, Layer2Id dataObjectId)
    {
        // Most types are removed by their typed id. Splices and shields go through
        // DeleteObjectOfUnknownType. Parameters and lines refresh their owner instead of being
        // removed. Connectors and the document itself are ignored.
        switch (dataObjectType)
        {
            case TObjectId.eHarnessComponent:
                ModelBuilder!.DeleteObject<HarnessComponent>(dataObjectId);
                break;
            case TObjectId.eHarnessWire:
                ModelBuilder!.DeleteObject<HarnessWire>(dataObjectId);
                break;
            case TObjectId.eHarnessSplice:
                // Splices are deleted without naming a design type.
                ModelBuilder!.DeleteObjectOfUnknownType(dataObjectId);
                break;
            case TObjectId.eHarnessLogicalSignal:
                ModelBuilder!.DeleteObject<HarnessLogicalSignal>(dataObjectId);
                break;
            case TObjectId.eParameter:
                // Removing a parameter leaves its owner in place, so the owner component is
                // refreshed rather than deleted.
                UpdateOwnerComponent(dataObject);
                break;
            case TObjectId.eHarnessWireLabel:
                ModelBuilder!.DeleteObject<HarnessWireLabel>(dataObjectId);
                break;
            case TObjectId.eHarnessShield:
                ModelBuilder!.DeleteObjectOfUnknownType(dataObjectId);
                break;
            case TObjectId.eHarnessTwist:
                ModelBuilder!.DeleteObject<HarnessTwist>(dataObjectId);
                break;
            case TObjectId.eHarnessNoConnect:
                ModelBuilder!.DeleteObject<HarnessNoConnect>(dataObjectId);
                break;
            case TObjectId.eHarnessCable:
                ModelBuilder!.DeleteObject<HarnessCable>(dataObjectId);
                break;
            case TObjectId.eHarnessWireBreak:
                ModelBuilder!.DeleteObject<HarnessWireBreak>(dataObjectId);
                break;
            case TObjectId.eHarnessLine:
                // A deleted line changes its container, so the container is rebuilt rather than a
                // line object being removed.
                UpdateOwnerContainer(dataObject);
                break;
            case TObjectId.eHarnessConnector:
            case TObjectId.eHarnessWiringDiagram:
                // Connector and document deletions need no model change and are deliberately not
                // logged as errors.
                break;
            default:
                Logger.Error("Deletion of {0} is impossible in the context of Harness Wiring Diagram.",
                             dataObjectType);
                break;
        }
    }

    /// <summary>
    /// Rebuilds the container that holds a connector or line. Each supported container gets a
    /// Layer2Id made from its unique id, the same way the document id is derived in
    /// CreateModelBuilder. That id is registered as an auto-connect object, and the container is
    /// then re-added with deleteExisting true so its model object is replaced.
    /// </summary>
    protected void UpdateOwnerContainer(ISchDataObject dataObject)
    {
        // The owner is resolved from the data object itself, not from the model, so the
        // container's current data is what gets rebuilt.
        var ownerContainer = dataObject.GetOwnerContainer();
        switch (ownerContainer)
        {
            case ISchDataHarnessWire wire:
                var wireId = new Layer2Id(wire.GetUniqueId());
                // Each case registers the container id before re-adding the container, and that
                // order is the same in all five cases.
                ModelBuilder!.RegisterAutoConnectObjectId(wireId);
                // The second call needs no null-forgiving operator, because flow analysis already
                // accepts ModelBuilder after the previous line.
                ModelBuilder.AddOrUpdateWire(wire, wireId, true);
                break;
            case ISchDataHarnessCable cable:
                var cableId = new Layer2Id(cable.GetUniqueId());
                ModelBuilder!.RegisterAutoConnectObjectId(cableId);
                ModelBuilder.AddOrUpdateCable(cable, cableId, true);
                break;
            case ISchDataHarnessSplice splice:
                var spliceId = new Layer2Id(splice.GetUniqueId());
                ModelBuilder!.RegisterAutoConnectObjectId(spliceId);
                ModelBuilder.AddOrUpdateSplice(splice, spliceId, true);
                break;
            case ISchDataHarnessShield shield:
                var shieldId = new Layer2Id(shield.GetUniqueId());
                ModelBuilder!.RegisterAutoConnectObjectId(shieldId);
                ModelBuilder.AddOrUpdateShield(shield, shieldId, true);
                break;
            case ISchDataHarnessTwist twist:
                var twistId = new Layer2Id(twist.GetUniqueId());
                ModelBuilder!.RegisterAutoConnectObjectId(twistId);
                ModelBuilder.AddOrUpdateTwist(twist, twistId, true);
                break;
            default:
                // Any other owner type is handled by the base class as an owning component. The
                // explicit base call keeps the base class's behaviour for these owners.
                base.UpdateOwnerComponent(dataObject);
                break;
        }
    }
}
