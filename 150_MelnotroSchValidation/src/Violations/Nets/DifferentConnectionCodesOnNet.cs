/*
 * Reports a net on which objects with two different connection codes meet, pairing each object
 * with a descriptor string built once at construction. One constructor takes two object groups,
 * one per code, and sorts each group separately. The other constructor takes a port and a sheet
 * entry as a single pair. Description, DocumentPath and AffectedObjects all read the same list in
 * its stored order.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Validation;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Nets;

public class DifferentConnectionCodesOnNet : SchViolation
{
    /// <summary>
    /// Each entry pairs a descriptor text with its object, and every entry of the first group comes
    /// before every entry of the second.
    /// </summary>
    private readonly List<(string, CoreObject)> coreObjects;
    private readonly string netName;

    public DifferentConnectionCodesOnNet(
        IReadOnlyList<CoreObject> coreObjects1,
        IReadOnlyList<CoreObject> coreObjects2, string netName,
        TConnectionCode connectionCode1, TConnectionCode connectionCode2) : base(TErrorKind.eErrKind_WireWirePortConnectionAtSameLocation, connectionCode1, connectionCode2)
    {
        coreObjects = new List<(string, CoreObject)>(coreObjects1.Count + coreObjects2.Count);

        AddToCoreObjects(coreObjects1);
        AddToCoreObjects(coreObjects2);

        // The two ranges are sorted separately so the groups never mix: with 2 and 3 objects,
        // indices 0–1 and 2–4 are each ordered on their own.
        coreObjects.Sort(0, coreObjects1.Count, CoreObjectsComparer.Instance);
        coreObjects.Sort(coreObjects1.Count, coreObjects2.Count, CoreObjectsComparer.Instance);

        this.netName = netName;
    }

    private void AddToCoreObjects(IReadOnlyList<CoreObject> objects)
    {
        for (int i = 0, n = objects.Count; i < n; i++)
        {
            var coreObject = objects[i];
            coreObjects.Add((ObjectsDescriptorsUtils.GetObjectDescriptor(coreObject), coreObject));
        }
    }

    public DifferentConnectionCodesOnNet(Port port, SheetEntry sheetEntry, string netName, TConnectionCode connectionCode1, TConnectionCode connectionCode2)
        : base(TErrorKind.eErrKind_WireWirePortConnectionAtSameLocation, connectionCode1, connectionCode2)
    {
        coreObjects = new List<(string, CoreObject)>(2) { (ObjectsDescriptorsUtils.GetObjectDescriptor(port), port), (ObjectsDescriptorsUtils.GetObjectDescriptor(sheetEntry), sheetEntry) };
        this.netName = netName;
    }

    public override string Description()
    {
        // Code1 and Code2 index the connection-code string table directly.
        var code1Description = Consts.cConnectionCodeStrings[Code1];
        var code2Description = Consts.cConnectionCodeStrings[Code2];
        var objectsDescriptions = GetMultipleValuesString(coreObjects.Select(obj => obj.Item1));
        
        return $"{netName} contains {code1Description} and {code2Description} objects ({objectsDescriptions}).";
    }

    /// <summary>
    /// Takes the first stored object, so an empty list throws here.
    /// </summary>
    public override string DocumentPath() => coreObjects.First().Item2.GetSchematicFilePath();

    public override IEnumerable<ICoreObject> AffectedObjects => coreObjects.Select(obj => obj.Item2);

    protected override string OrderByValue => netName;
}
