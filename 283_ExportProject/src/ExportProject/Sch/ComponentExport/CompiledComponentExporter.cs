using EDP;
using SCH;
using ExportProject.Sch.Dto;
using ExportProject.Utils;

namespace ExportProject.Sch.ComponentExport
{
    /// <summary>
    /// Used when the project is compiled: the parts are the document's compiled components, each
    /// joined to its sheet component through the data model; a part's properties are the compiled
    /// component's parameters, then those the sheet component holds (parameters and models), the
    /// first value for a name kept.
    /// </summary>
    public class CompiledComponentExporter : IComponentExportStrategy
    {
        private readonly IUnifiedDataModel dataModel;
        private readonly DesignReviewFontManager fontManager;
        private readonly Func<int> nextRenderOrder;

        public CompiledComponentExporter(IUnifiedDataModel dataModel, DesignReviewFontManager fontManager, Func<int> nextRenderOrder)
        {
            this.dataModel = dataModel;
            this.fontManager = fontManager;
            this.nextRenderOrder = nextRenderOrder;
        }

        List<Part> IComponentExportStrategy.ExportParts(ISch_Document schDocument, IDocument document)
        {
            var parts = new List<Part>();
            dataModel.BeginRead();
            try
            {
                for (int i = 0; i < document.DM_ComponentCount(); i++)
                {
                    var component = document.DM_Components(i);
                    // Inferred components and those without a sheet object have nothing to draw.
                    if (component.DM_IsInferredObject() || !dataModel.SupportsInterface(component.DM_SchHandle(), out object schObject) || !(schObject is ISch_Component schComponent))
                    {
                        continue;
                    }

                    var properties = new List<Property>();
                    for (int p = 0; p < component.DM_ParameterCount(); p++)
                    {
                        var parameter = component.DM_Parameters(p);
                        var name = parameter.DM_Name();
                        if (!string.IsNullOrEmpty(name) && !properties.Exists(property => property.Name.Equals(name)))
                        {
                            properties.Add(new Property { Name = name, Value = parameter.DM_Value() });
                        }
                    }

                    var parameterUniqueIds = new HashSet<string>();
                    ComponentExporter.ExportComponentProperties(schComponent, properties, parameterUniqueIds);
                    parts.Add(ComponentExporter.CreatePart(schComponent, parameterUniqueIds, properties, fontManager, nextRenderOrder));
                }
            }
            finally
            {
                dataModel.EndRead();
            }

            return parts;
        }
    }
}
