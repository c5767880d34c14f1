/*
 * Exports a project variant and its component variations into ProjectVariant DTOs. For each
 * component variation it collects the varied parameters. When an alternate part is named, it loads
 * that part's schematic component, lets a component in the project's variants library take
 * precedence, and builds a Part from the result. Render order for that part either counts down
 * from the original part's stored order or comes from the shared counter given to the constructor.
 */
using EDP;
using SCH;
using ExportProject.PCB.Dto;
using ExportProject.Sch;
using ExportProject.Sch.Dto;
using ExportProject.Sch.Dto.DrawingObjects;
using ExportProject.Utils;
using ExportProject.Variant.Dto;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace ExportProject.Variant
{
    public class VariantExporter
    {
        private static readonly string VariantsPathSuffix = "Variants";

        private ISch_ServerInterface schematicServer;
        private System.Func<int> renderOrderFunc;
        /// <summary>
        /// Maps a component's unique id to the render order of its original part, as supplied by
        /// the caller.
        /// </summary>
        private Dictionary<string, int> partsRenderOrder;
        private IProject project;

        /// <summary>
        /// Running value for the countdown lambda in ExportComponentVariation. It is reset for each
        /// alternate part that has an original render order.
        /// </summary>
        private int originalPartRenderOrder;

        public VariantExporter(ISch_ServerInterface schematicServer, System.Func<int> renderOrderFunc, Dictionary<string, int> partsRenderOrder, IProject project)
        {
            this.schematicServer = schematicServer;
            this.renderOrderFunc = renderOrderFunc;
            this.partsRenderOrder = partsRenderOrder;
            this.project = project;
        }

        /// <summary>
        /// Name takes the variant's description. Id is a new upper-case GUID on every export, while
        /// UniqueId is the variant's own.
        /// </summary>
        public ProjectVariant ExportVariant(IProjectVariant variant)
        {
            ProjectVariant projectVariant = new ProjectVariant()
            {
                Id = IdUtils.GenerateId(),
                Name = variant.DM_Description(),
                UniqueId = variant.DM_UniqueId(),
                ComponentVariations = ExportComponentVariations(variant)
            };

            return projectVariant;
        }

        private List<ComponentVariation> ExportComponentVariations(IProjectVariant variant)
        {
            List<ComponentVariation> componentVariations = new List<ComponentVariation>();
            // Variations are read by zero-based index from 0 to count - 1, so the output keeps the
            // variant's order.
            int variationCount = variant.DM_VariationCount();

            for (int i = 0; i < variationCount; i++)
            {
                componentVariations.Add(ExportComponentVariation(IProjectVariantHelper.DM_Variations(variant, i)));
            }

            return componentVariations;
        }

        /// <summary>
        /// Builds one ComponentVariation. Parameter variations become Name/Value properties, and
        /// those same properties are passed into CreatePart for the alternate part.
        /// </summary>
        private ComponentVariation ExportComponentVariation(IComponentVariation componentVariation)
        {
            List<Sch.Dto.Property> properties = new List<Sch.Dto.Property>();
            int vareationCount = componentVariation.DM_VariationCount();
            for (int j = 0; j < vareationCount; j++)
            {
                IParameterVariation variation = IComponentVariationHelper.DM_Variations(componentVariation, j);
                properties.Add(new Sch.Dto.Property()
                {
                    Name = variation.DM_ParameterName(),
                    Value = variation.DM_VariedValue()
                });
            }

            Part part = null;

            // Without an alternate part, Part stays null and only the properties, kind and
            // designator are exported.
            if (componentVariation.DM_AlternatePart() != null)
            {
                IComponentLibraryLink componentLibraryLink = IComponentVariationHelper.DM_AlternateLibraryLink(componentVariation);
                ISch_Component sch_Component = ISch_ServerInterfaceHelper.LoadComponent(schematicServer, IComponentLibraryLinkHelper.DM_LibIdentifierKind(componentLibraryLink),
                                                                   componentLibraryLink.DM_LibraryIdentifier(), componentLibraryLink.DM_DesignItemID());
                // The variants library path is the project's full path with "Variants" appended
                // directly, with no separator. If that document is a schematic library holding a
                // component with the same design item id, that component replaces the one loaded
                // from the library link.
                if (ISch_ServerInterfaceHelper.GetSchDocumentByPath(schematicServer, project.DM_ProjectFullPath() + VariantsPathSuffix) is ISch_Lib variantLibrary)
                {
                    ISch_Component overrideComponent = ISch_LibHelper.GetState_SchComponentByLibRef(variantLibrary, componentLibraryLink.DM_DesignItemID());
                    if (overrideComponent != null)
                    {
                        sch_Component = overrideComponent;
                    }
                }

                // When neither source yields a component, the variation is logged and exported
                // with kind eVariation_None and no part, keeping its properties.
                if (sch_Component == null)
                {
                    Logger.Info("Failed to fetch component from component library: " + componentLibraryLink.DM_LibraryIdentifier() + 
                        " Component " + componentVariation.DM_AlternatePart() + " will be replaced by original part");
                    return new ComponentVariation()
                    {
                        UniqueId = componentVariation.DM_UniqueId(),
                        VariationKind = TVariationKind.eVariation_None.ToString(),
                        Part = null,
                        Properties = properties,
                        PhysicalDesignator = componentVariation.DM_PhysicalDesignator()
                    };
                }

                // When the original part's render order is known, the alternate part's render
                // orders count down from it in steps of 2: an original order of 100 gives 98, then
                // 96, and so on. The out variable shadows the field, so its value is copied into
                // the field, which the lambda then decrements.
                if (partsRenderOrder.TryGetValue(componentVariation.DM_UniqueId(), out int originalPartRenderOrder))
                {
                    this.originalPartRenderOrder = originalPartRenderOrder;
                    System.Func<int> renderOrderFunc = () => this.originalPartRenderOrder -= 2;
                    // A fresh font manager with default font id 0 is made for each part, and an
                    // empty set is passed as CreatePart's second argument.
                    part = Sch.ComponentExport.ComponentExporter.CreatePart(
                        sch_Component,
                        new HashSet<string>(),
                        properties,
                        new DesignReviewFontManager(ISch_ServerInterfaceHelper.GetState_FontManager(schematicServer), 0),
                        renderOrderFunc);
                }
                else
                {
                    // Otherwise the part draws its render orders from the exporter's shared
                    // counter.
                    part = Sch.ComponentExport.ComponentExporter.CreatePart(
                        sch_Component,
                        new HashSet<string>(),
                        properties,
                        new DesignReviewFontManager(ISch_ServerInterfaceHelper.GetState_FontManager(schematicServer), 0),
                        this.renderOrderFunc);
                }
            }

           // For an alternate part, this records the variation's own kind from the schematic data.
           return new ComponentVariation()
            {
                UniqueId = componentVariation.DM_UniqueId(),
                VariationKind = IComponentVariationHelper.DM_VariationKind(componentVariation).ToString(),
                Part = part,
                Properties = properties,
                PhysicalDesignator = componentVariation.DM_PhysicalDesignator()
            };
        }
    }
}
