using System.Runtime.InteropServices;
using SimModel.Models;

namespace SimModel.Infrastructure;

/// <summary>
/// The simulation data engine's exports (System\SimDataEngine.dll, beside the host, as the dashboard
/// (152) imports it): model texts parsed into elements, their parameters, pins and netlist
/// templates, model extraction, verification and pin mapping. Entry points are named after the
/// calls; the managed forms the callers use (strings, lists) are marshalled here. Without the
/// native engine (under Mono) each call throws DllNotFoundException.
/// </summary>
public static class SimDataEngineImports
{
    private const string DllName = @"System\SimDataEngine.dll";

    [DllImport(DllName, CharSet = CharSet.Unicode)]
    public static extern SafeEditorElementHandle CreateElement([MarshalAs(UnmanagedType.BStr)] string modelName, int modelType,
        [MarshalAs(UnmanagedType.BStr)] string text, [MarshalAs(UnmanagedType.BStr)] string syntax);

    [DllImport(DllName, CharSet = CharSet.Unicode)]
    public static extern SafeEditorElementHandle CreateElementByModelKind([MarshalAs(UnmanagedType.BStr)] string modelKind,
        [MarshalAs(UnmanagedType.BStr)] string syntax);

    [DllImport(DllName)]
    public static extern void ReleaseElement(IntPtr element);

    [DllImport(DllName)]
    public static extern void GetLegacyModelKind(SafeEditorElementHandle element, out IntPtr modelKind);

    [DllImport(DllName)]
    public static extern void GetLegacyModelSubKind(SafeEditorElementHandle element, out IntPtr modelSubKind);

    [DllImport(DllName)]
    public static extern void GetModelSpiceType(SafeEditorElementHandle element, out int modelType);

    [DllImport(DllName)]
    public static extern void GetSpicePrefix(SafeEditorElementHandle element, out IntPtr spicePrefix);

    [DllImport(DllName)]
    public static extern void GetModelTypeName(SafeEditorElementHandle element, out IntPtr modelTypeName);

    [DllImport(DllName)]
    public static extern uint GetModelLevel(SafeEditorElementHandle element);

    [DllImport(DllName)]
    public static extern void GetSyntaxName(SafeEditorElementHandle element, out IntPtr syntaxName);

    [DllImport(DllName)]
    public static extern void GetNetlistTemplate(SafeEditorElementHandle element, out IntPtr netlistTemplate);

    /// <summary>Four string pointers a parameter: name, value, default value, main flag.</summary>
    [DllImport(DllName)]
    public static extern IntPtr GetElementParameters(SafeEditorElementHandle element, out uint parametersNumber);

    [DllImport(DllName)]
    public static extern IntPtr GetModelParameters(SafeEditorElementHandle element, out uint parametersNumber);

    [DllImport(DllName)]
    public static extern IntPtr GetModelPins(SafeEditorElementHandle element, out uint pinsNumber);

    [DllImport(DllName)]
    public static extern IntPtr GetAvailableModelKindList(out uint count);

    /// <summary>Two parallel arrays of Unicode string pointers: the quick model types and their components' names.</summary>
    [DllImport(DllName)]
    public static extern void GetQuickAccessModelList(out IntPtr typeNames, out IntPtr componentNames, out int length);

    [DllImport(DllName, CharSet = CharSet.Unicode)]
    public static extern void VerifyModel([MarshalAs(UnmanagedType.BStr)] string modelText, out IntPtr errors, out uint errorsNumber);

    /// <summary>The line of the text where the named model's top-level definition starts.</summary>
    [DllImport(DllName, CharSet = CharSet.Unicode)]
    public static extern uint TopLevelModelLine([MarshalAs(UnmanagedType.BStr)] string text, [MarshalAs(UnmanagedType.BStr)] string modelName, int startLine);

    [DllImport(DllName, CharSet = CharSet.Unicode, EntryPoint = "GetTopLevelModelText")]
    private static extern void GetTopLevelModelTextImport([MarshalAs(UnmanagedType.BStr)] string text, [MarshalAs(UnmanagedType.BStr)] string modelName,
        [MarshalAs(UnmanagedType.BStr)] out string modelText);

    [DllImport(DllName, CharSet = CharSet.Unicode, EntryPoint = "ExtractModelWithDependencies")]
    private static extern void ExtractModelWithDependenciesImport([MarshalAs(UnmanagedType.BStr)] string text, [MarshalAs(UnmanagedType.BStr)] string modelName,
        int modelType, [MarshalAs(UnmanagedType.BStr)] out string modelText);

    [DllImport(DllName, CharSet = CharSet.Unicode, EntryPoint = "CollectAllModelsAndSubckts")]
    private static extern void CollectAllModelsAndSubcktsImport([MarshalAs(UnmanagedType.BStr)] string fileName, out uint modelsNumber,
        out IntPtr modelNames, out IntPtr modelTypes);

    [DllImport(DllName, CharSet = CharSet.Unicode, EntryPoint = "ComponentNameMatching")]
    private static extern void ComponentNameMatchingImport([MarshalAs(UnmanagedType.BStr)] string searchName,
        [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr)] string[] candidates, int candidatesNumber,
        out uint resultNumber, out IntPtr result);

    [DllImport(DllName, CharSet = CharSet.Unicode, EntryPoint = "TryMapSymbolWithModelText")]
    private static extern void TryMapSymbolWithModelTextImport([MarshalAs(UnmanagedType.BStr)] string modelName, [MarshalAs(UnmanagedType.BStr)] string modelText,
        [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr)] string[] pinNames, int pinsNumber,
        [MarshalAs(UnmanagedType.LPArray)] int[] pinOrder, out int mappingPercentage);

    [DllImport(DllName, CharSet = CharSet.Unicode, EntryPoint = "SmartPortMapping")]
    private static extern int SmartPortMappingImport(
        [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr)] string[] symbolPins, int symbolPinsNumber,
        [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr)] string[] modelPins, int modelPinsNumber,
        int spiceType, [MarshalAs(UnmanagedType.LPArray)] int[] pinOrder);

    public static string GetTopLevelModelText(string text, string modelName)
    {
        GetTopLevelModelTextImport(text, modelName, out var modelText);
        return modelText;
    }

    public static string ExtractModelWithDependencies(string text, string modelName, int modelType)
    {
        ExtractModelWithDependenciesImport(text, modelName, modelType, out var modelText);
        return modelText;
    }

    /// <summary>The models and subcircuits of a library file: names (ANSI strings) and SPICE types, paired by index.</summary>
    public static void CollectAllModelsAndSubckts(string fileName, out List<string> modelNames, out List<int> modelTypes)
    {
        CollectAllModelsAndSubcktsImport(fileName, out uint count, out IntPtr namesPtr, out IntPtr typesPtr);
        modelNames = ReadStrings(namesPtr, count);
        modelTypes = new List<int>();
        if (count != 0)
        {
            var types = new int[count];
            Marshal.Copy(typesPtr, types, 0, types.Length);
            modelTypes.AddRange(types);
        }
    }

    /// <summary>The candidates that match the searched name, best first.</summary>
    public static void ComponentNameMatching(string searchName, List<string> candidates, out List<string> result)
    {
        ComponentNameMatchingImport(searchName, candidates.ToArray(), candidates.Count, out uint count, out IntPtr resultPtr);
        result = ReadStrings(resultPtr, count);
    }

    /// <summary>The model pin each symbol pin maps to and how much of the symbol the model's pins match (percent).</summary>
    public static void TryMapSymbolWithModelText(string modelName, string modelText, List<string> pinNames, out List<int> pinOrder, out int mappingPercentage)
    {
        var order = new int[pinNames.Count];
        TryMapSymbolWithModelTextImport(modelName, modelText, pinNames.ToArray(), pinNames.Count, order, out mappingPercentage);
        pinOrder = order.ToList();
    }

    /// <summary>Maps the symbol's pins to the model's by the device's SPICE type; 0 when it succeeded.</summary>
    public static int SmartPortMapping(List<string> symbolPins, List<string> modelPins, int spiceType, out List<int> pinOrder)
    {
        var order = new int[symbolPins.Count];
        int result = SmartPortMappingImport(symbolPins.ToArray(), symbolPins.Count, modelPins.ToArray(), modelPins.Count, spiceType, order);
        pinOrder = order.ToList();
        return result;
    }

    private static List<string> ReadStrings(IntPtr arrayPtr, uint count)
    {
        var result = new List<string>();
        if (count == 0)
            return result;
        var pointers = new IntPtr[count];
        Marshal.Copy(arrayPtr, pointers, 0, pointers.Length);
        result.AddRange(pointers.Select(pointer => Marshal.PtrToStringAnsi(pointer)));
        return result;
    }
}
