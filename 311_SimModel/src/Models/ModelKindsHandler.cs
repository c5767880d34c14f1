/*
 * Translates legacy kind/subkind pairs into model kind names using an ordered array of lookup
 * tables. The first table holds general devices and carries the flag for whether a model is
 * required. The later tables each hold one transistor family (bipolar, JFET, MOSFET, MESFET).
 * Lookup searches the tables in order, and InSameGroup compares only within the transistor
 * families. The list of available kinds is read separately from the native data engine.
 */
using System.Runtime.InteropServices;
using SimModel.Infrastructure;

namespace SimModel.Models;

internal class ModelKindsHandler
{
    public const string ModelKindGeneric = "Generic";
    public const string ModelKindCCVS = "Current Dependent Voltage Source";
    public const string ModelKindCCCS = "Current Dependent Current Source";
    
    /// <summary>
    /// Passed as the modelRequired argument of LegacyKind, marking kinds that can be used without
    /// an assigned model.
    /// </summary>
    private const bool ModelNotRequired = false;

    /// <summary>
    /// Array order matters: GetModelKindByLegacyKind returns the first table that matches,
    /// IsModellessKind reads only the first table, and InSameGroup skips the first table. Several
    /// legacy subkinds can share a target; for example "BJT" and "NPN" both give "NPN Bipolar
    /// Transistor".
    /// </summary>
    private static readonly Dictionary<LegacyKind, string>[] modelKindsByLegacyKinds = new[]
    {
        new Dictionary<LegacyKind, string>(new LegacyKindComparer())
        {
            { new LegacyKind("General", "Generic Editor"), ModelKindGeneric },
            { new LegacyKind("General", "Resistor", ModelNotRequired), "Resistor" },
            { new LegacyKind("General", "Capacitor", ModelNotRequired), "Capacitor" },
            { new LegacyKind("General", "Inductor", ModelNotRequired), "Inductor" },
            { new LegacyKind("General", "Diode"), "Diode" },
            { new LegacyKind("General", "Zener"), "Zener" },
            { new LegacyKind("General", "Mutual Inductance"), "Mutual Inductance" },
            { new LegacyKind("Switch", "Voltage-Controlled"), "V Switch" },
            { new LegacyKind("Switch", "Current-Controlled"), "I Switch" },
            { new LegacyKind("Transmission Line", "Lossless", ModelNotRequired), "LC Line" },
            { new LegacyKind("Transmission Line", "Lossy"), "Lossy Transmission Line" },
            { new LegacyKind("Transmission Line", "Uniform Distributed RC"), "Uniform Distributed RC line" },
            { new LegacyKind("Voltage Source", "Equation", ModelNotRequired), "Functional Voltage Source" },
            { new LegacyKind("Voltage Source", "2-pin Voltage-Controlled", ModelNotRequired), "Voltage Dependent Voltage Source" },
            { new LegacyKind("Voltage Source", "Voltage-Controlled", ModelNotRequired), "4-pin Voltage Dependent Voltage Source" },
            { new LegacyKind("Voltage Source", "Current-Controlled", ModelNotRequired), ModelKindCCVS },
            { new LegacyKind("Current Source", "Equation", ModelNotRequired), "Functional Current Source" },
            { new LegacyKind("Current Source", "2-pin Voltage-Controlled", ModelNotRequired), "Voltage Dependent Current Source" },
            { new LegacyKind("Current Source", "Voltage-Controlled", ModelNotRequired), "4-pin Voltage Dependent Current Source" },
            { new LegacyKind("Current Source", "Current-Controlled", ModelNotRequired), ModelKindCCCS },
            { new LegacyKind("General", "Transformer"), "Transformer" },
            { new LegacyKind("General", "Opamp"), "Opamp" },
            { new LegacyKind("General", "Comparator"), "Comparator" },
            { new LegacyKind("General", "Coupled Inductors", ModelNotRequired), "Coupled Inductors" },
            { new LegacyKind("General", "Potentiometer", ModelNotRequired), "Potentiometer" },
            { new LegacyKind("General", "Resistor(Variable)", ModelNotRequired), "Variable Resistor" },
            { new LegacyKind("Initial Condition", "Set Initial Condition", ModelNotRequired), "Initial Condition" },
            { new LegacyKind("Initial Condition", "Initial Node Voltage Guess", ModelNotRequired), "Initial Node Voltage Guess" },
        },
        new Dictionary<LegacyKind, string>(new LegacyKindComparer())
        {
            { new LegacyKind("Transistor", "BJT"), "NPN Bipolar Transistor" },
            { new LegacyKind("Transistor", "NPN"), "NPN Bipolar Transistor" },
            { new LegacyKind("Transistor", "PNP"), "PNP Bipolar Transistor" },
            { new LegacyKind("Transistor", "NPN4"), "NPN4 Bipolar Transistor" },
            { new LegacyKind("Transistor", "PNP4"), "PNP4 Bipolar Transistor" }
        },
        new Dictionary<LegacyKind, string>(new LegacyKindComparer())
        {
            { new LegacyKind("Transistor", "JFET"), "NJFET" },
            { new LegacyKind("Transistor", "NJFET"), "NJFET" },
            { new LegacyKind("Transistor", "PJFET"), "PJFET" }
        },
        new Dictionary<LegacyKind, string>(new LegacyKindComparer())
        {
            { new LegacyKind("Transistor", "MOSFET"), "NMOS" },
            { new LegacyKind("Transistor", "NMOS"), "NMOS" },
            { new LegacyKind("Transistor", "PMOS"), "PMOS" },
            { new LegacyKind("Transistor", "DNMOS"), "DNMOS" },
            { new LegacyKind("Transistor", "DPMOS"), "DPMOS" }
        },
        new Dictionary<LegacyKind, string>(new LegacyKindComparer())
        {
            { new LegacyKind("Transistor", "MESFET"), "NMF" },
            { new LegacyKind("Transistor", "NMF"), "NMF" },
            { new LegacyKind("Transistor", "PMF"), "PMF" }
        }
    };
    

    /// <summary>
    /// Retrieves the list of available model kinds.
    /// </summary>
    /// <returns>The list of available model kinds.</returns>
    public static IEnumerable<string> GetAvailableModelKinds()
    {
        // This is an iterator, so the native call happens on the first enumeration, not when the
        // method is called. The result is a pointer to count string pointers.
        var modelKindsPtr = SimDataEngineImports.GetAvailableModelKindList(out uint count);
        // With zero kinds the sequence is empty and the pointer is never read.
        if (count == 0)
            yield break;

        var stringPtrs = new IntPtr[count];
        // Copies the count pointer values out of native memory; each one is then read as an ANSI
        // string.
        Marshal.Copy(modelKindsPtr, stringPtrs, 0, stringPtrs.Length);
        for (int i = 0; i < stringPtrs.Length; i++)
            yield return Marshal.PtrToStringAnsi(stringPtrs[i]);
    }

    /// <summary>
    /// Gets the model kind by the legacy kind.
    /// </summary>
    /// <param name="kind">The legacy kind.</param>
    /// <param name="subkind">The legacy subkind.</param>
    /// <returns>The new model kind.</returns>
    public static string? GetModelKindByLegacyKind(string kind, string subkind)
    {
        // Only the case where both are empty gives null; a pair with just one empty value is still
        // searched and usually ends as "General".
        if (string.IsNullOrEmpty(kind) && string.IsNullOrEmpty(subkind))
            return null;

        // The first table holding the pair wins. ("Transistor", "NMOS") is found in the fourth
        // table and gives "NMOS"; an unknown pair such as ("Transistor", "IGBT") gives "General".
        foreach (var modelKindsByLegacyKind in modelKindsByLegacyKinds)
        {
            var find = new LegacyKind(kind, subkind);
            if (modelKindsByLegacyKind.ContainsKey(find))
                return modelKindsByLegacyKind[find];
        }

        return "General";
    }

    /// <summary>
    /// Checks if the model kind does not imply specific model assignment.
    /// </summary>
    /// <param name="modelKind">Model kind to check.</param>
    /// <returns><c>true</c> if the model kind can be used without assigned model, otherwise <c>false</c>.</returns>
    public static bool IsModellessKind(string modelKind)
    {
        foreach (var modelKindByLegacyKind in modelKindsByLegacyKinds)
        {
            // The loop body returns on its first pass, so only the first table is checked and
            // transistor kinds give false. The match is case-insensitive, so "resistor" gives true
            // and "Diode" gives false. When nothing matches, the default pair has a null Key, the
            // comparison is null == false, and the result is false.
            return modelKindByLegacyKind.FirstOrDefault(x => string.Equals(x.Value, modelKind, StringComparison.OrdinalIgnoreCase)).Key?.ModelRequired == ModelNotRequired;
        }

        // Reached only when the table array is empty.
        return false;
    }

    /// <summary>
    /// Identical strings are always in the same group. Otherwise the first transistor table that
    /// holds either kind decides, and both must be in it. "NPN Bipolar Transistor" and "PNP Bipolar
    /// Transistor" give true; "NMOS" and "NJFET" give false at the JFET table; two general kinds
    /// such as "Resistor" and "Capacitor" give false.
    /// </summary>
    public static bool InSameGroup(string modelKind1, string modelKind2)
    {
        if (modelKind1 == modelKind2)
            return true;

        foreach (var modelKindByLegacyKind in modelKindsByLegacyKinds)
        {
            // The first table of the array is skipped by reference comparison.
            var nonGeneric = modelKindsByLegacyKinds.First();
            if (modelKindByLegacyKind == nonGeneric) 
                continue;
            
            // Values.Contains uses default string equality, so the match here is case-sensitive,
            // unlike IsModellessKind.
            var inGroup1 = modelKindByLegacyKind.Values.Contains(modelKind1);
            var inGroup2 = modelKindByLegacyKind.Values.Contains(modelKind2);
            
            if(inGroup1 || inGroup2)
                return inGroup1 && inGroup2;
        }

        return false;
    }
}
