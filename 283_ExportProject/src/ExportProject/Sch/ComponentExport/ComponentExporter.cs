/*
 * Turns schematic components into Part DTOs. The constructor picks a compiled or uncompiled
 * strategy once, and ExportParts hands the whole document to it. The static helpers are shared by
 * the strategies. ExportComponentProperties must run first, because it fills both the property
 * list and the set of parameter unique ids. CreatePart then passes that set into ComponentGraphics
 * for the drawing exporter, while ProcessPins collects pin graphics separately. Render order
 * numbers come from the shared nextRenderOrder counter, in the order parts and graphics are
 * produced.
 */
using EDP;
using SCH;
using ExportProject.Sch.Dto;
using ExportProject.Utils;
using ExportProject.Sch.Dto.DrawingObjects;

namespace ExportProject.Sch.ComponentExport
{
    public class ComponentExporter
    {
        private readonly IComponentExportStrategy exportStrategy;

        public ComponentExporter(DesignReviewFontManager fontManager, Func<int> nextRenderOrder, IUnifiedDataModel dataModel, bool projectCompiled)
        {
            // Only the compiled strategy receives the unified data model. The uncompiled one works
            // from the schematic document alone.
            if (projectCompiled)
            {
                exportStrategy = new CompiledComponentExporter(dataModel, fontManager, nextRenderOrder);
            }
            else
            {
                exportStrategy = new UncompiledComponentExporter(fontManager, nextRenderOrder);
            }
        }

        public List<Part> ExportParts(ISch_Document sch_Document, IDocument document)
        {
            return exportStrategy.ExportParts(sch_Document, document);
        }

        internal static Part CreatePart(ISch_Component schComponent, HashSet<string> parameterUniqueIds, List<Property> properties, DesignReviewFontManager fontManager, Func<int> nextRenderOrder)
        {
            // The part's number is drawn before ComponentGraphics runs inside the initializer, so
            // the part sorts before its own graphics. For example, with the counter at 5 the part
            // gets 5 and its graphics get 6, 7 and so on.
            var renderOrder = nextRenderOrder();
            return new Part
            {
                Id = IdUtils.GenerateId(),
                X = schComponent.GetState_Location().X,
                Y = schComponent.GetState_Location().Y,
                UniqueId = schComponent.GetState_UniqueId(),
                IdentifierString = schComponent.GetState_IdentifierString(),
                Orientation = schComponent.GetState_Orientation().ToString(),
                Designator = SchematicGraphicalObjectExporter.DesignatorGraphics(fontManager, schComponent.GetState_SchDesignator()),
                PhysicalDesignator = schComponent.FullPartDesignator(schComponent.GetState_SchDesignator().GetState_OwnerPartId()),
                BoundingBox = SchematicGraphicalObjectExporter.BoundingBoxGraphic(schComponent),
                Pins = ProcessPins(schComponent, fontManager),
                Graphics = ComponentGraphics(schComponent, parameterUniqueIds, fontManager, nextRenderOrder),
                Properties = properties,
                RenderOrder = renderOrder
            };
        }

        internal static List<Pin> ProcessPins(ISch_Component schComponent, DesignReviewFontManager fontManager)
        {
            var pins = new List<Pin>();

            // The filters limit iteration to pins of the current display mode and the current
            // part. Other parts of a multi-part component are left out.
            var pinIterator = schComponent.SchIterator_Create();
            pinIterator.AddFilter_CurrentDisplayModePrimitives();
            pinIterator.AddFilter_CurrentPartPrimitives();
            TObjectSet objectSet = new()
            {
                TObjectId.ePin
            };
            pinIterator.AddFilter_ObjectSet(objectSet);

            for (ISch_BasicContainer schObject = pinIterator.FirstSchObject(); schObject != null; schObject = pinIterator.NextSchObject())
            {
                // The object id is checked before the cast to ISch_Pin, so only pin objects reach
                // PinGraphics.
                if (schObject.GetState_ObjectId() == TObjectId.ePin)
                {
                    pins.Add(SchematicGraphicalObjectExporter.PinGraphics(fontManager, schObject as ISch_Pin));
                }
            }

            return pins;
        }

        internal static List<GraphicalObject> ComponentGraphics(ISch_BasicContainer schComponent, HashSet<string> parameterUniqueIds, DesignReviewFontManager fontManager, Func<int> nextRenderOrder)
        {
            var graphics = new List<GraphicalObject>();

            // No object-set filter is added, so every primitive kind of the current display mode
            // and part is visited.
            var graphicalIterator = schComponent.SchIterator_Create();
            graphicalIterator.AddFilter_CurrentDisplayModePrimitives();
            graphicalIterator.AddFilter_CurrentPartPrimitives();

            var drawingObjectExporter = new DrawingObjectExporter(fontManager);

            for (var container = graphicalIterator.FirstSchObject(); container != null; container = graphicalIterator.NextSchObject())
            {
                // Pins and designators are skipped because CreatePart exports them through
                // ProcessPins and DesignatorGraphics. Emitting them here would duplicate them.
                switch (container.GetState_ObjectId())
                {
                    // Pin
                    case TObjectId.ePin:
                        continue;
                    // Designator
                    case TObjectId.eDesignator:
                        continue;
                }

                // Process may invoke the callback any number of times for one container. Each
                // emitted object takes the container's identifier string and draws its render
                // order when it is emitted.
                drawingObjectExporter.Process(container, parameterUniqueIds, graphicalObject =>
                {
                    graphicalObject.IdentifierString = container.GetState_IdentifierString();
                    graphicalObject.RenderOrder = nextRenderOrder();
                    graphics.Add(graphicalObject);
                });
            }

            schComponent.SchIterator_Destroy(ref graphicalIterator);

            return graphics;
        }

        /// <summary>
        /// Parameters are taken first, then implementation model names, then a fixed set of
        /// properties, and the list is sorted by name at the end. Every step skips names already in
        /// the list, so the first value wins. A caller-prefilled entry or a parameter named
        /// "Footprint" beats the implementation's value.
        /// </summary>
        internal static void ExportComponentProperties(ISch_Component schComponent, List<Property> properties, HashSet<string> parameterUniqueIds)
        {
            var propertyIterator = schComponent.SchIterator_Create();
            TObjectSet objectSet = new()
            {
                TObjectId.eParameter,
                TObjectId.eImplementation
            };
            propertyIterator.AddFilter_ObjectSet(objectSet);

            for (var schObject = propertyIterator.FirstSchObject(); schObject != null; schObject = propertyIterator.NextSchObject())
            {
                if (TObjectId.eParameter.Equals(schObject.GetState_ObjectId()))
                {
                    var schParameter = (schObject as ISch_Parameter)!;
                    var paramName = schParameter.GetState_Name();
                    // Parameters with a null or empty name are dropped, and their unique id is not
                    // recorded.
                    if ((!string.IsNullOrEmpty(paramName)))
                    {
                        // For a repeated name only the first parameter is kept. The later one's
                        // unique id is not added to parameterUniqueIds.
                        if (properties.Exists(exportedProperty => exportedProperty.Name.Equals(paramName)))
                        {
                            continue;
                        }

                        parameterUniqueIds.Add(schParameter.GetState_UniqueId());
                        properties.Add(new Property
                        {
                            Name = paramName,
                            Value = schParameter.GetState_CalculatedValueString()
                        });
                    }
                }
                else if (TObjectId.eImplementation.Equals(schObject.GetState_ObjectId()))
                {
                    var schImplementation = (schObject as ISch_Implementation)!;
                    // Footprint is taken only from the current PCBLIB implementation. For the
                    // other model types the first implementation met wins, whether current or not.
                    if ("PCBLIB".Equals(schImplementation.GetState_ModelType()) && schImplementation.GetState_IsCurrent())
                    {
                        AddProperty(properties, "Footprint", schImplementation.GetState_ModelName());
                    }
                    else if ("SI".Equals(schImplementation.GetState_ModelType()))
                    {
                        AddProperty(properties, "Signal Integrity", schImplementation.GetState_ModelName());
                    }
                    else if ("SIM".Equals(schImplementation.GetState_ModelType()))
                    {
                        AddProperty(properties, "Simulation", schImplementation.GetState_ModelName());
                    }
                    else if ("PCB3D".Equals(schImplementation.GetState_ModelType()))
                    {
                        AddProperty(properties, "PCB3D", schImplementation.GetState_ModelName());
                    }
                    else if ("IBIS".Equals(schImplementation.GetState_ModelType()))
                    {
                        AddProperty(properties, "Ibis Model", schImplementation.GetState_ModelName());
                    }
                }
            }

            // The properties below are created regardless of whether the component contains implementations corresponding to them.
            AddProperty(properties, "Footprint", null);
            AddProperty(properties, "Signal Integrity", null);
            AddProperty(properties, "Simulation", null);
            AddProperty(properties, "PCB3D", null);
            AddProperty(properties, "Ibis Model", null);

            // The enum name loses its eComponentKind_ prefix, so a kind named with that prefix is
            // stored under the remaining suffix.
            AddProperty(properties, "Type", schComponent.GetState_ComponentKind().ToString().Replace("eComponentKind_", ""));
            AddProperty(properties, "Source", schComponent.GetState_SourceLibraryName());
            AddProperty(properties, "Description", schComponent.GetState_ComponentDescription());

            // An ITEMID parameter found in any letter case overrides the component's own library
            // reference.
            var foundItemIdProperty = properties.Find(property => property.Name.Equals("ITEMID", StringComparison.InvariantCultureIgnoreCase));
            var libReference = foundItemIdProperty == null ? schComponent.GetState_LibReference() : foundItemIdProperty.Value;
            AddProperty(properties, "Library Reference", libReference);
            // The table name is added only when it is non-null. An empty string is still added.
            if (schComponent.GetState_DatabaseTableName() != null)
            {
                AddProperty(properties, "Database Table Name", schComponent.GetState_DatabaseTableName());
            }

            // Properties are sorted by name to enforce a default order.
            properties.Sort((p1, p2) => string.Compare(p1.Name, p2.Name));

            // The iterator is released after all properties are gathered and sorted. The sort uses
            // culture-sensitive ordinal-free comparison of names.
            schComponent.SchIterator_Destroy(ref propertyIterator);
        }

        /// <summary>
        /// Names are compared case-sensitively, and nothing is replaced when a name is already
        /// present. The value may be null, as for the placeholder entries.
        /// </summary>
        private static void AddProperty(List<Property> properties, string propertyName, string value)
        {
            if (!properties.Exists(exportedProperty => exportedProperty.Name.Equals(propertyName)))
            {
                properties.Add(new Property
                {
                    Name = propertyName,
                    Value = value
                });
            }
        }
    }
}
