using CMPTEditor.Entities;

namespace CMPTEditor.Source_Code.Entities
{
    /// <summary>
    /// One row of the editor's grid: a template parameter, model link or component type, with its
    /// type and the flags the template keeps for it.
    /// </summary>
    public class ParameterWrapper
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string DefaultValue { get; set; }
        public ParamTypeWrapper Type { get; set; }
        public string DefinitionType { get; set; }
        public string DefinitionGUID { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsRequired { get; set; }
        public bool IsVisible { get; set; }
        public SystemType SystemType { get; set; }
    }
}
