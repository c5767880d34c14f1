/*
 * Builds the editing view of a simulation implementation. A disposable EditorElement is created by
 * one of three routes: by model kind, as a legacy generic model, or by model name, type and text.
 * Its description and parameter sets are copied into the read-only properties, and the element is
 * then disposed. Next, the element and model parameters are merged into a fresh Parameters
 * dictionary, taking earlier or current values. All of this runs once, in the constructor, so the
 * properties are fixed afterwards.
 */
using System.Linq;
using System.Collections.Generic;
using SimModel.DataModels.ImplementationsData;

namespace SimModel.Models.Editors;

public class SimImplementationEditor : ISimImplementationEditor
{
    /// <summary>
    /// Source implementation; CreateEditorElement may overwrite its ModelKind and ModelSubKind, and
    /// its parameters and ModelMap feed FillParameters and PortMapping.
    /// </summary>
    private ImplementationData implementationData;
    /// <summary>
    /// When true, FillParameters keeps the values the editor element supplies and ignores previous
    /// and current values.
    /// </summary>
    private bool resetParameterValues;
    /// <summary>
    /// Values from an earlier editing pass; in FillParameters these win over the implementation's
    /// current values.
    /// </summary>
    private ParameterDictionary previousParameters;
    
    /// <summary>
    /// These defaults stay in place for whichever constructor does not set them; an empty modelKind
    /// sends CreateEditorElement down the legacy or name-based route.
    /// </summary>
    private string modelName = string.Empty;
    private string modelText = string.Empty;
    private string modelKind = string.Empty;
    private string syntax = string.Empty;
    private int modelType = -1;

    /// <summary>
    /// Name, type and text route; modelKind stays empty, so the element comes from the legacy check
    /// or from these three values.
    /// </summary>
    public SimImplementationEditor(
        ImplementationData implementationData,
        ParameterDictionary previousParameters,
        string modelName,
        int modelType,
        string modelText,
        string syntax,
        bool resetParameterValues)
    {
        this.implementationData = implementationData;
        this.modelName = modelName;
        this.modelType = modelType;
        this.modelText = modelText;
        this.syntax = syntax;
        this.resetParameterValues = resetParameterValues;
        this.previousParameters = previousParameters;
        
        InitializeEditor();
    }

    /// <summary>
    /// Kind route; if modelKind is empty, CreateEditorElement falls back to the name route with an
    /// empty name, type -1 and empty text.
    /// </summary>
    public SimImplementationEditor(
        ImplementationData implementationData,
        ParameterDictionary previousParameters,
        string modelKind,
        string syntax,
        bool resetParameterValues)
    {
        this.implementationData = implementationData;
        this.modelKind = modelKind;
        this.syntax = syntax;
        this.resetParameterValues = resetParameterValues;
        this.previousParameters = previousParameters;
        
        InitializeEditor();
    }
    
    /// <summary>
    /// Gets the the model kind.
    /// </summary>
    public string ModelKind { get; private set; }

    /// <summary>
    /// Gets the model subkind.
    /// </summary>
    public string ModelSubKind { get; private set; }

    /// <summary>
    /// Gets the SPICE reference type.
    /// </summary>
    public int SpiceType { get; private set; }

    /// <summary>
    /// Gets the SPICE prefix.
    /// </summary>
    public string SpicePrefix { get; private set; }

    /// <summary>
    /// Gets the model type name.
    /// </summary>
    public string ModelTypeName { get; private set; }

    /// <summary>
    /// Gets the model level if supported.
    /// </summary>
    public uint ModelLevel { get; private set; }

    /// <summary>
    /// Gets the syntax.
    /// </summary>
    public string Syntax { get; private set; }

    /// <summary>
    /// Gets the netlist template.
    /// </summary>
    public string NetlistTemplate { get; private set; }

    /// <summary>
    /// Gets the element extra parameters.
    /// </summary>
    public ParameterDictionary ElementParameters { get; private set; }

    /// <summary>
    /// Gets the parameters of the model.
    /// </summary>
    public ParameterDictionary ModelParameters { get; private set; }

    /// <summary>
    /// Gets the parameters of of the component.
    /// </summary>
    public ParameterDictionary Parameters { get; private set; }

    /// <summary>
    /// Gets the pin names.
    /// </summary>
    public List<string> PinNames { get; private set; }
    
    /// <summary>
    /// Gets the port mapping table.
    /// </summary>
    public PortMapping PortMapping { get; private set; }
    
    private void InitializeEditor()
    {
        // All needed values are read inside the using block, because the element is disposed when
        // the block ends.
        using (var element = CreateEditorElement())
        {
            ModelKind = element.ModelKind;
            ModelSubKind = element.ModelSubKind;
            SpiceType = element.ModelType;
            SpicePrefix = element.SpicePrefix;
            ModelTypeName = element.ModelTypeName;
            ModelLevel = element.ModelLevel;
            Syntax = element.Syntax;
            NetlistTemplate = element.NetlistTemplate;
            ElementParameters = element.ElementParameters;
            ModelParameters = element.ModelParameters;
            PinNames = element.PinNames;
        }
        
        // Must run after ElementParameters and ModelParameters are assigned above, since it reads
        // and trims both.
        FillParameters();
        PortMapping = new PortMapping(implementationData.ModelMap);
    }
    
    private EditorElement CreateEditorElement()
    {
        // Kind match is case-insensitive, so "generic" also builds from the implementation data;
        // any other kind builds from the kind name.
        if (!string.IsNullOrEmpty(modelKind))
            return string.Equals(modelKind, ModelKindsHandler.ModelKindGeneric, StringComparison.OrdinalIgnoreCase) ? new EditorElement(implementationData, syntax) : new EditorElement(modelKind, syntax);
        // Backward compatibility with Generic models (SchLib models)
        if (string.Equals(implementationData.ModelPrefix, "A", StringComparison.OrdinalIgnoreCase))
        {
            // Sets the legacy generic kind on the shared implementation data, so the caller sees
            // it afterwards.
            implementationData.ModelKind = "General";
            implementationData.ModelSubKind = "Generic Editor";
            return new EditorElement(implementationData, syntax);
        }
        return new EditorElement(modelName, modelType, modelText, syntax);
    }
    
    /// <summary>
    /// Names found in both sets are removed from ElementParameters, so each name appears once and
    /// the model's entry is kept. For example, with key "R" set to "2k" in previousParameters and
    /// "1k" in the current parameters, the value becomes "2k"; without a previous entry it is "1k";
    /// with neither, the element default stays. The element's own parameter objects are changed in
    /// place before a copy goes into Parameters.
    /// </summary>
    private void FillParameters()
    {
        // ToList materializes the shared names before any removal, so ElementParameters is not
        // changed while its keys are being enumerated.
        foreach (string item in (from x in ElementParameters.Keys.Intersect(ModelParameters.Keys)
            select x).ToList())
        {
            ElementParameters.Remove(item);
        }
        Parameters = new ParameterDictionary();
        var currentParameters = implementationData.GetParametersCopy();
        foreach (var parameter in ElementParameters.Concat(ModelParameters))
        {
            if (!resetParameterValues)
            {
                if (previousParameters.ContainsKey(parameter.Key))
                {
                    parameter.Value.Value = previousParameters[parameter.Key].Value;
                }
                else if (currentParameters.ContainsKey(parameter.Key))
                {
                    parameter.Value.Value = currentParameters[parameter.Key].Value;
                }
            }
            var parameterData = new ParameterData();
            parameter.Value.IsComponentParameter = IsComponentParameter(currentParameters, parameter.Key);
            parameterData.Copy(parameter.Value);
            Parameters.AddParameter(parameterData);
        }
    }
    
    /// <summary>
    /// False when the name is not among the component's parameters, because GetByName then gives
    /// null.
    /// </summary>
    private bool IsComponentParameter(ParameterDictionary componentParameters, string name)
    {
        var component = componentParameters.GetByName(name);
        return component != null && component.IsComponentParameter;
    }
}
