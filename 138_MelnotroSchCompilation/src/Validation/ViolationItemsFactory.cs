/*
 * Turns a core design object reported by validation into a ViolationItem by asking ObjectsResolver
 * for the matching data-model object. Known types are dispatched by a switch on the runtime type,
 * and schematic data is resolved rather than created. Unknown types are logged as fatal and then
 * follow the same path as an object that could not be resolved.
 */
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using NLog;
using RT_Workspace;

// ReSharper disable once CheckNamespace
namespace Melnotro.Sch.Compilation.Validation;

public static class ViolationItemsFactory
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    public static ViolationItem Create(ICoreObject obj, ObjectsResolver resolver)
    {
        // Arms are tested top to bottom, so when a type matches more than one pattern the earlier
        // arm wins.
        IDMObject? logicalObject = obj switch
        {
            Bus bus => resolver.CreateLogicalObject(bus),
            ConnectionLink link => resolver.CreateLogicalObject(link),
            CrossSheetConnector connector => resolver.CreateLogicalObject(connector),
            DifferentialPair differentialPair => resolver.CreateLogicalObject(differentialPair),
            DirectiveObject directive => resolver.CreateLogicalObject(directive),
            HarnessConnector connector => resolver.CreateLogicalObject(connector),
            HarnessEntry harnessEntry => resolver.CreateLogicalObject(harnessEntry),
            Net net => resolver.CreateLogicalObject(net),
            NetLabel netLabel => resolver.CreateLogicalObject(netLabel),
            Part part => resolver.CreateLogicalObject(part),
            SheetEntry sheetEntry => resolver.CreateLogicalObject(sheetEntry),
            Pin pin => resolver.CreateLogicalObject(pin),
            Port port => resolver.CreateLogicalObject(port),
            PowerObject powerObject => resolver.CreateLogicalObject(powerObject),
            Parameter parameter => resolver.CreateLogicalObject(parameter),
            SheetSymbol sheetSymbol => resolver.CreateLogicalObject(sheetSymbol),
            SignalHarness signalHarness => resolver.CreateLogicalObject(signalHarness),
            SchematicData schematicData => resolver.ResolveLogicalObject(schematicData),
            DesignExtensions.HarnessDefinitionInfo harnessDefinitionInfo => resolver.CreateLogicalObject(harnessDefinitionInfo),
            Melnotro.Sch.Core.Design.ElectronicsSystemDesign.FunctionalBlock functionalBlock => resolver.CreateLogicalObject(functionalBlock),
            _ => LogUnsupportedObject(obj)
        };

        if (logicalObject == null)
        {
            // An unresolved CoreObject is logged with its type name and Id and given a
            // FakeDMAdapter for its schematic file, so the item still refers to a document.
            if (obj is CoreObject coreObject)
            {
                Logger.Error("Unresolved ERC violation object: {0}:{1}", obj.GetType().Name, coreObject.Id);
                return new ViolationItem(
                    new FakeDMAdapter(coreObject.GetSchematicFilePath(), 0, null, null, null, null, null, null));
            }
        }

        // Also reached with a null logical object when obj is not a CoreObject; the ViolationItem
        // is then built from null.
        return new ViolationItem(logicalObject);
    }

    /// <summary>
    /// Returns null so the caller takes the unresolved path above.
    /// </summary>
    private static IDMObject? LogUnsupportedObject(ICoreObject obj)
    {
        Logger.Fatal("Unable to create ViolationItem for {0}", obj.GetType().ToString());
        return null;
    }
}
